// Stand-in for SharePoint's object model (Microsoft.SharePoint.dll, namespace Microsoft.SharePoint):
// the site collections, webs, lists, folders, items and files of the plain farm kept in memory
// (SPFarm.Local). A caller builds content with the usual calls (SPSiteCollection.Add, SPWebCollection.Add,
// SPListCollection.Add, SPFolderCollection.Add, SPFileCollection.Add, SPFile.SaveBinary) and reads it back.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Utilities;

namespace Microsoft.SharePoint
{
    public enum SPFileSystemObjectType { Invalid = -1, File = 0, Folder = 1, Web = 2 }

    public enum SPBaseType { UnspecifiedBaseType = -1, GenericList = 0, DocumentLibrary = 1, Unused = 2, DiscussionBoard = 3, Survey = 4, Issue = 5 }

    public enum SPListTemplateType { InvalidType = -1, GenericList = 100, DocumentLibrary = 101, Survey = 102, Links = 103, Announcements = 104, Contacts = 105, Events = 106, Tasks = 107, DiscussionBoard = 108, PictureLibrary = 109 }

    public class SPException : Exception
    {
        public SPException(string message) : base(message) { }
    }

    public static class SPSecurity
    {
        public delegate void CodeToRunElevated();

        // The stand-in farm has one identity, so elevated code simply runs.
        public static void RunWithElevatedPrivileges(CodeToRunElevated secureCode)
        {
            secureCode();
        }
    }

    public class SPUser
    {
        /// <summary>
        /// Name is set to the login name here. SharePoint's SPUser.Name is the user's display name,
        /// and the real type has no public constructor.
        /// </summary>
        public SPUser(string loginName) { LoginName = loginName; Name = loginName; }
        public string LoginName { get; private set; }
        public string Name { get; set; }
        public string Email { get; set; }
        public override string ToString() { return LoginName; }
    }

    public class SPLanguage
    {
        public SPLanguage(int lcid) { LCID = lcid; }
        public int LCID { get; private set; }
        public string DisplayName { get { return new System.Globalization.CultureInfo(LCID).DisplayName; } }
    }

    public class SPRegionalSettings
    {
        // The languages installed in the farm.
        public static IList<SPLanguage> GlobalInstalledLanguages
        {
            get { return SPFarm.Local.InstalledLanguages.Select(l => new SPLanguage(l)).ToList(); }
        }
    }

    public class SPSite : IDisposable
    {
        private readonly SiteData m_data;

        internal SPSite(SiteData data) { m_data = data; }

        // Opens the site collection with this id; as in SharePoint, a missing one throws.
        public SPSite(Guid id)
        {
            m_data = SPFarm.Local.AllSites().FirstOrDefault(s => s.Id == id);
            if (m_data == null)
                throw new FileNotFoundException("The site with the id " + id + " could not be found.");
        }

        // Opens the site collection that holds the url (the longest matching site url).
        public SPSite(string requestUrl)
        {
            m_data = FindByUrl(new Uri(requestUrl));
            if (m_data == null)
                throw new FileNotFoundException("The Web application at " + requestUrl + " could not be found.");
        }

        internal static SiteData FindByUrl(Uri uri)
        {
            string path = uri.AbsolutePath.TrimEnd('/');
            return SPFarm.Local.AllSites()
                .Where(s => s.WebApplication.ResponseUri.Authority.Equals(uri.Authority, StringComparison.OrdinalIgnoreCase)
                            && (path + "/").StartsWith(s.ServerRelativeUrl.TrimEnd('/') + "/", StringComparison.OrdinalIgnoreCase))
                .OrderByDescending(s => s.ServerRelativeUrl.Length).FirstOrDefault();
        }

        public static bool Exists(Uri uri)
        {
            SiteData site = FindByUrl(uri);
            return site != null && site.ServerRelativeUrl.TrimEnd('/').Equals(uri.AbsolutePath.TrimEnd('/'), StringComparison.OrdinalIgnoreCase);
        }

        // Nothing is cached by the stand-in.
        public static void InvalidateCacheEntry(Uri uri, Guid id) { }

