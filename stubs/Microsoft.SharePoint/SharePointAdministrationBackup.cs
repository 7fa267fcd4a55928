// Stand-in for SharePoint's object model (Microsoft.SharePoint.dll, namespace Microsoft.SharePoint.Administration.Backup):
// the backup and restore console of the plain in-memory farm. A backup writes what SharePoint writes into
// the backup folder: spbrtoc.xml (the history), a spbrNNNN folder with spbackup.xml (the tree with its
// parameters), spbackup.log and one .bak dump per object (a content database's dump holds its sites,
// webs, lists, folders and files). A restore reads them back into the farm. The stand-in keeps no change
// log, so a differential backup dumps all content as a full one does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security;
using System.Threading;
using System.Xml;
using Microsoft.SharePoint;

namespace Microsoft.SharePoint.Administration.Backup
{
    public enum SPBackupMethodType { Full = 0, Differential = 1, None = 2 }

    public enum SPRestoreMethodType { Overwrite = 0, New = 1, None = 2 }

    public enum SPBackupRestorePhaseType { NotStarted = -1, Initialize = 0, Dumping = 1, Transfer = 2, MakeRemote = 3, Validating = 4, InternalFinalization = 5, InitializeConfiguration = 6, Cleanup = 7, Abort = 8, Done = 9 }

    public interface IBackupRestore
    {
        Guid Id { get; set; }
        string Name { get; set; }
        bool CanSelectForBackup { get; set; }
        bool CanSelectForRestore { get; set; }
        bool CanRenameOnRestore { get; }
        ulong DiskSizeRequired { get; }
    }

    public interface IBackupRestoreConfiguration : IBackupRestore
    {
        bool CanBackupRestoreAsConfiguration { get; }
    }

    public class SPBackupRestoreSettings
    {
        internal SPBackupRestoreSettings(string directory) { Directory = directory; }

        public string Directory { get; private set; }
        public string IndividualItem { get; set; }
        public bool IsVerbose { get; set; }
        public int UpdateProgress { get; set; }
        public bool ConfigurationOnly { get; set; }

        public static SPBackupSettings GetBackupSettings(string directory, string backupMethod)
        {
            return new SPBackupSettings(directory, (SPBackupMethodType)Enum.Parse(typeof(SPBackupMethodType), backupMethod, true));
        }

        public static SPRestoreSettings GetRestoreSettings(string directory, string restoreMethod)
        {
            return new SPRestoreSettings(directory, (SPRestoreMethodType)Enum.Parse(typeof(SPRestoreMethodType), restoreMethod, true));
        }
    }

    public class SPBackupSettings : SPBackupRestoreSettings
    {
        internal SPBackupSettings(string directory, SPBackupMethodType method) : base(directory) { Method = method; BackupThreads = 1; }
        public SPBackupMethodType Method { get; set; }
        public int BackupThreads { get; set; }
    }

    public class SPRestoreSettings : SPBackupRestoreSettings
    {
        internal SPRestoreSettings(string directory, SPRestoreMethodType method) : base(directory) { RestoreMethod = method; }
        public SPRestoreMethodType RestoreMethod { get; set; }
        public Guid BackupId { get; set; }
        public string FarmAdminLoginName { get; set; }
        public SecureString FarmAdminPassword { get; set; }
    }

    public class SPBackupRestoreParameter
    {
        internal SPBackupRestoreParameter(string name, string value) { Name = name; Value = value; }
        public string Name { get; private set; }
        public string Value { get; set; }
    }

    public class SPBackupRestoreInformation
    {
        internal readonly List<SPBackupRestoreParameter> Parameters = new List<SPBackupRestoreParameter>();

        public SPBackupRestoreParameter GetParameterObject(string name)
        {
            return Parameters.FirstOrDefault(p => p.Name == name);
        }

        public string GetParameter(string name)
        {
            SPBackupRestoreParameter p = GetParameterObject(name);
            return p == null ? null : p.Value;
        }

        public void SetParameter(string name, string value)
        {
            SPBackupRestoreParameter p = GetParameterObject(name);
            if (p == null)
                Parameters.Add(new SPBackupRestoreParameter(name, value));
            else
                p.Value = value;
        }

