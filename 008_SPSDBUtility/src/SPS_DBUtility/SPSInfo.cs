/*
 * Builds an inventory of a SharePoint farm from its configuration database, then writes it into a
 * "Backup Information" folder at the root of the current drive. GetSPSInfo drives the run: GetDsn
 * resolves a connection string, the detected version picks the 2003 or 2007 reader, and the
 * readers fill WebSvcList as a tree of web services, web applications and content databases. A web
 * application is kept only if it has at least one content database, and a web service only if it
 * has at least one web application. The private DSN field is built by GetDsn and read later by
 * each content database step, so GetDsn must run before any reader.
 */
namespace SPS_DBUtility
{
    using System;
    using System.Collections;
    using System.Data;
    using System.Data.SqlClient;
    using System.IO;
    using System.Text;
    using System.Xml;
    using System.Xml.Serialization;

    /// <summary>
    /// XmlSerializer only knows the types it is told about, and WebSvcList is an untyped ArrayList,
    /// so SPSWebService entries must be declared here for the serializer to write them.
    /// </summary>
    [XmlInclude(typeof(SPSWebService))]
    public class SPSInfo : SpsDBReader
    {
        public SPSInfo()
        {
            // Readers append to this list, so it must exist before any of them runs.
            this.WebSvcList = new ArrayList();
        }

        /// <summary>
        /// Runs the whole inventory and writes the files; an empty dsnIn makes GetDsn look the
        /// connection string up in the registry. Errors are printed rather than thrown.
        /// </summary>
        public void GetSPSInfo(string dsnIn)
        {
            // GetDsn also fills the private DSN field used later by the content database readers.
            string dsn = this.GetDsn(dsnIn);
            if ((dsn == null) || (dsn.Length == 0))
            {
                Console.WriteLine("\n Unable to get DSN !!!");
            }
            else
            {
                Console.WriteLine("\n===========================================================");
                Console.WriteLine("SPSInfo::GetSPSInfo()");

                this._sqlConn = new SqlConnection(dsn);
                if (this.Connect())
                {
                    // Created before any reader runs, because the per-database table info files
                    // are written into this folder while the readers are still going.
                    Directory.CreateDirectory(@"\Backup Information");
                    try
                    {
                        // The version is read through the open connection; SP2010 uses the same
                        // 2007 reader because both keep their objects in the Objects table.
                        SharePointVersion ver = SPSVersion.GetSharePointVersion(this._sqlConn);
                        switch (ver)
                        {
                            case SharePointVersion.SP2003:
                                this.IsSPS2003 = true;
                                this.GetSPS2003Info();
                                break;

                            case SharePointVersion.SP2007:
                                this.IsSPS2007 = true;
                                this.GetSPS2007Info();
                                break;

                            case SharePointVersion.SP2010:
                                this.IsSPS2010 = true;
                                this.GetSPS2007Info();
                                break;

                            // Returning here still runs the finally block, so the connection is
                            // closed but no files are written.
                            case SharePointVersion.Unknown:
                                return;
                        }
                    }
                    catch (Exception e)
                    {
                        // Any failure in a reader ends the run here: WebSvcList may be partly
                        // filled, but nothing is serialized.
                        Console.WriteLine("Error occured in GetSPSInfo():\n{0}", e.Message);
                        return;
                    }
                    finally
                    {
                        // Runs on success, on the Unknown return and on error, so serialization
                        // below works only from objects in memory.
                        this.Disconnect();
                    }
                    // Serializes the public fields: the three version flags and the WebSvcList
                    // tree. DSN is private and marked XmlIgnore, so it is left out.
                    XmlSerializer serializer = new XmlSerializer(typeof(SPSInfo));
                    FileStream fs = new FileStream(@"\Backup Information\spsinfo.xml", FileMode.Create);
                    TextWriter writer = new StreamWriter(fs, new UTF8Encoding());
                    serializer.Serialize(writer, this);
                    writer.Close();

                    // Each service, web application and content database then gets a file holding
                    // its raw Properties string, named from the names of its chain of parents.
                    foreach (SPSWebService spsws in this.WebSvcList)
                    {
                        foreach(SPSWebApplication spswa in spsws.WebAppList)
                        {
                            // For example, service "A" with web application "B" gives
                            // "WebApplication_A_B.xml"; an empty name was earlier replaced by its
                            // parent's name or a fixed label, so the file name has no empty part.
                            string webappFileName = @"\Backup Information\WebApplication_" + spsws.Name + "_" + spswa.Name + ".xml";
                            StreamWriter webAppFile = new StreamWriter(webappFileName);
                            webAppFile.WriteLine(spswa.Properties);
                            webAppFile.Close();

                            foreach (SPSContentDBInfo spsdb in spswa.ContentDBList)
                            {
                                string contentFileName = @"\Backup Information\ContentDb_" + spsws.Name + "_" + spswa.Name + "_" + spsdb.Name + ".xml";
                                StreamWriter contentDbFile = new StreamWriter(contentFileName);
                                contentDbFile.WriteLine(spsdb.Properties);
                                contentDbFile.Close();
                            }
                        }
                        string webserviceFileName = @"\Backup Information\WebService_" + spsws.Name + ".xml";
                        StreamWriter webServiceFile = new StreamWriter(webserviceFileName);
                        webServiceFile.WriteLine(spsws.Properties);
                        webServiceFile.Close();

                        // Written once per web service, so services that share a farm write the
                        // same file again.
                        string farmFileName = @"\Backup Information\Farm_" + spsws.SPSFarm.Name + ".xml";
                        StreamWriter farmFile = new StreamWriter(farmFileName);
                        farmFile.WriteLine(spsws.SPSFarm.Properties);
                        farmFile.Close();

                    }
                }
            }
        }

