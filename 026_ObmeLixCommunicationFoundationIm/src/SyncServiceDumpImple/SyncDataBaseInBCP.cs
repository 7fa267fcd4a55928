/*
 * Dumps each table named in an embedded XML resource into a gzip-compressed BCP-style .dat file in
 * an export folder, then rebuilds the sync triggers and log and journal tables. One constructor
 * targets the local main database with a script-based trigger manager. The other targets
 * asdb_central, using branch-prefixed table names, a per-branch folder and GDBSyncTriggerMgr. Sync
 * reads the table list and calls DumpTable for each table, which uses an embedded .fmt format file
 * to build the query and serialize rows. A failed table is logged and skipped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.IO.Compression;
using System.Data.SqlClient;
using System.Xml;
using System.Reflection;
using System.Net.NetworkInformation;
using ObmeLix.CommunicationFoundation.Trace;
using ObmeLix.CommunicationFoundation.Impl.SyncServiceDumpImple.GDBSync;
using ObmeLix.CommunicationFoundation.Contract;
using ObmeLix.CommunicationFoundation.PInvoke;
using ObmeLix.CommunicationFoundation.TransferObject;

namespace ObmeLix.CommunicationFoundation.Impl.SyncServiceDumpImple
{
    /// <summary>
    /// 1.Private method: load files for sync's path
    /// 2.Load local db structure data, such as tables, columns etc.
    /// </summary>
    public class SyncDataBaseInBCP : SyncDatabaseImplBase
    {
        /// <summary>
        /// GetSyncFileList and Sync both read this resource, so the listed files and the dumped
        /// tables come from the same XML.
        /// </summary>
        private readonly string dbConfigFile = SyncConfiguration.DefaultResNameSpace + ".Tables_ExportSql.xml";
        private Impl.SyncServiceDumpImple.GDBSync.ISyncTriggerMgr syncTrigger;

        /*初始化为MainDB启动,初始化、表初始化、需要用到的变量
         */
        public SyncDataBaseInBCP(SyncConfiguration cfg)
            : base(cfg)
        {
            // The trailing backslash is needed because DumpTable appends the table name straight
            // onto this path.
            m_exportPath = m_cfg.InstallPath + "\\InitDBDumpFiles\\";

            m_dbschema = new DBSchemaAutoImpl(cfg);
            m_dbschema.LoadDBSchema(cfg.DataBaseName);

            // init trigger manager
            this.syncTrigger = new SyncTriggerMgrWithSqlScript(cfg.DataBaseName);
        }

        /*初始化为ASDB启动
         */
        public SyncDataBaseInBCP(SyncConfiguration cfg, int edgeHostID, int branchid)
            : base(cfg)
        {
            // The database name is set before the export path below is built from it.
            m_cfg.DataBaseName = "asdb_central";
            m_edgeHostID = edgeHostID;
            m_branchid = branchid;
            
            // {0:D3} pads to at least three digits. For example, branchid 7 gives
            // "...\InitDBDumpFiles\asdb_central\branch_007\" and the prefix "branch_007_";
            // branchid 1234 gives "branch_1234".
            m_exportPath = m_cfg.InstallPath + "\\InitDBDumpFiles\\" + m_cfg.DataBaseName + "\\" + String.Format("branch_{0:D3}\\", branchid);

            m_prefixTableName = String.Format("branch_{0:D3}_", branchid);

            m_dbschema = new DBSchemaAutoImpl(cfg);
            // The schema is loaded with the branch prefix so that lookups match the prefixed table
            // names used in DumpTable's query.
            m_dbschema.LoadDBSchema(cfg.DataBaseName, m_prefixTableName);

            // init trigger manager
            this.syncTrigger = new GDBSyncTriggerMgr(cfg.DataBaseName);
        }

        #region ISyncDatabase 成员
        public override LinkedList<string> GetSyncFileList()
        {
            // Lists files from the same XML resource and export folder that Sync writes to.
            return GetSyncFileList(this.dbConfigFile, this.m_exportPath);
        }

        public override bool Sync()
        {
            try
            {
                ASTrace.TraceInformation("[SyncDataBaseInBCP]", m_exportPath);

                // CreateDirectory also creates any missing parent folders.
                if (!Directory.Exists(m_exportPath))
                {
                    Directory.CreateDirectory(m_exportPath);
                }

                System.IO.Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(dbConfigFile);
                XmlDocument Doc = new XmlDocument();
                Doc.Load(stream);
                // Only each Table element's Name attribute is used; FileName is skipped. An
                // element without Name passes an empty table name to DumpTable, whose error is
                // then logged.
                XmlNodeList elemList = Doc.GetElementsByTagName("Table");

                foreach (XmlNode node in elemList)
                {
                    XmlElement xe = node as XmlElement;
                    if (xe != null)
                    {
                        string strName = "";
                        foreach (XmlAttribute attr in xe.Attributes)
                        {
                            if (attr.Name == "FileName")
                            {
                                continue;
                            }
                            else if (attr.Name == "Name")
                            {
                                strName = attr.Value;
                            }
                        }

                        try
                        {
                            // Each table has its own try, so one failing table does not stop the
                            // rest. DumpTable either returns true or throws.
                            this.DumpTable(strName, this.m_cfg.ServerTimeOffset);
                        }
                        catch (Exception ex)
                        {
                            SyncDatabaseImplBase.logWriter.TraceInformation("SyncDataBaseInBCP -- DumpTable", new object[] { "Dump Table Err {0}, msg:{1}", strName, ex.Message });
                            continue;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure to load the XML is logged here, and the trigger steps below still run.
                SyncDatabaseImplBase.logWriter.TraceInformation("SyncDataBaseInBCP -- sync", new object[] { "sync Data Err Msg:{0}", ex.Message });
            }

            // The || short-circuits, so the steps run in order (delete trigger, create log table,
            // create journal table, create trigger), and the first failure skips the rest and
            // returns false. Failed table dumps do not change the result.
            if ( !syncTrigger.DeleteSyncTrigger(this.m_branchid) 
                || !syncTrigger.CreateCDBLogTable(this.m_branchid)
                || !syncTrigger.CreateJournalTable(this.m_branchid)
                || !syncTrigger.CreateSyncTrigger(this.m_branchid))
            {
                return false;
            }

            // Runs only after all four trigger steps succeed.
            RemoveChangeDatabaseKey();

            return true;
        }
        
        private bool DumpTable(String tableName, int serverTimeOffset)
        {
            // The impersonation lasts until the end of this using block, so it covers both the
            // file writes and the SQL query.
            using (DBServicePInvokeImpl.Impersonate())
            {
                string dataFileName = m_exportPath + tableName + ".dat";

                // Rows go to a .tmp file first, so a dump that throws partway never replaces the
                // existing .dat file.
                string outFile = dataFileName + ".tmp";


                // The format file is found by the bare table name, while the query below uses the
                // prefixed name.
                Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(SyncConfiguration.FormatFileNameSpace + "." + tableName + ".fmt");

                FormatFileInfo fmt = new FormatFileInfo(stream);

                // For example, prefix "branch_007_" and table "X" give "branch_007_X". A null or
                // empty prefix formats as nothing, leaving just "X".
                string queryoption = GetQueryString(fmt, String.Format("{0}{1}", this.m_prefixTableName, tableName), m_dbschema);

                ASTrace.TraceInformation("[SyncDataBaseInBCP]", queryoption);

                using (FileStream fs = new FileStream(outFile, FileMode.Create))
                {
                    // leaveOpen is true so that closing the compressor writes the gzip trailer
                    // without closing fs, which its using block disposes.
                    GZipStream dataCompressor = new GZipStream(fs, CompressionMode.Compress, true);

                    BinaryWriter dataFileStream = new BinaryWriter(dataCompressor);
                    // get data from local db

                    using (SqlConnection conn = GetConn())
                    {
                        SqlCommand cmd = new SqlCommand(queryoption, conn);

                        using (SqlDataReader data = cmd.ExecuteReader())
                        {
                            ISyncDataSerializer sds = new SerializeInBCPStyle(fmt);


                            RowSerializer rs = new RowSerializer(TimeZoneUtil.GetUTCOffset(), tableName);

                            bool first = true;

                            while (data.Read())
                            {
                                if (first)
                                {
                                    // The serializer is set up from the reader's schema on the
                                    // first row only. An empty table writes no rows but still
                                    // produces a valid empty gzip file.
                                    rs.Init(data);
                                    first = false;
                                }

                                object[] values = rs.SerializeBCP(data);


                                // Each row is converted to BCP-style values, serialized according
                                // to the format file and written into the compressed stream.
                                dataFileStream.Write(sds.SerializeToStream(values));
                            }

                            data.Close();
                            conn.Close();
                            dataFileStream.Flush();
                            dataCompressor.Flush();
                            // Closing the compressor writes the gzip trailer before fs is flushed;
                            // a file without it is incomplete.
                            dataCompressor.Close();
                            fs.Flush();
                        }

                    }
                }

                // A .dat file left from an earlier run is replaced, since File.Move throws if the
                // target already exists.
                if (File.Exists(dataFileName))
                {
                    File.Delete(dataFileName);
                }
                // fs has been disposed by this point, so the .tmp file is closed and can be
                // renamed.
                File.Move(outFile, dataFileName);

                return true;
            }

        }
        #endregion

    }
}
