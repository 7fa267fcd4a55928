// Stand-in for SharePoint's object model (Microsoft.SharePoint.dll, namespace Microsoft.SharePoint.Administration):
// the plain farm kept in memory. SPFarm.Local is made on first use with this machine as its one server,
// its configuration database, the content web service and the administration web service with the
// central administration web application. A caller adds web applications with
// SPWebService.ContentService.WebApplications.Add (the stand-in's way to build one), content databases
// with SPContentDatabaseCollection.Add and site collections with SPSiteCollection.Add.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Microsoft.SharePoint.Administration.Backup;

namespace Microsoft.SharePoint.Administration
{
    public enum SPUrlZone { Default = 0, Intranet = 1, Internet = 2, Custom = 3, Extranet = 4 }

    public enum SPObjectStatus { Online = 0, Disabled = 1, Offline = 2, Unprovisioning = 3, Provisioning = 4, Upgrading = 5 }

    public enum SPServerRole { Invalid = 0, WebFrontEnd = 1, Application = 2, SingleServer = 3 }

    public class SPPersistedObject : IBackupRestore
    {
        protected SPPersistedObject(string name, SPPersistedObject parent)
        {
            Id = Guid.NewGuid();
            Name = name;
            Parent = parent;
            CanSelectForBackup = true;
            CanSelectForRestore = true;
        }

        public Guid Id { get; set; }
        public string Name { get; set; }
        public SPPersistedObject Parent { get; private set; }
        public SPObjectStatus Status { get; set; }
        public virtual string DisplayName { get { return Name; } }
        public virtual string TypeName { get { return GetType().Name; } }

        public bool CanSelectForBackup { get; set; }
        public bool CanSelectForRestore { get; set; }
        public virtual bool CanRenameOnRestore { get { return false; } }
        public virtual ulong DiskSizeRequired { get { return 0; } }

        // The children of this object in the backup tree.
        internal virtual IEnumerable<SPPersistedObject> BackupChildren { get { return new SPPersistedObject[0]; } }

        // The parameters the backup tree shows for this object.
        internal virtual void AddParameters(SPBackupRestoreInformation information)
        {
            information.SetParameter("SPTypeName", TypeName);
            information.SetParameter("SPDescription", DisplayName);
        }

        public override string ToString() { return GetType().Name + " Name=" + Name; }
    }

    public class SPServer : SPPersistedObject
    {
        internal SPServer(string address, SPServerRole role) : base(address, null) { Address = address; Role = role; }
        public string Address { get; private set; }
        public SPServerRole Role { get; private set; }
    }

