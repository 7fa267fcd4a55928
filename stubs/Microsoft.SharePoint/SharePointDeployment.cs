// Stand-in for SharePoint's object model (Microsoft.SharePoint.dll, namespace Microsoft.SharePoint.Deployment):
// content export and import over the plain in-memory farm. SPExport writes the chosen lists, folders and
// files of a site (or of an unattached content database) into Manifest.xml under FileLocation; SPImport
// reads that package and puts the objects under their target parent in the site at SiteUrl. Both write
// their log to LogFilePath.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Utilities;

namespace Microsoft.SharePoint.Deployment
{
    public enum SPDeploymentObjectType { Site = 0, Web = 1, Folder = 2, List = 3, ListItem = 4, File = 5, Invalid = 99 }

    public enum SPIncludeDescendants { None = 0, Content = 1, All = 2 }

    public enum SPIncludeSecurity { None = 0, WssOnly = 1, All = 2 }

    public enum SPIncludeVersions { LastMajor = 1, CurrentVersion = 2, LastMajorAndMinor = 3, All = 4 }

    public enum SPUpdateVersions { Append = 1, Overwrite = 2, Ignore = 3 }

    public enum SPImportUserInfoDateTimeOption { None = 0, ReplaceUserWithSystemAccount = 1, ImportAll = 2 }

    public enum SPExportMethodType { ExportAll = 0, ExportChanges = 1 }

    public enum SPDeploymentStatus { Started, InProgress, Completed, Failed }

    public class SPDeploymentSettings
    {
        public string SiteUrl { get; set; }
        public string FileLocation { get; set; }
        public string LogFilePath { get; set; }
        /// <summary>
        /// Run never reads this. The package is always a folder holding an uncompressed
        /// Manifest.xml, whereas SharePoint writes a compressed .cmp file when compression is on.
        /// </summary>
        public bool FileCompression { get; set; }
        /// <summary>
        /// Neither SPExport.Run nor SPImport.Run reads this, so no permissions travel with the
        /// package. SharePoint exports and imports security according to this setting.
        /// </summary>
        public SPIncludeSecurity IncludeSecurity { get; set; }
    }

    public class SPExportSettings : SPDeploymentSettings
    {
        public SPExportSettings() { ExportObjects = new SPExportObjectCollection(); IncludeVersions = SPIncludeVersions.LastMajor; }
        /// <summary>
        /// Run reads neither ExcludeDependencies, ExportPublicSchema nor ExportMethod. In
        /// SharePoint these decide whether dependencies are left out and whether only the changes
        /// since a change token are exported.
        /// </summary>
        public bool ExcludeDependencies { get; set; }
        public bool ExportPublicSchema { get; set; }
        public SPExportMethodType ExportMethod { get; set; }
        /// <summary>
        /// In this stub only All adds earlier versions, ahead of the current content. Every other
        /// value writes just the current content, whereas SharePoint's LastMajor exports the last
        /// major version even when a newer minor one exists.
        /// </summary>
        public SPIncludeVersions IncludeVersions { get; set; }
        public SPContentDatabase UnattachedContentDatabase { get; set; }
        public SPExportObjectCollection ExportObjects { get; private set; }
    }

    public class SPImportSettings : SPDeploymentSettings
    {
        public bool RetainObjectIdentity { get; set; }
        /// <summary>
        /// Run reads neither UpdateVersions nor UserInfoDateTime. A file that already exists in the
        /// target always gets each packaged content saved over it in turn, and no author or date
        /// data is applied.
        /// </summary>
        public SPUpdateVersions UpdateVersions { get; set; }
        public SPImportUserInfoDateTimeOption UserInfoDateTime { get; set; }
    }

    public class SPExportObject
    {
        public Guid Id { get; set; }
        public SPDeploymentObjectType Type { get; set; }
        public SPIncludeDescendants IncludeDescendants { get; set; }
    }

    public class SPExportObjectCollection : IEnumerable
    {
        private readonly List<SPExportObject> m_items = new List<SPExportObject>();
        public int Count { get { return m_items.Count; } }
        public void Add(SPExportObject exportObject) { m_items.Add(exportObject); }
        public IEnumerator GetEnumerator() { return m_items.GetEnumerator(); }
    }