        //        +--------------------------------------------------------------------------
        //        | SPS2007                                                                 |
        //        +--------------------------------------------------------------------------
        private void GetSPS2007Info()
        {
            Console.WriteLine("\nSPSInfo::GetSPS2007Info()");
            Console.WriteLine("-------------------------");

            this.GetSPS2007SPWebService();
        }

        /// <summary>
        /// Reads every Objects row with the fixed ClassId below as a web service, then fills its
        /// farm and web applications before deciding whether to keep it.
        /// </summary>
        private void GetSPS2007SPWebService()
        {
            Console.WriteLine("    SPSInfo::GetSPS2007SPWebService()");
            string select = "select Id, ClassId, ParentId, Name, Properties " +
                            "from Objects " +
                            "where ClassId = '45AD2BF2-4E3E-46A1-B477-126944C0ACEF'";
            SqlDataAdapter objectsAdapter = new SqlDataAdapter();
            objectsAdapter.TableMappings.Add("Table", "Object");
            SqlCommand objectsCommand = new SqlCommand(select, this._sqlConn);
            objectsCommand.CommandType = CommandType.Text;
            objectsAdapter.SelectCommand = objectsCommand;
            DataSet objectsSet = new DataSet();
            objectsAdapter.Fill(objectsSet);
            DataTable objectsTable = objectsSet.Tables[0];
            foreach (DataRow objectsRow in objectsTable.Rows)
            {
                SPSWebService spsws = new SPSWebService();
                spsws.Id = objectsRow["Id"].ToString();
                spsws.Name = objectsRow["Name"].ToString();
                spsws.ParentId = objectsRow["ParentId"].ToString();
                spsws.ClassId = objectsRow["ClassId"].ToString();
                spsws.Properties = objectsRow["Properties"].ToString();
                // The name becomes part of the output file names, so an empty name gets a fixed
                // label.
                if (spsws.Name.Length == 0)
                {
                    spsws.Name = "Windows SharePoint Services Web Apllication";
                }

                Console.WriteLine("    ======================================================");
                Console.WriteLine("    GetSPS2007SPWebService() ... " + spsws.Id + " | \"" + spsws.Name + "\"");

              // The farm is looked up through ParentId and the web applications through Id, so
              // both need the fields set above.
              this.GetSPS2007Farm(spsws);
              this.GetSPS2007WebApplication(spsws);
              // A service whose web applications all had no content databases is dropped and gets
              // no files.
              if (spsws.WebAppList.Count > 0)
              {
                  this.WebSvcList.Add(spsws);
              }
            }
        }