        internal SiteData Data { get { return m_data; } }
        public Guid ID { get { return m_data.Id; } }
        public string ServerRelativeUrl { get { return m_data.ServerRelativeUrl; } }
        public string Url { get { return SPUrlUtility.CombineUrl(m_data.WebApplication.ResponseUri.ToString(), m_data.ServerRelativeUrl).TrimEnd('/'); } }
        public SPWeb RootWeb { get { return new SPWeb(m_data.RootWeb); } }
        public SPWebCollection AllWebs { get { return new SPWebCollection(m_data.RootWeb.SelfAndDescendants().ToList(), null); } }
        public SPContentDatabase ContentDatabase { get { return m_data.ContentDatabase; } }
        public SPUser Owner { get { return m_data.Owner; } }
        public DateTime LastContentModifiedDate { get { return m_data.LastContentModified; } }
        public DateTime LastSecurityModifiedDate { get { return m_data.LastSecurityModified; } }

        public SPWeb OpenWeb() { return RootWeb; }

        public SPWeb OpenWeb(string strUrl) { return OpenWeb(strUrl, true); }

        // Opens the web at the server-relative url; with requireExactUrl false the nearest web above it.
        public SPWeb OpenWeb(string strUrl, bool requireExactUrl)
        {
            string url = "/" + strUrl.Trim('/');
            WebData web = m_data.RootWeb.SelfAndDescendants()
                .Where(w => (url + "/").StartsWith(w.ServerRelativeUrl.TrimEnd('/') + "/", StringComparison.OrdinalIgnoreCase))
                .OrderByDescending(w => w.ServerRelativeUrl.Length).First();
            if (requireExactUrl && !web.ServerRelativeUrl.TrimEnd('/').Equals(url.TrimEnd('/'), StringComparison.OrdinalIgnoreCase))
                throw new FileNotFoundException("There is no Web named \"" + strUrl + "\".");
            return new SPWeb(web);
        }

        // Removes the site collection from its content database.
        public void Delete()
        {
            m_data.ContentDatabase.SiteList.Remove(m_data);
        }

        // In-memory objects hold nothing to release.
        public void Dispose() { }
    }

    public class SPWeb : IDisposable
    {
        internal readonly WebData Data;

        internal SPWeb(WebData data) { Data = data; }

        public Guid ID { get { return Data.Id; } }
        public string Title { get { return Data.Title; } set { Data.Title = value; } }
        public string ServerRelativeUrl { get { return Data.ServerRelativeUrl; } }
        public string Url { get { return SPUrlUtility.CombineUrl(Data.Site.WebApplication.ResponseUri.ToString(), Data.ServerRelativeUrl).TrimEnd('/'); } }
        public int WebTemplateId { get { return Data.WebTemplateId; } }
        /// <summary>
        /// SharePoint's SPWeb.Author is the user who created the web. This stub always returns the
        /// site collection's owner, whoever created the web.
        /// </summary>
        public SPUser Author { get { return Data.Site.Owner; } }
        public DateTime Created { get { return Data.Created; } }
        public SPWebCollection Webs { get { return new SPWebCollection(Data.Webs, Data); } }
        public SPListCollection Lists { get { return new SPListCollection(Data); } }

        // The item at the url (server-relative or absolute).
        public SPListItem GetListItem(string strUrl)
        {
            string url = strUrl.StartsWith("http", StringComparison.OrdinalIgnoreCase) ? new Uri(strUrl).AbsolutePath : strUrl;
            ItemData item = Data.Lists.SelectMany(l => l.AllItems())
                .FirstOrDefault(i => SPUrlUtility.CombineUrl(Data.ServerRelativeUrl, i.Url).Equals("/" + url.TrimStart('/'), StringComparison.OrdinalIgnoreCase));
            if (item == null)
                throw new FileNotFoundException("The item " + strUrl + " does not exist.");
            return new SPListItem(item);
        }
        public void Dispose() { }
    }

    public class SPWebCollection : IEnumerable
    {
        private readonly List<WebData> m_webs;
        private readonly WebData m_parent;