    public class SPImportObject
    {
        internal SPImportObject(XmlElement element) { Element = element; }
        internal XmlElement Element { get; private set; }
        public SPDeploymentObjectType Type { get { return (SPDeploymentObjectType)Enum.Parse(typeof(SPDeploymentObjectType), Element.GetAttribute("Type")); } }
        public string SourceUrl { get { return Element.GetAttribute("Url"); } }
        public Guid ParentId { get { return new Guid(Element.GetAttribute("ParentId")); } }
        /// <summary>
        /// Always false in this stub. SharePoint reports here whether the object entered the
        /// package as a dependency of an exported object.
        /// </summary>
        public bool IsDependency { get { return false; } }
        public string TargetParentUrl { get { return Element.GetAttribute("TargetParentUrl"); } set { Element.SetAttribute("TargetParentUrl", value); } }
    }

    public class SPImportObjectCollection : IEnumerable
    {
        internal readonly List<SPImportObject> Items = new List<SPImportObject>();
        public int Count { get { return Items.Count; } }
        public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }
    }

    public class SPDeploymentEventArgs : EventArgs
    {
        internal SPDeploymentEventArgs(SPImportObjectCollection rootObjects, int processed, SPDeploymentStatus status)
        {
            RootObjects = rootObjects;
            ObjectsProcessed = processed;
            Status = status;
        }

        public SPImportObjectCollection RootObjects { get; private set; }
        public int ObjectsProcessed { get; private set; }
        public SPDeploymentStatus Status { get; private set; }
    }

    internal static class Package
    {
        internal const string ManifestFileName = "Manifest.xml";

        internal static void Log(string path, string line)
        {
            if (!string.IsNullOrEmpty(path))
                File.AppendAllText(path, "[" + DateTime.Now + "] " + line + Environment.NewLine);
        }
    }

    public class SPExport
    {
        public SPExport(SPExportSettings settings) { Settings = settings; }

        public SPExportSettings Settings { get; private set; }

        public void Run()
        {
            Directory.CreateDirectory(Settings.FileLocation);
            IEnumerable<SiteData> sites = Settings.UnattachedContentDatabase != null
                ? Settings.UnattachedContentDatabase.SiteList
                : new[] { new SPSite(Settings.SiteUrl).Data };
            List<ListData> lists = sites.SelectMany(s => s.RootWeb.SelfAndDescendants()).SelectMany(w => w.Lists).ToList();
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("SPObjects");
            doc.AppendChild(root);
            foreach (SPExportObject obj in Settings.ExportObjects)
            {
                ListData list = lists.FirstOrDefault(l => l.Id == obj.Id);
                FolderData folder = lists.SelectMany(l => Folders(l.RootFolder)).FirstOrDefault(f => f.Id == obj.Id);
                ItemData file = lists.SelectMany(l => l.AllItems()).FirstOrDefault(i => i.Id == obj.Id && i.Content != null);
                XmlElement e;
                if (list != null)
                    e = WriteFolder(root, list.RootFolder, SPDeploymentObjectType.List, list.Web.Id);
                else if (folder != null)
                    e = WriteFolder(root, folder, SPDeploymentObjectType.Folder, folder.List.Id);
                else if (file != null)
                    e = WriteFile(root, file, file.List.Id);
                else
                {
                    Package.Log(Settings.LogFilePath, "Error: The object " + obj.Id + " of type " + obj.Type + " was not found.");
                    continue;
                }
                e.SetAttribute("TargetParentUrl", e.GetAttribute("Url").Substring(0, e.GetAttribute("Url").LastIndexOf('/')));
                Package.Log(Settings.LogFilePath, "Exported " + e.GetAttribute("Type") + " " + e.GetAttribute("Url"));
            }
            doc.Save(Path.Combine(Settings.FileLocation, Package.ManifestFileName));
        }

        private static IEnumerable<FolderData> Folders(FolderData folder)
        {
            return new[] { folder }.Concat(folder.SubFolders.SelectMany(Folders));
        }

        private XmlElement WriteFolder(XmlElement parent, FolderData folder, SPDeploymentObjectType type, Guid parentId)
        {
            XmlElement e = Element(parent, type, folder.Id, folder.Name, SPUrlUtility.CombineUrl(folder.List.Web.ServerRelativeUrl, folder.Url), parentId);
            e.SetAttribute("Template", ((int)folder.List.Template).ToString());
            foreach (ItemData file in folder.Files)
                WriteFile(e, file, folder.Id);
            foreach (FolderData sub in folder.SubFolders)
                WriteFolder(e, sub, SPDeploymentObjectType.Folder, folder.Id);
            return e;
        }

        private XmlElement WriteFile(XmlElement parent, ItemData file, Guid parentId)
        {
            XmlElement e = Element(parent, SPDeploymentObjectType.ListItem, file.Id, file.Name, SPUrlUtility.CombineUrl(file.List.Web.ServerRelativeUrl, file.Url), parentId);
            IEnumerable<byte[]> contents = Settings.IncludeVersions == SPIncludeVersions.All ? file.Versions.Select(v => v.Content) : new byte[0][];
            foreach (byte[] content in contents.Concat(new[] { file.Content }))
            {
                XmlElement c = parent.OwnerDocument.CreateElement("Content");
                c.InnerText = Convert.ToBase64String(content);
                e.AppendChild(c);
            }
            return e;
        }

        private static XmlElement Element(XmlElement parent, SPDeploymentObjectType type, Guid id, string name, string url, Guid parentId)
        {
            XmlElement e = parent.OwnerDocument.CreateElement("SPObject");
            e.SetAttribute("Type", type.ToString());
            e.SetAttribute("Id", id.ToString());
            e.SetAttribute("Name", name);
            e.SetAttribute("Url", url);
            e.SetAttribute("ParentId", parentId.ToString());
            parent.AppendChild(e);
            return e;
        }
    }

    public class SPImport
    {
        public SPImport(SPImportSettings settings) { Settings = settings; }

        public SPImportSettings Settings { get; private set; }

        /// <summary>
        /// Started is the only event this stub raises, once, before any object is imported.
        /// SharePoint's SPImport also raises events such as ObjectImported and Completed while and
        /// after it runs.
        /// </summary>
        public event EventHandler<SPDeploymentEventArgs> Started;

        public void Run()
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(Settings.FileLocation, Package.ManifestFileName));
            SPImportObjectCollection roots = new SPImportObjectCollection();
            foreach (XmlElement e in doc.DocumentElement.ChildNodes)
                roots.Items.Add(new SPImportObject(e));
            if (Started != null)
                Started(this, new SPDeploymentEventArgs(roots, 0, SPDeploymentStatus.Started));
            SPSite site = new SPSite(Settings.SiteUrl);
            int processed = 0;
            foreach (SPImportObject obj in roots.Items)
            {
                try
                {
                    string parentUrl = obj.TargetParentUrl;
                    SPWeb web = site.OpenWeb(parentUrl, false);
                    if (obj.Type == SPDeploymentObjectType.List)
                    {
                        ListData list = web.Data.Lists.FirstOrDefault(l => l.Title == obj.Element.GetAttribute("Name"));
                        if (list == null)
                        {
                            list = new ListData(web.Data, obj.Element.GetAttribute("Name"), (SPListTemplateType)int.Parse(obj.Element.GetAttribute("Template")));
                            web.Data.Lists.Add(list);
                        }
                        processed += ReadChildren(obj.Element, list.RootFolder);
                    }
                    else
                    {
                        string relative = parentUrl.Substring(web.ServerRelativeUrl.TrimEnd('/').Length).Trim('/');
                        FolderData folder = web.Data.Lists.SelectMany(l => Folders(l.RootFolder)).First(f => f.Url.Equals(relative, StringComparison.OrdinalIgnoreCase));
                        processed += ReadObject(obj.Element, folder);
                    }
                }
                catch (Exception e)
                {
                    Package.Log(Settings.LogFilePath, "Error: " + obj.SourceUrl + " could not be imported. " + e.Message);
                }
            }
            Package.Log(Settings.LogFilePath, "Imported " + processed + " objects.");
        }

        private static IEnumerable<FolderData> Folders(FolderData folder)
        {
            return new[] { folder }.Concat(folder.SubFolders.SelectMany(Folders));
        }

        private int ReadObject(XmlElement e, FolderData parent)
        {
            string name = e.GetAttribute("Name");
            if (e.GetAttribute("Type") == SPDeploymentObjectType.Folder.ToString())
            {
                FolderData folder = parent.SubFolders.FirstOrDefault(f => f.Name == name) ?? parent.AddFolder(name);
                return 1 + ReadChildren(e, folder);
            }
            ItemData file = parent.Files.FirstOrDefault(f => f.Name == name);
            foreach (XmlElement c in e.ChildNodes.OfType<XmlElement>())
            {
                byte[] content = Convert.FromBase64String(c.InnerText);
                if (file == null)
                    file = parent.AddFile(name, content);
                else
                    file.Save(content);
            }
            if (Settings.RetainObjectIdentity)
                file.Id = new Guid(e.GetAttribute("Id"));
            return 1;
        }

        private int ReadChildren(XmlElement e, FolderData folder)
        {
            return e.ChildNodes.OfType<XmlElement>().Where(c => c.LocalName == "SPObject").Sum(c => ReadObject(c, folder));
        }
    }
}