        /// <summary>
        /// Takes the Objects row whose Id equals the service's ParentId as its farm. Only the first
        /// row is used; if none matches, SPSFarm is left as it was.
        /// </summary>
        private void GetSPS2007Farm(SPSWebService spsws)
        {
            Console.WriteLine("        SPSInfo::GetSPS2007Farm()");

            string select = "select Id, ClassId, ParentId, Name, Properties " +
                            "from Objects " +
                            "where  Id = @Id";
            SqlDataAdapter objectsAdapter = new SqlDataAdapter();
            objectsAdapter.TableMappings.Add("Table", "Object");
            SqlCommand objectsCommand = new SqlCommand(select, this._sqlConn);
            objectsCommand.CommandType = CommandType.Text;
            objectsCommand.Parameters.AddWithValue("@Id", spsws.ParentId.ToString());
            objectsAdapter.SelectCommand = objectsCommand;
            DataSet objectsSet = new DataSet();
            objectsAdapter.Fill(objectsSet);
            DataTable objectsTable = objectsSet.Tables[0];
            if (objectsTable.Rows.Count > 0)
            {
                DataRow objectsRow = objectsTable.Rows[0];
                spsws.SPSFarm.Id = objectsRow["Id"].ToString();
                spsws.SPSFarm.Name = objectsRow["Name"].ToString();
                spsws.SPSFarm.ParentId = objectsRow["ParentId"].ToString();
                spsws.SPSFarm.ClassId = objectsRow["ClassId"].ToString();
                spsws.SPSFarm.Properties = objectsRow["Properties"].ToString();
                Console.WriteLine("        GetSPS2007Farm() ... " + spsws.SPSFarm.Id + " | \"" + spsws.SPSFarm.Name + "\"");
            }
        }

        /// <summary>
        /// Reads the child rows of the service (ParentId = service Id) that have either of the two
        /// fixed ClassIds, as web applications.
        /// </summary>
        private void GetSPS2007WebApplication(SPSWebService spsws)
        {
            Console.WriteLine("            SPSInfo::GetSPS2007WebApplication()");

            string select = "select Id, ClassId, ParentId, Name, Properties " +
                            "from Objects " +
                            "where  ParentId = @ParentId AND "+
                            "(ClassId = '113FB569-7520-4651-8FC4-E9F4F5887618' OR ClassId = '4C0FA7BC-0812-4ED2-80AB-89D752898BC6')";
            SqlDataAdapter objectsAdapter = new SqlDataAdapter();
            objectsAdapter.TableMappings.Add("Table", "Object");
            SqlCommand objectsCommand = new SqlCommand(select, this._sqlConn);
            objectsCommand.CommandType = CommandType.Text;
            objectsCommand.Parameters.AddWithValue("@ParentId", spsws.Id.ToString());
            objectsAdapter.SelectCommand = objectsCommand;
            DataSet objectsSet = new DataSet();
            objectsAdapter.Fill(objectsSet);
            DataTable objectsTable = objectsSet.Tables[0];
            foreach (DataRow objectsRow in objectsTable.Rows)
            {
                SPSWebApplication spswa = new SPSWebApplication();
                spswa.Id = objectsRow["Id"].ToString();
                spswa.Name = objectsRow["Name"].ToString();
                spswa.ParentId = objectsRow["ParentId"].ToString();
                spswa.ClassId = objectsRow["ClassId"].ToString();
                spswa.Properties = objectsRow["Properties"].ToString();
                // An unnamed web application takes its service's name, so its file name still has
                // a usable part.
                if (spswa.Name.Length == 0)
                {
                    spswa.Name = spsws.Name;
                }

                Console.WriteLine("            GetSPS2007WebApplication() ... " + spswa.Id + " | \"" + spswa.Name + "\"");

                this.GetSPS2007ContentDatabase(spswa);
                // Content databases must be read first; a web application without any is not
                // added.
                if (spswa.ContentDBList.Count > 0)
                {
                    spsws.WebAppList.Add(spswa);
                }
            }
        }