    public class SPServerCollection : IEnumerable
    {
        internal readonly List<SPServer> Items = new List<SPServer>();
        public int Count { get { return Items.Count; } }
        public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }
    }

    public class SPServiceInstance : SPPersistedObject
    {
        internal SPServiceInstance(string name, SPServer server) : base(name, server) { Server = server; }
        public SPServer Server { get; private set; }
    }

    public class SPService : SPPersistedObject
    {
        protected SPService(string name, SPPersistedObject parent) : base(name, parent) { }
    }

    public class SPServiceCollection : IEnumerable
    {
        internal readonly List<SPService> Items = new List<SPService>();
        public int Count { get { return Items.Count; } }
        public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }
    }

    public class SPFarm : SPPersistedObject
    {
        private static SPFarm s_local;
        private static readonly object s_lock = new object();

        private SPFarm() : base("Farm", null)
        {
            Servers = new SPServerCollection();
            Services = new SPServiceCollection();
            InstalledLanguages = new List<int> { 1033 };
            BuildVersion = typeof(SPFarm).Assembly.GetName().Version;
        }

        // The farm this machine has joined: made on first use and kept for the life of the process.
        public static SPFarm Local
        {
            get
            {
                lock (s_lock)
                {
                    if (s_local == null)
                    {
                        s_local = new SPFarm();
                        s_local.Build();
                    }
                    return s_local;
                }
            }
        }

        /// <summary>
        /// Always true in this stub, because Local builds a farm on first use; in SharePoint,
        /// SPFarm.Local is null on a machine that has not joined a farm.
        /// </summary>
        public static bool Joined { get { return Local != null; } }

        private void Build()
        {
            SPServer server = new SPServer(Environment.MachineName, SPServerRole.SingleServer);
            Servers.Items.Add(server);
            SQLServer = new SPServiceInstance("MSSQLSERVER", server);
            ConfigurationDatabase = new SPConfigurationDatabase(this, "SharePoint_Config");
            ContentService = new SPWebService("", this);
            AdministrationService = new SPWebService("WSS_Administration", this);
            Services.Items.Add(ContentService);
            Services.Items.Add(AdministrationService);
            AdministrationWebApplication = new SPAdministrationWebApplication(AdministrationService, new Uri("http://" + Environment.MachineName.ToLowerInvariant() + ":2013/"));
            AdministrationService.WebApplications.Items.Add(AdministrationWebApplication);
            AdministrationWebApplication.ContentDatabases.Add(SQLServer.Name, "SharePoint_AdminContent_" + Guid.NewGuid().ToString("D"), null, null, 0, 0, 0);
        }

        public Version BuildVersion { get; set; }
        public SPServerCollection Servers { get; private set; }
        public SPServiceCollection Services { get; private set; }
        public SPConfigurationDatabase ConfigurationDatabase { get; private set; }
        public override string TypeName { get { return "Farm"; } }
        public override ulong DiskSizeRequired { get { return 0; } }
        internal List<int> InstalledLanguages { get; private set; }
        internal SPServiceInstance SQLServer { get; private set; }
        internal SPWebService ContentService { get; private set; }
        internal SPWebService AdministrationService { get; private set; }
        internal SPAdministrationWebApplication AdministrationWebApplication { get; private set; }

        internal override IEnumerable<SPPersistedObject> BackupChildren
        {
            get { return new SPPersistedObject[] { ConfigurationDatabase, ContentService, AdministrationService }; }
        }

        internal IEnumerable<SPWebApplication> AllWebApplications()
        {
            return ContentService.WebApplications.Items.Concat(AdministrationService.WebApplications.Items);
        }

        internal IEnumerable<SPContentDatabase> AllContentDatabases()
        {
            return AllWebApplications().SelectMany(w => w.ContentDatabases.Items);
        }

        internal IEnumerable<Microsoft.SharePoint.SiteData> AllSites()
        {
            return AllContentDatabases().SelectMany(d => d.SiteList);
        }
    }

    public class SPWebService : SPService
    {
        internal SPWebService(string name, SPFarm farm) : base(name, farm)
        {
            WebApplications = new SPWebApplicationCollection(this);
        }

        public static SPWebService ContentService { get { return SPFarm.Local.ContentService; } }
        public static SPWebService AdministrationService { get { return SPFarm.Local.AdministrationService; } }

        public SPWebApplicationCollection WebApplications { get; private set; }
        public override string TypeName { get { return "Microsoft SharePoint Foundation Web Application"; } }
        public override string DisplayName { get { return string.IsNullOrEmpty(Name) ? TypeName : Name; } }
        public override ulong DiskSizeRequired { get { return 0; } }
        internal override IEnumerable<SPPersistedObject> BackupChildren { get { return WebApplications.Items.Cast<SPPersistedObject>(); } }
    }

    public class SPWebServiceCollection : IEnumerable
    {
        private readonly SPFarm m_farm;
        public SPWebServiceCollection(SPFarm farm) { m_farm = farm; }
        public IEnumerator GetEnumerator() { return m_farm.Services.Items.OfType<SPWebService>().GetEnumerator(); }
    }

    public class SPWebApplicationCollection : IEnumerable
    {
        private readonly SPWebService m_service;
        internal readonly List<SPWebApplication> Items = new List<SPWebApplication>();

        internal SPWebApplicationCollection(SPWebService service) { m_service = service; }

        public int Count { get { return Items.Count; } }

        // The stand-in's way to build a web application answering at responseUri.
        public SPWebApplication Add(string name, Uri responseUri)
        {
            SPWebApplication app = new SPWebApplication(name, m_service, responseUri);
            Items.Add(app);
            return app;
        }

        public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }
    }

    public class SPProcessIdentity : SPPersistedObject
    {
        internal SPProcessIdentity(string name, SPPersistedObject parent, string username) : base(name, parent) { Username = username; }
        public string Username { get; set; }
    }

    public class SPApplicationPool : SPProcessIdentity
    {
        internal SPApplicationPool(string name, SPPersistedObject parent, string username) : base(name, parent, username) { }
    }

    public class SPWebApplication : SPPersistedObject
    {
        internal SPWebApplication(string name, SPWebService service, Uri responseUri) : base(name, service)
        {
            ResponseUri = responseUri;
            ContentDatabases = new SPContentDatabaseCollection(this);
            Sites = new SPSiteCollection(this);
            ApplicationPool = new SPApplicationPool(name, this, Environment.UserDomainName + "\\" + Environment.UserName);
        }

        internal Uri ResponseUri { get; private set; }
        public SPContentDatabaseCollection ContentDatabases { get; private set; }
        public SPSiteCollection Sites { get; private set; }
        public SPApplicationPool ApplicationPool { get; private set; }
        public override string TypeName { get { return "Web Application"; } }
        public override bool CanRenameOnRestore { get { return true; } }
        public override ulong DiskSizeRequired { get { return 0; } }

        /// <summary>
        /// The zone is ignored, so every zone gives the one uri set when the web application was
        /// made, whereas SharePoint gives the uri its alternate access mappings hold for that zone.
        /// </summary>
        public Uri GetResponseUri(SPUrlZone zone) { return ResponseUri; }

        internal override IEnumerable<SPPersistedObject> BackupChildren { get { return ContentDatabases.Items.Cast<SPPersistedObject>(); } }

        internal override void AddParameters(SPBackupRestoreInformation information)
        {
            base.AddParameters(information);
            information.SetParameter("WHostHeader", ResponseUri.Host);
            information.SetParameter("WHostHeaderPort", ResponseUri.Port.ToString());
        }
    }

    public class SPAdministrationWebApplication : SPWebApplication
    {
        internal SPAdministrationWebApplication(SPWebService service, Uri responseUri) : base("SharePoint Central Administration", service, responseUri) { }

        public static SPAdministrationWebApplication Local { get { return SPFarm.Local.AdministrationWebApplication; } }

        public override bool CanRenameOnRestore { get { return false; } }
    }

    public class SPDatabase : SPPersistedObject
    {
        internal SPDatabase(string name, SPPersistedObject parent, SPServiceInstance serviceInstance) : base(name, parent)
        {
            ServiceInstance = serviceInstance;
        }

        public SPServiceInstance ServiceInstance { get; private set; }
        public SPServer Server { get { return ServiceInstance.Server; } }

        public string DatabaseConnectionString
        {
            get
            {
                SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
                builder.DataSource = Server.Address;
                builder.InitialCatalog = Name;
                builder.IntegratedSecurity = true;
                return builder.ConnectionString;
            }
        }

        public override bool CanRenameOnRestore { get { return true; } }

        internal override void AddParameters(SPBackupRestoreInformation information)
        {
            base.AddParameters(information);
            information.SetParameter("SPServer", Server.Address);
            information.SetParameter("SPName", Name);
            information.SetParameter("SPLocation", string.Empty);
        }
    }

    public class SPConfigurationDatabase : SPDatabase
    {
        internal SPConfigurationDatabase(SPFarm farm, string name) : base(name, farm, farm.SQLServer) { }
        public override string TypeName { get { return "Configuration Database"; } }
    }

    public class SPContentDatabase : SPDatabase
    {
        internal readonly List<Microsoft.SharePoint.SiteData> SiteList = new List<Microsoft.SharePoint.SiteData>();

        internal SPContentDatabase(string name, SPWebApplication webApplication, SPServiceInstance serviceInstance) : base(name, webApplication, serviceInstance)
        {
            WebApplication = webApplication;
            Version = 1;
        }

        // A content database read outside the farm, as SharePoint opens one to export from.
        public static SPContentDatabase CreateUnattachedContentDatabase(SqlConnectionStringBuilder connection)
        {
            // Nothing is read from SQL Server here, so the returned database holds no sites, while
            // SharePoint reads the site collections stored in that database.
            SPServer server = new SPServer(connection.DataSource, SPServerRole.Invalid);
            return new SPContentDatabase(connection.InitialCatalog, null, new SPServiceInstance(connection.DataSource, server));
        }

        public SPWebApplication WebApplication { get; private set; }
        public SPSiteCollection Sites { get { return new SPSiteCollection(SiteList); } }
        public int Version { get; set; }
        public override string TypeName { get { return "Content Database"; } }

        // The size of the content kept in the database: what its files hold.
        public override ulong DiskSizeRequired
        {
            get
            {
                return (ulong)SiteList.SelectMany(s => s.RootWeb.SelfAndDescendants()).SelectMany(w => w.Lists)
                    .SelectMany(l => l.AllItems()).Where(i => i.Content != null)
                    .Sum(i => (long)i.Content.Length + i.Versions.Sum(v => (long)v.Content.Length));
            }
        }
    }

    public class SPContentDatabaseCollection : IEnumerable
    {
        private readonly SPWebApplication m_webApplication;
        internal readonly List<SPContentDatabase> Items = new List<SPContentDatabase>();

        internal SPContentDatabaseCollection(SPWebApplication webApplication) { m_webApplication = webApplication; }

        public int Count { get { return Items.Count; } }

        /// <summary>
        /// The user name, password and site-count limits are ignored and no SQL database is
        /// created, whereas SharePoint creates or attaches the database on that server.
        /// </summary>
        public SPContentDatabase Add(string databaseServer, string databaseName, string databaseUsername, string databasePassword, int warningSiteCount, int maximumSiteCount, int status)
        {
            SPFarm farm = SPFarm.Local;
            SPServiceInstance instance = farm.SQLServer.Name.Equals(databaseServer, StringComparison.OrdinalIgnoreCase) || string.IsNullOrEmpty(databaseServer)
                ? farm.SQLServer : new SPServiceInstance(databaseServer, farm.SQLServer.Server);
            SPContentDatabase db = new SPContentDatabase(databaseName, m_webApplication, instance);
            db.Status = (SPObjectStatus)status;
            Items.Add(db);
            return db;
        }

        public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }
    }

    public class SPSiteCollection : IEnumerable
    {
        private readonly SPWebApplication m_webApplication;
        private readonly List<Microsoft.SharePoint.SiteData> m_sites;

        internal SPSiteCollection(SPWebApplication webApplication) { m_webApplication = webApplication; }

        internal SPSiteCollection(List<Microsoft.SharePoint.SiteData> sites) { m_sites = sites; }

        private IEnumerable<Microsoft.SharePoint.SiteData> All
        {
            get { return m_sites ?? m_webApplication.ContentDatabases.Items.SelectMany(d => d.SiteList); }
        }

        public int Count { get { return All.Count(); } }

        public SPSite this[int index] { get { return new SPSite(All.ElementAt(index)); } }

        // Creates a site collection at the server-relative url in the content database with the fewest sites.
        public SPSite Add(string siteUrl, string ownerLogin, string ownerEmail)
        {
            SPContentDatabase db = m_webApplication.ContentDatabases.Items.Where(d => d.Status == SPObjectStatus.Online)
                .OrderBy(d => d.SiteList.Count).FirstOrDefault();
            if (db == null)
                throw new SPException("The web application has no content database to hold the site.");
            string url = siteUrl.StartsWith("http", StringComparison.OrdinalIgnoreCase) ? new Uri(siteUrl).AbsolutePath : siteUrl;
            if (All.Any(s => s.ServerRelativeUrl.Equals("/" + url.Trim('/'), StringComparison.OrdinalIgnoreCase)))
                throw new SPException("Another site already exists at " + siteUrl + ".");
            Microsoft.SharePoint.SiteData site = new Microsoft.SharePoint.SiteData(db, url, ownerLogin, ownerEmail);
            db.SiteList.Add(site);
            return new SPSite(site);
        }

        public IEnumerator GetEnumerator() { return All.Select(s => new SPSite(s)).ToList().GetEnumerator(); }
    }

    public class SPUserCodeService : SPService
    {
        private SPUserCodeService() : base("", null) { }
    }

    public class SPIisWebServiceApplicationProxy : SPPersistedObject
    {
        private SPIisWebServiceApplicationProxy() : base("", null) { }
    }

    public class SPIisWebServiceEndpoint : SPPersistedObject
    {
        private SPIisWebServiceEndpoint() : base("", null) { }
    }

    public class SPSiteInventoryCollectionJobDefinition : SPPersistedObject
    {
        private SPSiteInventoryCollectionJobDefinition() : base("", null) { }
    }
}