        internal SPWebCollection(List<WebData> webs, WebData parent) { m_webs = webs; m_parent = parent; }

        public int Count { get { return m_webs.Count; } }

        public SPWeb this[Guid id]
        {
            get
            {
                WebData web = m_webs.FirstOrDefault(w => w.Id == id);
                if (web == null)
                    throw new ArgumentException("There is no web with the id " + id + ".");
                return new SPWeb(web);
            }
        }

        // Creates a subweb; strWebUrl is the leaf name under the parent web.
        public SPWeb Add(string strWebUrl)
        {
            WebData web = new WebData(m_parent.Site, m_parent, SPUrlUtility.CombineUrl(m_parent.ServerRelativeUrl, strWebUrl), strWebUrl, m_parent.WebTemplateId);
            m_parent.Webs.Add(web);
            return new SPWeb(web);
        }

        public IEnumerator GetEnumerator() { return m_webs.Select(w => new SPWeb(w)).GetEnumerator(); }
    }

    public class SPList
    {
        internal readonly ListData Data;

        internal SPList(ListData data) { Data = data; }

        public Guid ID { get { return Data.Id; } }
        public string Title { get { return Data.Title; } }
        public bool Hidden { get { return Data.Hidden; } set { Data.Hidden = value; } }
        public bool EnableVersioning { get { return Data.EnableVersioning; } set { Data.EnableVersioning = value; } }
        public SPListTemplateType BaseTemplate { get { return Data.Template; } }
        /// <summary>
        /// Only document and picture libraries map to DocumentLibrary, and every other template
        /// reports GenericList. In SharePoint a survey list has the Survey base type instead.
        /// </summary>
        public SPBaseType BaseType { get { return Data.Template == SPListTemplateType.DocumentLibrary || Data.Template == SPListTemplateType.PictureLibrary ? SPBaseType.DocumentLibrary : SPBaseType.GenericList; } }
        public DateTime Created { get { return Data.Created; } }
        public DateTime LastItemModifiedDate { get { return Data.LastItemModified; } }
        public DateTime LastItemDeletedDate { get { return Data.LastItemDeleted; } }
        /// <summary>
        /// SharePoint's SPList.Author is the user who created the list. This stub always returns
        /// the owner of the list's site collection.
        /// </summary>
        public SPUser Author { get { return Data.Web.Site.Owner; } }
        public SPWeb ParentWeb { get { return new SPWeb(Data.Web); } }
        public string ParentWebUrl { get { return Data.Web.ServerRelativeUrl; } }
        public SPFolder RootFolder { get { return new SPFolder(Data.RootFolder); } }
        public SPListItemCollection Items { get { return new SPListItemCollection(Data.AllItems().Where(i => i.Folder == null).ToList()); } }
        public SPListItemCollection Folders { get { return new SPListItemCollection(Data.AllItems().Where(i => i.Folder != null).ToList()); } }
    }

    public class SPListCollection : IEnumerable
    {
        private readonly WebData m_web;

        internal SPListCollection(WebData web) { m_web = web; }

        public int Count { get { return m_web.Lists.Count; } }

        public SPList this[Guid uniqueID]
        {
            get
            {
                ListData list = m_web.Lists.FirstOrDefault(l => l.Id == uniqueID);
                if (list == null)
                    throw new SPException("List does not exist.");
                return new SPList(list);
            }
        }

        // Creates a list; a document library gets its folder at the web root, other lists under "Lists/".
        public Guid Add(string title, string description, SPListTemplateType templateType)
        {
            // The description argument is ignored, and a second list with the same title is
            // accepted. SharePoint stores the description as the list's Description, and throws
            // SPException when the web already has a list with that title.
            ListData list = new ListData(m_web, title, templateType);
            m_web.Lists.Add(list);
            return list.Id;
        }

        public IEnumerator GetEnumerator() { return m_web.Lists.Select(l => new SPList(l)).GetEnumerator(); }
    }

    public class SPFolder
    {
        internal readonly FolderData Data;

        internal SPFolder(FolderData data) { Data = data; }