        /// <summary>
        /// Content database ids come from the web application's Properties XML, not from a parent
        /// link. Each id is looked up in Objects, its siteMap rows are attached, its details are
        /// loaded, and its table info file is written.
        /// </summary>
        private void GetSPS2007ContentDatabase(SPSWebApplication spswa)
        {
            Console.WriteLine("\n");
            Console.WriteLine("                SPSInfo::GetSPS2007ContentDatabase()");
            Console.WriteLine("                ------------------------------------");

            // An empty list means no queries run and the web application is later dropped.
            ArrayList contentDatabaseIdList = this.GetSPS2007ContentDatabaseIds(spswa.Properties);
            for (int i = 0; i < contentDatabaseIdList.Count; i++)
            {
                SqlDataAdapter objectsAdapter = new SqlDataAdapter();
                objectsAdapter.TableMappings.Add("Table", "Object");
                string contentDatabaseSelect = "select Id, ClassId, ParentId, Name, Properties " +
                                               "from Objects " +
                                               "where  Id = @Id";
                SqlCommand objectsCommand = new SqlCommand(contentDatabaseSelect, this._sqlConn);
                objectsCommand.CommandType = CommandType.Text;
                objectsCommand.Parameters.AddWithValue("@Id", contentDatabaseIdList[i]);
                objectsAdapter.SelectCommand = objectsCommand;
                DataSet objectsSet = new DataSet();
                objectsAdapter.Fill(objectsSet);
                DataTable objectsTable = objectsSet.Tables[0];
                foreach (DataRow objectsRow in objectsTable.Rows)
                {
                    SPSContentDBInfo spsdb = new SPSContentDBInfo();
                    spsdb.Id = objectsRow["Id"].ToString();
                    spsdb.Name = objectsRow["Name"].ToString();
                    spsdb.ParentId = objectsRow["ParentId"].ToString();
                    spsdb.ClassId = objectsRow["ClassId"].ToString();
                    spsdb.Properties = objectsRow["Properties"].ToString();
                    // Used both as the file name under Backup Information and stored on the
                    // object, so it is serialized with it.
                    spsdb.MetaDataFileName = "sps_table_info_" + spsdb.Name + ".txt";

                    SqlDataAdapter siteMapAdapter = new SqlDataAdapter();
                    siteMapAdapter.TableMappings.Add("Table", "SiteMap");
                    // Site rows are matched on the content database Id read just above.
                    string sitemapSelect = "select "+
                        "ApplicationId, "+
                        "Id, "+
                        "Path, "+
                        "DatabaseId, "+
                        "HostHeaderIsSiteName " +
                        "from siteMap "+
                        "where DatabaseId = @DatabaseId";

                    siteMapAdapter.SelectCommand = new SqlCommand(sitemapSelect, this._sqlConn);
                    siteMapAdapter.SelectCommand.Parameters.AddWithValue("@DatabaseId", spsdb.Id);
                    DataSet siteMapSet = new DataSet();
                    siteMapAdapter.Fill(siteMapSet);
                    DataTable siteMapTable = siteMapSet.Tables[0];
                    foreach (DataRow siteMapRow in siteMapTable.Rows)
                    {
                        SPSSiteMap spssm = new SPSSiteMap();
                        // Ids are upper-cased so they compare the same way whatever case the
                        // database returns.
                        spssm.ApplicationId = siteMapRow["ApplicationId"].ToString().ToUpper();
                        spssm.Id = siteMapRow["Id"].ToString().ToUpper();
                        spssm.Path = siteMapRow["Path"].ToString();
                        spssm.DatabaseId = siteMapRow["DatabaseId"].ToString().ToUpper();
                        // A direct cast, so a NULL in this column throws, and the outer catch in
                        // GetSPSInfo ends the run.
                        spssm.HostHeaderIsSiteName = (bool)siteMapRow["HostHeaderIsSiteName"];
                        spsdb.SiteMapList.Add(spssm);
                    }
                    // The 2007 path never reads a host-header setting; only the 2003 path reads
                    // one, from Globals.
                    spsdb.UseHostHeader = false;

                    Console.WriteLine("                GetSPS2007ContentDatabase() ... " + spsdb.Id + " | " + spsdb.Name + " | " + this.DSN);
                    // This gets the partial DSN, which ends with a bare catalog key, together with
                    // the database name held on spsdb.
                    spsdb.GetSPSContentDBInfo(this.DSN);
                    spswa.ContentDBList.Add(spsdb);

                    string spsFileName = @"\Backup Information\" + spsdb.MetaDataFileName;
                    // The 2007 and 2010 path passes true here; the 2003 path passes false.
                    SpsTableInfo.GetSpsDatabaseInfo2(this.DSN, 
                                                     spsdb.Name, 
                                                     true, 
                                                     spsdb.SiteMapList, 
                                                     spsdb.UseHostHeader,  spsFileName);
                }
            }
        }