        // The group an object stands for in the tree; null for an object of the farm.
        public string ObjectGroup { get; internal set; }

        // The account a restored service runs under.
        public void SetUserNamePassword(string userName, string password)
        {
            SetParameter("SPUserName", userName);
            UserPassword = password;
        }

        internal string UserPassword { get; private set; }

        public string FailureMessage { get; internal set; }
        public bool IsFailure { get { return FailureMessage != null; } }
        public int CurrentProgress { get; internal set; }
    }

    public class SPBackupRestoreObject
    {
        internal SPBackupRestoreObject(IBackupRestore obj, SPBackupRestoreObject parent, string name, Guid id)
        {
            IBackupRestore = obj;
            Parent = parent;
            Name = name;
            Id = id;
            Information = new SPBackupRestoreInformation();
            Children = new SPBackupRestoreObjectCollection();
            CanBackup = CanRestore = true;
            CurrentPhase = SPBackupRestorePhaseType.NotStarted;
            if (parent != null)
                parent.Children.Items.Add(this);
        }

        public IBackupRestore IBackupRestore { get; internal set; }
        public SPBackupRestoreObject Parent { get; private set; }
        public string Name { get; private set; }
        public string DisplayName { get { return Name; } }
        public Guid Id { get; private set; }
        public SPBackupRestoreInformation Information { get; private set; }
        public SPBackupRestoreObjectCollection Children { get; private set; }
        public bool CanBackup { get; internal set; }
        public bool CanRestore { get; internal set; }
        public bool IsRoot { get { return Parent == null; } }
        public SPBackupRestorePhaseType CurrentPhase { get; internal set; }
        public string FullPath { get { return IsRoot ? Name : Parent.FullPath + "\\" + Name; } }

        // Gives a parameter the value to restore with (a new server, name or location).
        public void Rename(string name, string newValue)
        {
            Information.SetParameter(name, newValue);
        }

        internal IEnumerable<SPBackupRestoreObject> SelfAndDescendants()
        {
            return new[] { this }.Concat(Children.Items.SelectMany(c => c.SelfAndDescendants()));
        }
    }