        public string Name { get { return Data.Name; } }
        public Guid UniqueId { get { return Data.Id; } }
        public string Url { get { return Data.Url; } }
        public string ServerRelativeUrl { get { return SPUrlUtility.CombineUrl(Data.List.Web.ServerRelativeUrl, Data.Url); } }
        public SPFolder ParentFolder { get { return Data.Parent == null ? null : new SPFolder(Data.Parent); } }
        public SPFolderCollection SubFolders { get { return new SPFolderCollection(Data); } }
        public SPFileCollection Files { get { return new SPFileCollection(Data); } }
        public SPListItem Item { get { return Data.Item == null ? null : new SPListItem(Data.Item); } }
    }

    public class SPFolderCollection : IEnumerable
    {
        private readonly FolderData m_folder;

        internal SPFolderCollection(FolderData folder) { m_folder = folder; }

        public int Count { get { return m_folder.SubFolders.Count; } }

        public SPFolder Add(string url)
        {
            return new SPFolder(m_folder.AddFolder(SPUtility.GetUrlFileName(url)));
        }

        public IEnumerator GetEnumerator() { return m_folder.SubFolders.Select(f => new SPFolder(f)).GetEnumerator(); }
    }

    public class SPFileCollection : IEnumerable
    {
        private readonly FolderData m_folder;

        internal SPFileCollection(FolderData folder) { m_folder = folder; }

        public int Count { get { return m_folder.Files.Count; } }

        public SPFile Add(string urlOfFile, byte[] file)
        {
            ItemData item = m_folder.AddFile(SPUtility.GetUrlFileName(urlOfFile), file);
            return new SPFile(item);
        }

        public IEnumerator GetEnumerator() { return m_folder.Files.Select(i => new SPFile(i)).GetEnumerator(); }
    }

    public class SPListItem
    {
        internal readonly ItemData Data;

        internal SPListItem(ItemData data) { Data = data; }

        public int ID { get { return Data.IntId; } }
        public Guid UniqueId { get { return Data.Id; } }
        public string Name { get { return Data.Name; } }
        public string Url { get { return Data.Url; } }
        public SPFileSystemObjectType FileSystemObjectType { get { return Data.Folder != null ? SPFileSystemObjectType.Folder : SPFileSystemObjectType.File; } }
        public SPFolder Folder { get { return Data.Folder == null ? null : new SPFolder(Data.Folder); } }
        public SPFile File { get { return Data.Content == null ? null : new SPFile(Data); } }
        public SPList ParentList { get { return new SPList(Data.List); } }
        /// <summary>
        /// Only the names already set on this item through the indexer appear here, each with the
        /// group "Custom Columns" and not hidden or read-only. SharePoint returns every field of
        /// the list, including built-in ones such as Title and ID.
        /// </summary>
        public SPFieldCollection Fields { get { return new SPFieldCollection(Data.Values.Keys.Select(k => new SPField(k)).ToList()); } }
        public SPListItemVersionCollection Versions { get { return new SPListItemVersionCollection(Data); } }

        public object this[string fieldName]
        {
            // Reading a name never set gives null, and writing any name adds it. SharePoint throws
            // ArgumentException for a field name the list does not define, on both get and set.
            get { object value; return Data.Values.TryGetValue(fieldName, out value) ? value : null; }
            set { Data.Values[fieldName] = value; }
        }
    }

    public class SPListItemCollection : IEnumerable
    {
        private readonly List<ItemData> m_items;

        internal SPListItemCollection(List<ItemData> items) { m_items = items; }

        public int Count { get { return m_items.Count; } }

        public SPListItem this[Guid uniqueId]
        {
            get
            {
                ItemData item = m_items.FirstOrDefault(i => i.Id == uniqueId);
                if (item == null)
                    throw new ArgumentException("Item does not exist.");
                return new SPListItem(item);
            }
        }

        public IEnumerator GetEnumerator() { return m_items.Select(i => new SPListItem(i)).GetEnumerator(); }
    }

    public class SPField
    {
        // Fields a caller sets on an item are its custom columns.
        internal SPField(string title) { Title = title; Group = "Custom Columns"; }
        public string Title { get; private set; }
        public bool Hidden { get; set; }
        public bool ReadOnlyField { get; set; }
        public string Group { get; set; }
    }