        /// <summary>
        /// Walks every node of the Properties XML and collects the text that follows each node
        /// whose "type" attribute names SPContentDatabase. The result may be empty.
        /// </summary>
        private ArrayList GetSPS2007ContentDatabaseIds(string property)
        {
            ArrayList contentDBIdList = new ArrayList();
            StringReader sr = new StringReader(property);
            XmlReader xreader = XmlReader.Create(sr);
            if (xreader != null)
            {
                while (xreader.Read())
                {
                    for (int i = 0; i < xreader.AttributeCount; i++)
                    {

                    }
                    if (xreader.HasAttributes)
                    {
                        // The type attribute holds a type name with assembly details after the
                        // first comma; only the part before the comma is compared.
                        string typeString = xreader.GetAttribute("type");
                        if ((typeString != null) && (typeString.Length > 0))
                        {
                           string[] x = typeString.Split(',');
                           if (x.Length > 0)
                           {
                               typeString = x[0];
                           }
                        }
                        else
                        {
                            // Nodes without a type attribute get an empty string, which never
                            // matches below.
                            typeString = "";
                        }
                        if (typeString == "Microsoft.SharePoint.Administration.SPContentDatabase")
                        {
                            // Moves to the node after the matching element; its value, usually the
                            // element's text, is taken as the content database id. If that node
                            // has no value, nothing is added.
                            xreader.Read();
                            if (xreader.HasValue)
                            {
                                string contentDBId = xreader.Value.ToString();
                                Console.WriteLine("                GetSPS2007ContentDatabaseIds() ... " + contentDBId);
                                contentDBIdList.Add(contentDBId);
                            }
                        }
                    }
                }
                xreader.Close();
            }
            return contentDBIdList;
        }

        //        +--------------------------------------------------------------------------
        //        | SPS2003                                                                 |
        //        +--------------------------------------------------------------------------
        private void GetSPS2003Info()
        {
            Console.WriteLine("SPSInfo::GetSPS2003Info()");
            this.GetSPS2003SPWebService();
        }