    public class SPBackupRestoreObjectCollection : IEnumerable
    {
        internal readonly List<SPBackupRestoreObject> Items = new List<SPBackupRestoreObject>();
        public int Count { get { return Items.Count; } }
        public SPBackupRestoreObject this[int index] { get { return Items[index]; } }
        public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }
    }

    public class SPBackupRestoreConsoleObject
    {
        internal SPBackupRestoreConsoleObject(SPBackupRestoreSettings settings, SPBackupRestoreObject root)
        {
            Id = Guid.NewGuid();
            Settings = settings;
            Root = root;
            CurrentPhase = SPBackupRestorePhaseType.NotStarted;
        }

        public Guid Id { get; private set; }
        public SPBackupRestoreSettings Settings { get; private set; }
        public bool IsBackup { get { return Settings is SPBackupSettings; } }
        public SPBackupRestorePhaseType CurrentPhase { get; internal set; }
        public int NumberOfItemsCompleted { get; internal set; }
        internal SPBackupRestoreObject Root;
        internal bool Active;
        internal volatile bool Aborted;
    }

    public class SPBackupRestoreHistoryObject
    {
        internal SPBackupRestoreHistoryObject(XmlNode node)
        {
            SelfId = new Guid(Text(node, "SPId"));
            string parent = Text(node, "SPParentId");
            ParentId = string.IsNullOrEmpty(parent) ? Guid.Empty : new Guid(parent);
            IsBackup = bool.Parse(Text(node, "SPIsBackup"));
            BackupMethod = (SPBackupMethodType)Enum.Parse(typeof(SPBackupMethodType), Text(node, "SPBackupMethod"));
            DirectoryName = Text(node, "SPDirectoryName");
            TopComponent = Text(node, "SPTopComponent");
            TopComponentId = new Guid(Text(node, "SPTopComponentId"));
            IsFailure = !string.IsNullOrEmpty(Text(node, "SPFailure"));
        }

        private static string Text(XmlNode node, string name)
        {
            XmlNode child = node[name];
            return child == null ? null : child.InnerText;
        }

        public Guid SelfId { get; private set; }
        public Guid ParentId { get; private set; }
        public bool IsBackup { get; private set; }
        public SPBackupMethodType BackupMethod { get; private set; }
        public string DirectoryName { get; private set; }
        public string TopComponent { get; private set; }
        public Guid TopComponentId { get; private set; }
        public bool IsFailure { get; private set; }
    }

    public class SPBackupRestoreHistoryList : IEnumerable
    {
        internal readonly List<SPBackupRestoreHistoryObject> Items = new List<SPBackupRestoreHistoryObject>();
        public int Count { get { return Items.Count; } }
        public SPBackupRestoreHistoryObject this[int index] { get { return Items[index]; } }
        public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }
    }

    public static class SPBackupRestoreConsole
    {
        internal const string TocFileName = "spbrtoc.xml";
        internal const string BackupXmlFileName = "spbackup.xml";

        private static readonly Dictionary<Guid, SPBackupRestoreConsoleObject> s_objects = new Dictionary<Guid, SPBackupRestoreConsoleObject>();
        private static readonly object s_lock = new object();

        // Only one backup or restore may exist in the farm at a time.
        public static Guid CreateBackupRestore(SPBackupRestoreSettings settings)
        {
            lock (s_lock)
            {
                if (s_objects.Count > 0)
                    throw new SPException("A backup or restore operation already exists in the farm. Remove it before you start another one.");
                SPRestoreSettings restore = settings as SPRestoreSettings;
                SPBackupRestoreObject root = restore == null ? BuildTree(SPFarm.Local, null) : LoadTree(restore);
                SPBackupRestoreConsoleObject console = new SPBackupRestoreConsoleObject(settings, root);
                s_objects.Add(console.Id, console);
                return console.Id;
            }
        }

        public static SPBackupRestoreConsoleObject Get(Guid id)
        {
            lock (s_lock)
            {
                SPBackupRestoreConsoleObject console;
                return s_objects.TryGetValue(id, out console) ? console : null;
            }
        }

        public static SPBackupRestoreConsoleObject CurrentlyRunning
        {
            get { lock (s_lock) { return s_objects.Values.FirstOrDefault(); } }
        }

        // With no item name the root of the tree; else the objects of that name or full path.
        public static SPBackupRestoreObjectCollection FindItems(Guid id, string item)
        {
            SPBackupRestoreObjectCollection found = new SPBackupRestoreObjectCollection();
            SPBackupRestoreConsoleObject console = Get(id);
            if (console == null)
                throw new SPException("The backup or restore operation " + id + " does not exist.");
            if (item == null)
                found.Items.Add(console.Root);
            else
                found.Items.AddRange(console.Root.SelfAndDescendants().Where(o => o.Name.Equals(item, StringComparison.OrdinalIgnoreCase) || o.FullPath.Equals(item, StringComparison.OrdinalIgnoreCase)));
            return found;
        }

        public static bool SetActive(Guid id)
        {
            lock (s_lock)
            {
                SPBackupRestoreConsoleObject console;
                if (!s_objects.TryGetValue(id, out console) || s_objects.Values.Any(o => o != console && o.Active))
                    return false;
                console.Active = true;
                return true;
            }
        }

        public static bool Remove(Guid id)
        {
            lock (s_lock) { return s_objects.Remove(id); }
        }

        public static bool Abort(Guid id)
        {
            SPBackupRestoreConsoleObject console = Get(id);
            if (console == null)
                return false;
            console.Aborted = true;
            console.CurrentPhase = SPBackupRestorePhaseType.Abort;
            lock (s_lock) { s_objects.Remove(id); }
            return true;
        }

        public static SPBackupRestoreHistoryList GetHistory(string directory, bool refresh)
        {
            SPBackupRestoreHistoryList list = new SPBackupRestoreHistoryList();
            string toc = Path.Combine(directory, TocFileName);
            if (File.Exists(toc))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(toc);
                foreach (XmlNode node in doc.DocumentElement.SelectNodes("SPHistoryObject"))
                    list.Items.Add(new SPBackupRestoreHistoryObject(node));
            }
            return list;
        }

        public static void DiskSize(string path, out ulong freeBytes, out ulong totalBytes)
        {
            DriveInfo drive = new DriveInfo(Path.GetPathRoot(Path.GetFullPath(path)));
            freeBytes = (ulong)drive.AvailableFreeSpace;
            totalBytes = (ulong)drive.TotalSize;
        }

        // Backs up or restores obj and everything below it; false when an object failed or the run was aborted.
        public static bool Run(Guid id, SPBackupRestoreObject obj)
        {
            SPBackupRestoreConsoleObject console = Get(id);
            if (console == null || !console.Active)
                throw new SPException("The backup or restore operation " + id + " is not active.");
            BackupRestoreRun run = new BackupRestoreRun(console, obj);
            return run.Execute();
        }

        private static SPBackupRestoreObject BuildTree(SPPersistedObject obj, SPBackupRestoreObject parent)
        {
            SPBackupRestoreObject node = new SPBackupRestoreObject(obj, parent, string.IsNullOrEmpty(obj.Name) ? obj.DisplayName : obj.Name, obj.Id);
            obj.AddParameters(node.Information);
            foreach (SPPersistedObject child in obj.BackupChildren)
                BuildTree(child, node);
            return node;
        }

        // The restore tree is the tree written into spbackup.xml by the backup with that id.
        private static SPBackupRestoreObject LoadTree(SPRestoreSettings settings)
        {
            SPBackupRestoreHistoryObject history = GetHistory(settings.Directory, true).Items.FirstOrDefault(h => h.SelfId == settings.BackupId && h.IsBackup);
            if (history == null)
                throw new SPException("The backup " + settings.BackupId + " is not in " + Path.Combine(settings.Directory, TocFileName) + ".");
            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(Path.Combine(settings.Directory, history.DirectoryName), BackupXmlFileName));
            return LoadNode(doc.DocumentElement["SPBackupNode"], null);
        }

        private static SPBackupRestoreObject LoadNode(XmlNode node, SPBackupRestoreObject parent)
        {
            XmlElement obj = node["SPBackupObject"];
            string className = obj["SPBackupRestoreClass"].InnerText.Split(',')[0];
            SPBackupRestoreObject result = new SPBackupRestoreObject(null, parent, obj.GetAttribute("Name"), new Guid(obj["SPId"].InnerText));
            result.CanRestore = bool.Parse(obj["SPCanRestore"].InnerText);
            foreach (XmlElement p in obj["SPParameters"].ChildNodes.OfType<XmlElement>())
                result.Information.SetParameter(p.GetAttribute("Key"), p.InnerText);
            result.IBackupRestore = BackupRestoreRun.FindOrMake(className, result);
            foreach (XmlNode child in node.ChildNodes.OfType<XmlElement>().Where(e => e.LocalName == "SPBackupNode"))
                LoadNode(child, result);
            return result;
        }
    }

    // One run of SPBackupRestoreConsole.Run.
    internal class BackupRestoreRun
    {
        private readonly SPBackupRestoreConsoleObject m_console;
        private readonly SPBackupRestoreObject m_top;
        private readonly string m_folder;
        private string m_directoryName;
        private StreamWriter m_log;

        internal BackupRestoreRun(SPBackupRestoreConsoleObject console, SPBackupRestoreObject top)
        {
            m_console = console;
            m_top = top;
            m_folder = console.Settings.Directory;
        }

        internal bool Execute()
        {
            List<SPBackupRestoreObject> objects = m_top.SelfAndDescendants().ToList();
            SPRestoreSettings restore = m_console.Settings as SPRestoreSettings;
            m_directoryName = restore == null ? NextDirectoryName() : SPBackupRestoreConsole.GetHistory(m_folder, true).Items.First(h => h.SelfId == restore.BackupId).DirectoryName;
            string directory = Path.Combine(m_folder, m_directoryName);
            Directory.CreateDirectory(directory);
            DateTime start = DateTime.Now;
            bool ok = true;
            using (m_log = new StreamWriter(Path.Combine(directory, restore == null ? "spbackup.log" : "sprestore.log"), true))
            {
                Log("Start of " + (restore == null ? "backup" : "restore") + " of " + m_top.FullPath + ".");
                foreach (SPBackupRestoreObject obj in objects)
                {
                    if (m_console.Aborted)
                    {
                        Log("Warning: the operation was aborted.");
                        ok = false;
                        break;
                    }
                    m_console.CurrentPhase = obj.CurrentPhase = SPBackupRestorePhaseType.Initialize;
                    try
                    {
                        m_console.CurrentPhase = obj.CurrentPhase = SPBackupRestorePhaseType.Dumping;
                        if (restore == null)
                            Backup(obj, directory);
                        else
                            Restore(obj, directory, restore);
                        obj.Information.CurrentProgress = 100;
                        obj.CurrentPhase = SPBackupRestorePhaseType.Done;
                        m_console.NumberOfItemsCompleted++;
                        Log("Progress: " + obj.FullPath + " 100 percent complete.");
                    }
                    catch (Exception e)
                    {
                        obj.Information.FailureMessage = e.Message;
                        Log("Error: Object " + obj.FullPath + " failed. " + e.Message);
                        ok = false;
                    }
                }
                if (restore == null)
                    WriteBackupXml(Path.Combine(directory, SPBackupRestoreConsole.BackupXmlFileName));
                Log("Finished with " + (ok ? "0" : "1") + " errors.");
            }
            AddHistory(start, ok);
            if (!m_console.Aborted)
                m_console.CurrentPhase = SPBackupRestorePhaseType.Done;
            return ok;
        }

        private void Log(string line)
        {
            m_log.WriteLine("[" + DateTime.Now.ToString("G", CultureInfo.InvariantCulture) + "] " + line);
        }

        private string NextDirectoryName()
        {
            int n = 0;
            while (Directory.Exists(Path.Combine(m_folder, string.Format(CultureInfo.InvariantCulture, "spbr{0:0000}", n))))
                n++;
            return string.Format(CultureInfo.InvariantCulture, "spbr{0:0000}", n);
        }

        private string NewDumpFile(string directory, string content)
        {
            int n = Directory.GetFiles(directory, "*.bak").Length + 1;
            string name = string.Format(CultureInfo.InvariantCulture, "{0:X8}.bak", n);
            File.WriteAllText(Path.Combine(directory, name), content);
            return name;
        }

        private void Backup(SPBackupRestoreObject obj, string directory)
        {
            SPPersistedObject persisted = (SPPersistedObject)obj.IBackupRestore;
            obj.Information.SetParameter(obj.Id + "STATE.xml", NewDumpFile(directory, "<State Type=\"" + persisted.GetType().FullName + "\" Name=\"" + SecurityElement.Escape(persisted.Name) + "\" />"));
            if (persisted is SPWebService || persisted is SPWebApplication)
                obj.Information.SetParameter("Features.xml", NewDumpFile(directory, "<Features />"));
            SPDatabase db = persisted as SPDatabase;
            if (db != null)
            {
                SPContentDatabase content = db as SPContentDatabase;
                // A content database dumps its sites as XML and any other database gives only a
                // placeholder element, where SharePoint writes a SQL Server backup of each
                // database.
                string dump = content == null ? "<Database />" : ContentDump.Write(content);
                obj.Information.SetParameter(obj.Information.GetParameter("SPServer") + ":" + db.Name + ".dat", NewDumpFile(directory, dump));
            }
        }

        private void Restore(SPBackupRestoreObject obj, string directory, SPRestoreSettings settings)
        {
            SPWebApplication app = obj.IBackupRestore as SPWebApplication;
            if (app != null && !SPFarm.Local.AllWebApplications().Contains(app))
            {
                // A web application that is not in the farm is made again at its host and port.
                Uri uri = new Uri("http://" + obj.Information.GetParameter("WHostHeader") + ":" + obj.Information.GetParameter("WHostHeaderPort") + "/");
                obj.IBackupRestore = SPWebService.ContentService.WebApplications.Add(obj.Name, uri);
            }
            SPContentDatabase content = obj.IBackupRestore as SPContentDatabase;
            if (content == null)
                return;
            SPWebApplication parent = (SPWebApplication)obj.Parent.IBackupRestore;
            string name = obj.Information.GetParameter("SPName") ?? content.Name;
            SPContentDatabase target = parent.ContentDatabases.Items.FirstOrDefault(d => d.Name.Equals(name, StringComparison.OrdinalIgnoreCase));
            if (target != null && settings.RestoreMethod == SPRestoreMethodType.New)
                throw new SPException("The database " + name + " already exists in " + parent.Name + ".");
            if (target == null)
                target = parent.ContentDatabases.Add(obj.Information.GetParameter("SPServer"), name, null, null, 0, 0, 0);
            string dumpKey = obj.Information.Parameters.First(p => p.Name.EndsWith(":" + content.Name + ".dat")).Value;
            ContentDump.Read(target, File.ReadAllText(Path.Combine(directory, dumpKey)));
            obj.IBackupRestore = target;
        }

        // The object of the farm that a restore tree node stands for: the live one with its id, else a new one.
        internal static IBackupRestore FindOrMake(string className, SPBackupRestoreObject node)
        {
            SPFarm farm = SPFarm.Local;
            SPPersistedObject live = new SPPersistedObject[] { farm, farm.ConfigurationDatabase, farm.ContentService, farm.AdministrationService }
                .Concat(farm.AllWebApplications()).Concat(farm.AllContentDatabases()).FirstOrDefault(o => o.Id == node.Id);
            if (live != null)
                return live;
            SPBackupRestoreObject parent = node.Parent;
            switch (className)
            {
                case "Microsoft.SharePoint.Administration.SPFarm":
                    return farm;
                case "Microsoft.SharePoint.Administration.SPConfigurationDatabase":
                    return farm.ConfigurationDatabase;
                case "Microsoft.SharePoint.Administration.SPWebService":
                    return node.Name == farm.AdministrationService.Name ? farm.AdministrationService : farm.ContentService;
                case "Microsoft.SharePoint.Administration.SPAdministrationWebApplication":
                    return farm.AdministrationWebApplication;
                case "Microsoft.SharePoint.Administration.SPWebApplication":
                    return new SPWebApplication(node.Name, farm.ContentService, new Uri("http://" + node.Information.GetParameter("WHostHeader") + ":" + node.Information.GetParameter("WHostHeaderPort") + "/")) { Id = node.Id };
                case "Microsoft.SharePoint.Administration.SPContentDatabase":
                    return new SPContentDatabase(node.Name, parent == null ? null : parent.IBackupRestore as SPWebApplication, farm.SQLServer) { Id = node.Id };
                default:
                    throw new SPException("The object " + node.Name + " of type " + className + " cannot be restored into this farm.");
            }
        }

        private void WriteBackupXml(string path)
        {
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
            XmlElement root = doc.CreateElement("SPBackupRestoreObjects");
            doc.AppendChild(root);
            // The objects above the backed-up one come first, each with only the child on the way down
            // and not restorable, so that a restore finds the object under its path from the farm.
            Stack<SPBackupRestoreObject> above = new Stack<SPBackupRestoreObject>();
            for (SPBackupRestoreObject o = m_top.Parent; o != null; o = o.Parent)
                above.Push(o);
            while (above.Count > 0)
                root = WriteNode(root, above.Pop(), false);
            WriteNode(root, m_top, true);
            doc.Save(path);
        }

        private static XmlElement WriteNode(XmlElement parent, SPBackupRestoreObject obj, bool backedUp)
        {
            XmlDocument doc = parent.OwnerDocument;
            XmlElement node = doc.CreateElement("SPBackupNode");
            parent.AppendChild(node);
            XmlElement o = doc.CreateElement("SPBackupObject");
            node.AppendChild(o);
            o.SetAttribute("Name", obj.Name);
            Add(o, "SPId", obj.Id.ToString());
            Add(o, "SPCanRestore", (backedUp && obj.CanRestore && !obj.Information.IsFailure).ToString());
            Add(o, "SPBackupRestoreClass", obj.IBackupRestore.GetType().AssemblyQualifiedName);
            XmlElement parameters = Add(o, "SPParameters", null);
            foreach (SPBackupRestoreParameter p in obj.Information.Parameters)
                Add(parameters, "SPParameter", p.Value).SetAttribute("Key", p.Name);
            if (backedUp)
                foreach (SPBackupRestoreObject child in obj.Children)
                    WriteNode(node, child, true);
            return node;
        }

        private static XmlElement Add(XmlElement parent, string name, string text)
        {
            XmlElement e = parent.OwnerDocument.CreateElement(name);
            if (text != null)
                e.InnerText = text;
            parent.AppendChild(e);
            return e;
        }

        // Adds this run to spbrtoc.xml.
        private void AddHistory(DateTime start, bool ok)
        {
            string path = Path.Combine(m_folder, SPBackupRestoreConsole.TocFileName);
            XmlDocument doc = new XmlDocument();
            if (File.Exists(path))
                doc.Load(path);
            else
                doc.AppendChild(doc.CreateElement("SPBackupRestoreHistory"));
            SPBackupSettings backup = m_console.Settings as SPBackupSettings;
            SPRestoreSettings restore = m_console.Settings as SPRestoreSettings;
            XmlElement h = Add(doc.DocumentElement, "SPHistoryObject", null);
            Add(h, "SPId", m_console.Id.ToString());
            Add(h, "SPRequestedBy", Environment.UserDomainName + "\\" + Environment.UserName);
            Add(h, "SPBackupMethod", backup == null ? SPBackupMethodType.None.ToString() : backup.Method.ToString());
            Add(h, "SPRestoreMethod", restore == null ? SPRestoreMethodType.None.ToString() : restore.RestoreMethod.ToString());
            Add(h, "SPStartTime", start.ToString("G", CultureInfo.InvariantCulture));
            Add(h, "SPFinishTime", DateTime.Now.ToString("G", CultureInfo.InvariantCulture));
            Add(h, "SPIsBackup", (backup != null).ToString());
            Add(h, "SPConfigurationOnly", m_console.Settings.ConfigurationOnly.ToString());
            Add(h, "SPBackupDirectory", Path.Combine(m_folder, m_directoryName) + "\\");
            Add(h, "SPDirectoryName", m_directoryName);
            Add(h, "SPTopComponent", m_top.FullPath);
            Add(h, "SPTopComponentId", m_top.Id.ToString());
            if (restore != null)
                Add(h, "SPParentId", restore.BackupId.ToString());
            // Warnings are always written as 0 and errors as 0 or 1 for the whole run, whereas
            // SharePoint records how many of each the operation had.
            Add(h, "SPWarningCount", "0");
            Add(h, "SPErrorCount", ok ? "0" : "1");
            if (!ok)
                Add(h, "SPFailure", "The operation did not finish.");
            doc.Save(path);
        }
    }

    // The dump of a content database: its sites with their webs, lists, folders and files.
    internal static class ContentDump
    {
        internal static string Write(SPContentDatabase db)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("ContentDatabase");
            doc.AppendChild(root);
            foreach (SiteData site in db.SiteList)
            {
                XmlElement s = Child(root, "Site");
                s.SetAttribute("Id", site.Id.ToString());
                s.SetAttribute("Url", site.ServerRelativeUrl);
                s.SetAttribute("Owner", site.Owner.LoginName);
                s.SetAttribute("Email", site.Owner.Email ?? "");
                WriteWeb(s, site.RootWeb);
            }
            return doc.OuterXml;
        }

        private static void WriteWeb(XmlElement parent, WebData web)
        {
            XmlElement w = Child(parent, "Web");
            w.SetAttribute("Id", web.Id.ToString());
            w.SetAttribute("Url", web.ServerRelativeUrl);
            w.SetAttribute("Title", web.Title);
            w.SetAttribute("Template", web.WebTemplateId.ToString(CultureInfo.InvariantCulture));
            foreach (ListData list in web.Lists)
            {
                XmlElement l = Child(w, "List");
                l.SetAttribute("Id", list.Id.ToString());
                l.SetAttribute("Title", list.Title);
                l.SetAttribute("Template", ((int)list.Template).ToString(CultureInfo.InvariantCulture));
                l.SetAttribute("Hidden", list.Hidden.ToString());
                l.SetAttribute("Versioning", list.EnableVersioning.ToString());
                WriteFolder(l, list.RootFolder);
            }
            foreach (WebData sub in web.Webs)
                WriteWeb(w, sub);
        }

        private static void WriteFolder(XmlElement parent, FolderData folder)
        {
            XmlElement f = Child(parent, "Folder");
            f.SetAttribute("Id", folder.Id.ToString());
            f.SetAttribute("Name", folder.Name);
            foreach (ItemData file in folder.Files)
            {
                XmlElement e = Child(f, "File");
                e.SetAttribute("Id", file.Id.ToString());
                e.SetAttribute("Name", file.Name);
                foreach (ItemData.VersionData v in file.Versions)
                    Child(e, "Version").InnerText = Convert.ToBase64String(v.Content);
                Child(e, "Content").InnerText = Convert.ToBase64String(file.Content);
            }
            foreach (FolderData sub in folder.SubFolders)
                WriteFolder(f, sub);
        }

        // Puts the sites of the dump into db, in place of those it holds with the same ids.
        internal static void Read(SPContentDatabase db, string dump)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(dump);
            foreach (XmlElement s in doc.DocumentElement.ChildNodes)
            {
                Guid id = new Guid(s.GetAttribute("Id"));
                foreach (SPContentDatabase other in SPFarm.Local.AllContentDatabases())
                    other.SiteList.RemoveAll(x => x.Id == id || (other == db && x.ServerRelativeUrl == s.GetAttribute("Url")));
                SiteData site = new SiteData(db, s.GetAttribute("Url"), s.GetAttribute("Owner"), s.GetAttribute("Email")) { Id = id };
                ReadWeb(s["Web"], site.RootWeb);
                db.SiteList.Add(site);
            }
        }

        private static void ReadWeb(XmlElement w, WebData web)
        {
            web.Id = new Guid(w.GetAttribute("Id"));
            web.Title = w.GetAttribute("Title");
            web.WebTemplateId = int.Parse(w.GetAttribute("Template"), CultureInfo.InvariantCulture);
            foreach (XmlElement l in w.ChildNodes.OfType<XmlElement>().Where(e => e.LocalName == "List"))
            {
                ListData list = new ListData(web, l.GetAttribute("Title"), (SPListTemplateType)int.Parse(l.GetAttribute("Template"), CultureInfo.InvariantCulture));
                list.Id = new Guid(l.GetAttribute("Id"));
                list.Hidden = bool.Parse(l.GetAttribute("Hidden"));
                list.EnableVersioning = bool.Parse(l.GetAttribute("Versioning"));
                ReadFolder(l["Folder"], list.RootFolder);
                web.Lists.Add(list);
            }
            foreach (XmlElement sub in w.ChildNodes.OfType<XmlElement>().Where(e => e.LocalName == "Web"))
            {
                WebData subWeb = new WebData(web.Site, web, sub.GetAttribute("Url"), "", 1);
                ReadWeb(sub, subWeb);
                web.Webs.Add(subWeb);
            }
        }

        private static void ReadFolder(XmlElement f, FolderData folder)
        {
            folder.Id = new Guid(f.GetAttribute("Id"));
            if (folder.Item != null)
                folder.Item.Id = folder.Id;
            foreach (XmlElement e in f.ChildNodes.OfType<XmlElement>())
            {
                if (e.LocalName == "File")
                {
                    List<byte[]> contents = e.ChildNodes.OfType<XmlElement>().Select(c => Convert.FromBase64String(c.InnerText)).ToList();
                    ItemData item = folder.AddFile(e.GetAttribute("Name"), contents[0]);
                    foreach (byte[] content in contents.Skip(1))
                        item.Save(content);
                    item.Id = new Guid(e.GetAttribute("Id"));
                }
                else
                {
                    ReadFolder(e, folder.AddFolder(e.GetAttribute("Name")));
                }
            }
        }

        private static XmlElement Child(XmlElement parent, string name)
        {
            XmlElement e = parent.OwnerDocument.CreateElement(name);
            parent.AppendChild(e);
            return e;
        }
    }
}