    public class SPFieldCollection : IEnumerable
    {
        private readonly List<SPField> m_fields;
        internal SPFieldCollection(List<SPField> fields) { m_fields = fields; }
        public int Count { get { return m_fields.Count; } }
        public IEnumerator GetEnumerator() { return m_fields.GetEnumerator(); }
    }

    public class SPFile
    {
        internal readonly ItemData Data;

        internal SPFile(ItemData data) { Data = data; }

        public string Name { get { return Data.Name; } }
        public string Url { get { return Data.Url; } }
        public Guid UniqueId { get { return Data.Id; } }
        public long Length { get { return Data.Content.Length; } }
        public int UIVersion { get { return Data.UIVersion; } }
        public DateTime TimeCreated { get { return Data.Created; } }
        public DateTime TimeLastModified { get { return Data.Modified; } }
        public SPFileVersionCollection Versions { get { return new SPFileVersionCollection(Data); } }

        public byte[] OpenBinary() { return (byte[])Data.Content.Clone(); }

        // Saves new content; in a list with versioning the content it replaces is kept as a version.
        public void SaveBinary(byte[] file)
        {
            Data.Save(file);
        }
    }

    public class SPFileVersion
    {
        internal SPFileVersion(ItemData.VersionData data) { ID = data.UIVersion; Size = data.Content.Length; VersionLabel = ItemData.Label(data.UIVersion); }
        public int ID { get; private set; }
        public int Size { get; private set; }
        public string VersionLabel { get; private set; }
    }

    public class SPFileVersionCollection : IEnumerable
    {
        private readonly ItemData m_item;
        internal SPFileVersionCollection(ItemData item) { m_item = item; }
        public int Count { get { return m_item.Versions.Count; } }
        public IEnumerator GetEnumerator() { return m_item.Versions.Select(v => new SPFileVersion(v)).GetEnumerator(); }
    }

    public class SPListItemVersion
    {
        internal SPListItemVersion(int uiVersion) { VersionLabel = ItemData.Label(uiVersion); }
        public string VersionLabel { get; private set; }
    }

    // Item versions are the current version first, then the older ones, newest first.
    public class SPListItemVersionCollection : IEnumerable
    {
        private readonly ItemData m_item;
        internal SPListItemVersionCollection(ItemData item) { m_item = item; }
        public int Count { get { return m_item.Versions.Count + 1; } }
        public IEnumerator GetEnumerator()
        {
            return new[] { m_item.UIVersion }.Concat(m_item.Versions.Select(v => v.UIVersion).Reverse())
                .Select(v => new SPListItemVersion(v)).GetEnumerator();
        }
    }

    #region In-memory content of the farm

    internal class SiteData
    {
        internal SiteData(SPContentDatabase db, string serverRelativeUrl, string ownerLogin, string ownerEmail)
        {
            Id = Guid.NewGuid();
            ContentDatabase = db;
            ServerRelativeUrl = "/" + serverRelativeUrl.Trim('/');
            Owner = new SPUser(ownerLogin) { Email = ownerEmail };
            LastContentModified = LastSecurityModified = DateTime.UtcNow;
            RootWeb = new WebData(this, null, ServerRelativeUrl, ServerRelativeUrl.Trim('/'), 1);
        }

        internal Guid Id;
        internal SPContentDatabase ContentDatabase;
        internal SPWebApplication WebApplication { get { return ContentDatabase.WebApplication; } }
        internal string ServerRelativeUrl;
        internal SPUser Owner;
        internal DateTime LastContentModified;
        internal DateTime LastSecurityModified;
        internal WebData RootWeb;
    }

    internal class WebData
    {
        internal WebData(SiteData site, WebData parent, string serverRelativeUrl, string title, int webTemplateId)
        {
            Id = Guid.NewGuid();
            Site = site;
            Parent = parent;
            ServerRelativeUrl = serverRelativeUrl;
            Title = title;
            WebTemplateId = webTemplateId;
            Created = DateTime.UtcNow;
        }