        /// <summary>
        /// SharePoint 2003 has no web service rows, so a single SPSWebService with no Id, Name or
        /// farm read from the database holds all the web applications.
        /// </summary>
        private void GetSPS2003SPWebService()
        {
            Console.WriteLine("SPSInfo::GetSPS2003SPWebService()");
            // Its Name and SPSFarm are never set here, so the file names written later use
            // whatever values the new object starts with.
            SPSWebService spsws = new SPSWebService();
            this.GetSPS2003WebApplication(spsws);
            if (spsws.WebAppList.Count > 0)
            {
                this.WebSvcList.Add(spsws);
            }
        }

        private void GetSPS2003WebApplication(SPSWebService spsws)
        {
            Console.WriteLine("SPSInfo::GetSPS2003WebApplication()");

            // +------------------
            // | sps2003 web applications
            // +------------------
            string select = "select VirtualServerId, Name, Properties " +
                            "from VirtualServers;";
            SqlDataAdapter webAppAdapter = new SqlDataAdapter();
            webAppAdapter.TableMappings.Add("Table", "VirtualServers");
            SqlCommand webAppCommand = new SqlCommand(select, this._sqlConn);
            webAppCommand.CommandType = CommandType.Text;
            webAppAdapter.SelectCommand = webAppCommand;
            DataSet webAppSet = new DataSet();
            webAppAdapter.Fill(webAppSet);
            DataTable webAppTable = webAppSet.Tables[0];
            // Each VirtualServers row becomes a web application; its VirtualServerId is the key
            // the Databases query below filters on.
            foreach (DataRow webAppRow in webAppTable.Rows)
            {
                SPSWebApplication spswa = new SPSWebApplication();
                spswa.Id = webAppRow["VirtualServerId"].ToString();
                spswa.Name = webAppRow["Name"].ToString();
                spswa.Properties = webAppRow["Properties"].ToString();

                Console.WriteLine("    GetSPS2003WebApplication() ... " + spswa.Id + " | " + spswa.Name);

                this.GetSPS2003ContentDatabase(spswa);
                if (spswa.ContentDBList.Count > 0)
                {
                    spsws.WebAppList.Add(spswa);
                }
            }
        }

        /// <summary>
        /// Reads the Databases rows of one virtual server as content databases, attaches their
        /// sites and the host-header setting, then loads details and writes the table info file
        /// just as the 2007 path does.
        /// </summary>
        private void GetSPS2003ContentDatabase(SPSWebApplication spswa)
        {
            Console.WriteLine("SPSInfo::GetSPS2003ContentDatabase()");

            // +------------------
            // | sps2003 content databases
            // +------------------
            string select = "select DatabaseId, VirtualServerId, Name, DatabaseServiceId, Properties " +
                            "from Databases " +
                            "where VirtualServerId = @VirtualServerId";
            SqlDataAdapter dataBaseAdapter = new SqlDataAdapter();
            dataBaseAdapter.TableMappings.Add("Table", "Databases");
            SqlCommand dataBaseCommand = new SqlCommand(select, this._sqlConn);
            dataBaseCommand.CommandType = CommandType.Text;
            dataBaseCommand.Parameters.AddWithValue("@VirtualServerId", spswa.Id.ToString());
            dataBaseAdapter.SelectCommand = dataBaseCommand;
            DataSet dataBaseSet = new DataSet();
            dataBaseAdapter.Fill(dataBaseSet);
            DataTable dataBaseTable = dataBaseSet.Tables[0];
            foreach (DataRow dataBaseRow in dataBaseTable.Rows)
            {
                SPSContentDBInfo spsdb = new SPSContentDBInfo();
                spsdb.Id = dataBaseRow["DatabaseId"].ToString();
                spsdb.Name = dataBaseRow["Name"].ToString();
                spsdb.ParentId = dataBaseRow["VirtualServerId"].ToString();
                spsdb.Properties = dataBaseRow["Properties"].ToString();

                spsdb.MetaDataFileName = "sps_table_info_" + spsdb.Name + ".txt";

                SqlDataAdapter siteMapAdapter = new SqlDataAdapter();
                siteMapAdapter.TableMappings.Add("Table", "Sites");
                // Unlike the 2007 path, ApplicationId and HostHeaderIsSiteName are not read; only
                // SiteId, UrlPath and DatabaseId are mapped.
                string sitemapSelect = "select * from sites where DatabaseId = @DatabaseId";

                siteMapAdapter.SelectCommand = new SqlCommand(sitemapSelect, this._sqlConn);
                siteMapAdapter.SelectCommand.Parameters.AddWithValue("@DatabaseId", spsdb.Id);
                DataSet siteMapSet = new DataSet();
                siteMapAdapter.Fill(siteMapSet);
                DataTable siteMapTable = siteMapSet.Tables[0];
                foreach (DataRow siteMapRow in siteMapTable.Rows)
                {
                    SPSSiteMap sm = new SPSSiteMap();
                    sm.Id = siteMapRow["SiteId"].ToString().ToUpper();
                    sm.Path = siteMapRow["UrlPath"].ToString();
                    sm.DatabaseId = siteMapRow["DatabaseId"].ToString().ToUpper();
                    spsdb.SiteMapList.Add(sm);
                }

                SqlDataAdapter globalAdapter = new SqlDataAdapter();
                globalAdapter.TableMappings.Add("Table", "Globals");
                // Globals is read again for each database; only its first row counts.
                sitemapSelect = "select UseHostHeader from Globals";

                globalAdapter.SelectCommand = new SqlCommand(sitemapSelect, this._sqlConn);
                DataSet globalSet = new DataSet();
                globalAdapter.Fill(globalSet);
                DataTable globalTable = globalSet.Tables[0];
                // No Globals row means host headers are treated as off.
                if (globalTable.Rows.Count != 0)
                {
                    DataRow globalRow = globalTable.Rows[0];
                    spsdb.UseHostHeader = (bool)globalRow["UseHostHeader"];
                }
                else
                {
                    spsdb.UseHostHeader = false;
                }

                Console.WriteLine("    GetSPS2003ContentDatabase() ... " + spsdb.Id + " | " + spsdb.Name + " | " + this.DSN);
                spsdb.GetSPSContentDBInfo(this.DSN);
                spswa.ContentDBList.Add(spsdb);

                string spsFileName = @"\Backup Information\" + spsdb.MetaDataFileName;
                SpsTableInfo.GetSpsDatabaseInfo2(this.DSN, 
                                                 spsdb.Name, 
                                                 false, 
                                                 spsdb.SiteMapList, 
                                                 spsdb.UseHostHeader, spsFileName);
            }
        }