        internal Guid Id;
        internal SiteData Site;
        internal WebData Parent;
        internal string ServerRelativeUrl;
        internal string Title;
        internal int WebTemplateId;
        internal DateTime Created;
        internal List<WebData> Webs = new List<WebData>();
        internal List<ListData> Lists = new List<ListData>();

        internal IEnumerable<WebData> SelfAndDescendants()
        {
            return new[] { this }.Concat(Webs.SelectMany(w => w.SelfAndDescendants()));
        }
    }

    internal class ListData
    {
        internal ListData(WebData web, string title, SPListTemplateType template)
        {
            Id = Guid.NewGuid();
            Web = web;
            Title = title;
            Template = template;
            Created = LastItemModified = LastItemDeleted = DateTime.UtcNow;
            string folderUrl = template == SPListTemplateType.DocumentLibrary || template == SPListTemplateType.PictureLibrary ? title : "Lists/" + title;
            RootFolder = new FolderData(this, null, title, folderUrl);
        }

        internal Guid Id;
        internal WebData Web;
        internal string Title;
        internal SPListTemplateType Template;
        internal bool Hidden;
        internal bool EnableVersioning;
        internal DateTime Created;
        internal DateTime LastItemModified;
        internal DateTime LastItemDeleted;
        internal FolderData RootFolder;
        internal int LastItemId;

        internal IEnumerable<ItemData> AllItems() { return RootFolder.Descendants(); }
    }

    internal class FolderData
    {
        internal FolderData(ListData list, FolderData parent, string name, string url)
        {
            Id = Guid.NewGuid();
            List = list;
            Parent = parent;
            Name = name;
            Url = url;
        }

        internal Guid Id;
        internal ListData List;
        internal FolderData Parent;
        internal string Name;
        internal string Url;
        internal ItemData Item;
        internal List<FolderData> SubFolders = new List<FolderData>();
        internal List<ItemData> Files = new List<ItemData>();

        internal FolderData AddFolder(string name)
        {
            FolderData folder = new FolderData(List, this, name, Url + "/" + name);
            folder.Item = new ItemData(List, folder.Url, name) { Folder = folder, Id = folder.Id };
            SubFolders.Add(folder);
            List.LastItemModified = DateTime.UtcNow;
            return folder;
        }

        internal ItemData AddFile(string name, byte[] content)
        {
            ItemData item = new ItemData(List, Url + "/" + name, name);
            item.Save(content);
            Files.Add(item);
            List.LastItemModified = DateTime.UtcNow;
            return item;
        }

        internal IEnumerable<ItemData> Descendants()
        {
            return Files.Concat(SubFolders.SelectMany(f => new[] { f.Item }.Concat(f.Descendants())));
        }
    }

    internal class ItemData
    {
        internal ItemData(ListData list, string url, string name)
        {
            Id = Guid.NewGuid();
            IntId = ++list.LastItemId;
            List = list;
            Url = url;
            Name = name;
            Created = Modified = DateTime.UtcNow;
        }

        internal class VersionData
        {
            internal int UIVersion;
            internal byte[] Content;
        }

        internal Guid Id;
        internal int IntId;
        internal ListData List;
        internal string Url;
        internal string Name;
        internal FolderData Folder;
        internal byte[] Content;
        internal int UIVersion;
        internal DateTime Created;
        internal DateTime Modified;
        internal List<VersionData> Versions = new List<VersionData>();
        internal Dictionary<string, object> Values = new Dictionary<string, object>();

        // Major versions only: 1.0 is 512, 2.0 is 1024.
        internal void Save(byte[] content)
        {
            if (Content != null && List.EnableVersioning)
                Versions.Add(new VersionData { UIVersion = UIVersion, Content = Content });
            UIVersion = Content == null || List.EnableVersioning ? UIVersion + 512 : UIVersion;
            Content = content;
            Modified = DateTime.UtcNow;
        }

        internal static string Label(int uiVersion)
        {
            return (uiVersion / 512) + "." + (uiVersion % 512);
        }
    }

    #endregion
}