        /// <summary>
        /// Returns a connection string for the configuration database and, as a side effect,
        /// appends to the DSN field a copy without the database entry. For example,
        /// "Provider=X;Data Source=srv;Database=cfg;User Id=;Password=" passed in gives "Data
        /// Source=srv;Database=cfg;Integrated Security=True;" and a DSN of "Data
        /// Source=srv;Integrated Security=True;Initial Catalog=".
        /// </summary>
        public string GetDsn(string dsn)
        {
            // The default instance was in earlier versions of this tool. The named instance prefixed with Microsoft##
            // was implemented in SharePoint 2010.

            bool default2010 = true;
            // Registry keys are tried in order: 14.0, then 12.0, then the unversioned key, then
            // its Wow6432Node copy. The first non-empty value wins.
            if (string.IsNullOrEmpty(dsn))
            {
                dsn = SPSDBConnectionInfo.GetDSNInfoFromRegistry(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Shared Tools\Web Server Extensions\14.0\Secure\ConfigDB");

                if (string.IsNullOrEmpty(dsn))
                {
                    dsn = SPSDBConnectionInfo.GetDSNInfoFromRegistry(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Shared Tools\Web Server Extensions\12.0\Secure\ConfigDB");
                }

                // Only the unversioned keys clear default2010, so a string given on the command
                // line always counts as 2007 or 2010.
                if (string.IsNullOrEmpty(dsn))
                {
                    default2010 = false;
                    dsn = SPSDBConnectionInfo.GetDSNInfoFromRegistry(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Shared Tools\Web Server Extensions\Secure\ConfigDB");
                    if (string.IsNullOrEmpty(dsn))
                    {
                        dsn = SPSDBConnectionInfo.GetDSNInfoFromRegistry(@"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\Microsoft\Shared Tools\Web Server Extensions\Secure\ConfigDB");
                    }
                }
            }

            // An empty result tells GetSPSInfo to stop before connecting.
            if (string.IsNullOrEmpty(dsn))
            {
                return string.Empty;
            }

            // Each part of the string is handled on its own and rebuilt with ";" after it.
            // Provider parts are dropped from both strings, and Database or Initial Catalog parts
            // are kept only in the returned one.
            string[] parts = dsn.Split(';');
            dsn = String.Empty;
            for (int i = 0; i < parts.Length; i++)
            {
                if (!parts[i].StartsWith("Provider", StringComparison.OrdinalIgnoreCase))
                {
                    if (parts[i].StartsWith("Database", StringComparison.OrdinalIgnoreCase))
                    {
                        dsn += parts[i];
                        dsn += ";";
                    }
                    else if (parts[i].StartsWith("Initial Catalog", StringComparison.OrdinalIgnoreCase))
                    {
                        dsn += parts[i];
                        dsn += ";";
                    }
                    else if (parts[i].StartsWith("Data Source", StringComparison.OrdinalIgnoreCase))
                    {
                        // Named instance in SharePoint 2010
                        if (parts[i].EndsWith("Microsoft##SSEE", StringComparison.OrdinalIgnoreCase))
                        {
                            // This instance is reached through a fixed local named pipe rather
                            // than the name in the stored string.
                            dsn += @"Data Source=\\.\pipe\mssql$microsoft##ssee\sql\query;";
                            this.DSN += @"Data Source=\\.\pipe\mssql$microsoft##ssee\sql\query;";
                        }
                        else
                        {
                            dsn += parts[i];
                            dsn += ";";

                            this.DSN += parts[i];
                            this.DSN += ";";
                        }
                    }
                    else if (String.Compare(parts[i], "User Id=", true) == 0)
                    {
                        // Only an exactly empty "User Id=" (ignoring case) is swapped for Windows
                        // login; a User Id with a value falls through to the else branch below and
                        // is kept.
                        dsn += "Integrated Security=True;";
                        this.DSN += "Integrated Security=True;";

                    }
                    else if (String.Compare(parts[i], "Password=", true) == 0)
                    {

                    }
                    else
                    {
                        dsn += parts[i];
                        dsn += ";";

                        this.DSN += parts[i];
                        this.DSN += ";";
                    }
                }
            }
            // DSN ends with a catalog key that has no value, spelled the way the detected version
            // expects.
            if (default2010)
            {
                // SharePoint 2007 and 2010
                this.DSN += "Initial Catalog=";
            }
            else
            {
                // SharePoint 2003
                this.DSN += "Database=";
            }
            Console.WriteLine("[DSN] {0}", dsn.ToString());
            return dsn;
        }

        /// <summary>
        /// Exactly one of these flags is set by GetSPSInfo for a known version; all three are
        /// serialized.
        /// </summary>
        public bool IsSPS2010;
        public bool IsSPS2007;
        public bool IsSPS2003;

        /// <summary>
        /// Holds SPSWebService objects only, each with at least one web application.
        /// </summary>
        public ArrayList WebSvcList;

        /// <summary>
        /// Private and set only by GetDsn; it builds up with "+=", so it is never reset between
        /// calls.
        /// </summary>
        [XmlIgnore]
        private string DSN;
    }
}
