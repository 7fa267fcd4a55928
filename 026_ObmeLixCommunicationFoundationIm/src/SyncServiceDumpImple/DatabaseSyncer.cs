/*
 * Describes table schemas and runs database synchronisation exports. TableSchema keeps a table's
 * ordinary and key columns by name. SyncDataBaseInCommon allows one sync at a time. Each sync
 * picks a SQL Express or full SQL synchronizer and export config by database type and exports the
 * data. It then rebuilds the sync trigger, log and journal tables and, only if all of those
 * succeed, removes the change-database key. DatabaseExecuter holds static helpers that run queries
 * under the service's impersonation and write the results gzip-compressed to a file or a byte
 * array. It also runs embedded SQL scripts batch by batch on a given connection and transaction.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.IO.Compression;
using System.Diagnostics;
using System.Reflection;
using System.Security.Permissions;
using ObmeLix.CommunicationFoundation.Impl.SyncServiceDumpImple.GDBSync;
using ObmeLix.CommunicationFoundation.PInvoke;
using ObmeLix.CommunicationFoundation.Trace;

namespace ObmeLix.CommunicationFoundation.Impl.SyncServiceDumpImple
{
    /// <summary>
    /// Ordinary columns and key columns live in two separate dictionaries. A column added only with
    /// AddKeyColumn is therefore unknown to IsContainsColumn and GetColumnType, and a key column
    /// must also be added with AddColumn for those to see it.
    /// </summary>
    public class TableSchema
    {
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// The type name is parsed case-insensitively, so "nvarchar" gives SqlDbType.NVarChar. An
        /// unknown type name makes Enum.Parse throw ArgumentException, and adding the same column
        /// name twice makes Dictionary.Add throw.
        /// </summary>
        public void AddColumn(string name, string type)
        {
            table.Add(name, new TableColumn() { Name = name, DataType = (SqlDbType)Enum.Parse(typeof(SqlDbType), type, true), IsKey = false});
        }

        /// <summary>
        /// Uses the same parsing and duplicate rules as AddColumn, but stores the column in the key
        /// dictionary with IsKey true and the given identity flag.
        /// </summary>
        public void AddKeyColumn(string name, string type, bool isIdentity)
        {
            keys.Add(name, new TableColumn() { Name = name, DataType = (SqlDbType)Enum.Parse(typeof(SqlDbType), type, true), IsKey = true, IsIdentity = isIdentity });
        }

        /// <summary>
        /// Removing a name that is not a key column does nothing.
        /// </summary>
        public void RemoveKeyColumn(string name)
        {
            keys.Remove(name);
        }

        /// <summary>
        /// Looks only at ordinary columns. An unknown name or a key-only column throws
        /// KeyNotFoundException.
        /// </summary>
        public SqlDbType GetColumnType(string name)
        {
            return table[name].DataType;
        }

        /// <summary>
        /// Copies the key columns into a new array in the key dictionary's enumeration order.
        /// Changing the array leaves the schema untouched, but the TableColumn objects in it are
        /// the ones the schema holds.
        /// </summary>
        public TableColumn[] GetKeyColumns()
        {
            TableColumn[] keyCols = new TableColumn[keys.Values.Count];
            int index = 0;
            foreach (TableColumn col in keys.Values)
            {
                keyCols[index] = col;
                index++;
            }

            return keyCols;
        }

        public bool IsKeyColumn(string name)
        {
            return keys.ContainsKey(name);
        }

        /// <summary>
        /// Returns false for any name that is not a key column, whatever its identity setting would
        /// be.
        /// </summary>
        public bool IsIdentityKeyColumn(string name)
        {
            if (keys.ContainsKey(name))
            {
                TableColumn col = keys[name];
                return col.IsIdentity;
            }

            return false;
        }

        private Dictionary<string, TableColumn> table = new Dictionary<string, TableColumn>();
        private Dictionary<string, TableColumn> keys = new Dictionary<string, TableColumn>();

        public bool IsContainsColumn(string name)
        {
            return table.ContainsKey(name);
        }
    }

    public class TableColumn
    {
        public string Name
        {
            get;
            set;
        }
        public SqlDbType DataType
        {
            get;
            set;
        }
        public bool IsKey
        {
            get;
            set;
        }
        public bool IsIdentity
        {
            get;
            set;
        }
    }

    abstract class SyncTask
    {
        protected abstract void run();

        public TaskDelegate TaskDlgt { get; private set; }

        public delegate void TaskDelegate();

        /// <summary>
        /// Busy and lockObject are static, so every SyncTask instance and subclass shares one flag
        /// and one lock.
        /// </summary>
        private static bool Busy = false;
        private static object lockObject = new object();

        /// <summary>
        /// Takes the shared lock and sets Busy if it was clear. The finally block releases the lock
        /// even if the body throws.
        /// </summary>
        public void Enqueue()
        {
            System.Threading.Monitor.Enter( lockObject );
            try
            {
                if (Busy == false)
                {
                    Busy = true;
                }
            }
            finally
            {
                System.Threading.Monitor.Exit( lockObject );
            }
        }
    }

    /// <summary>
    /// Synchronize hands the whole export to the inherited ExportData, passing the config file name
    /// given at construction along with the per-call data path and credentials.
    /// </summary>
    public class SynchronizerSQLE : TotalSynchronizer
    {
        protected string connectionString { get; set; }
        private string configPath { get; set; }
        public SynchronizerSQLE( string connectionString, TraceSource logWriter, string strConfigFile, int ServerTimeOffset)
            : base( logWriter, connectionString, strConfigFile, ServerTimeOffset)
        {
            configPath = strConfigFile;
            this.connectionString = connectionString;
        }


        public override void Synchronize( string dataPath, bool dbWinAuth, string sqlInstance, string userName, string pwd )
        {
            ExportData( configPath, dataPath, dbWinAuth, sqlInstance, userName, pwd );
        }
    }

    class SyncDataBaseInCommon : SyncDatabaseImplBase
    {
        /// <summary>
        /// Starts unsignalled and is signalled only while a Sync call is running.
        /// </summary>
        private System.Threading.ManualResetEvent mEvent = new System.Threading.ManualResetEvent(false);

        /// <summary>
        /// Static, so all instances share one writer, and each SyncOnce replaces it with a new
        /// TraceSource.
        /// </summary>
        private static TraceSource logWriter;
        private TotalSynchronizer ts;
        private ISyncTriggerMgr syncTrigger;
        private string configFile;

        /// <summary>
        /// The dump folder is InstallPath\InitDBDumpFiles. SQL Express uses Tables_ExportSQLE.xml
        /// and every other type uses Tables_ExportSql.xml. SyncOnce makes the same type check to
        /// pick the synchronizer class, so the two choices stay paired.
        /// </summary>
        public SyncDataBaseInCommon( SyncConfiguration cfg)
            : base( cfg)
        {
            m_exportPath = m_cfg.InstallPath + @"\InitDBDumpFiles";
            syncTrigger = new SyncTriggerMgrWithSqlScript( m_cfg.DataBaseName );
            if (m_cfg.DBType == PInvoke.ASDB.DatabaseType.ASDB_SQL_EXPRESS)
            {
                configFile = "Tables_ExportSQLE.xml";
            }
            else
            {
                configFile = "Tables_ExportSql.xml";
            }
        }

        /// <summary>
        /// The export list is read from the embedded resource named by the default resource
        /// namespace, a dot and the chosen config file name, and paths are resolved against the
        /// dump folder.
        /// </summary>
        public override LinkedList<string> GetSyncFileList()
        {
            return GetSyncFileList(SyncConfiguration.DefaultResNameSpace + "." + configFile, m_exportPath);
        }

        /// <summary>
        /// Returns false when a sync is already in progress. Otherwise it returns the result of
        /// SyncOnce.
        /// </summary>
        public override bool Sync()
        {
            // The event is set while a Sync call runs, so a call made meanwhile waiting
            // 10 ms sees it signalled and returns false at once.
            if(mEvent.WaitOne(10, false))
            {
                return false;
            }

            mEvent.Set();
            try
            {
                return SyncOnce();
            }
            finally
            {
                // Cleared on every way out, a failure included, so the next call can run.
                mEvent.Reset();
            }
        }

        /// <summary>
        /// Runs one full sync: builds a fresh synchronizer, exports the data, then rebuilds the
        /// trigger, log and journal objects. It returns true only when every step succeeds.
        /// </summary>
        private bool SyncOnce()
        {
            ASTrace.TraceInformation( "SyncDataBase", "Sync Start");
            string connectionString = m_cfg.ConnectioinString;
            logWriter = new TraceSource(m_cfg.InstallPath + @"\InitDBDumpFiles\log.log");

            if (m_cfg.DBType == PInvoke.ASDB.DatabaseType.ASDB_SQL_EXPRESS)
            {
                ASTrace.TraceInformation("SyncDataBase", "new SynchronizerSQLE");
                ts = new SynchronizerSQLE(connectionString, logWriter, configFile, m_cfg.ServerTimeOffset);
                ASTrace.TraceInformation("SyncDataBase", "End SynchronizerSQLE");
            }
            else
            {
                ASTrace.TraceInformation("SyncDataBase", "new SynchronizerSQL");
                ts = new SynchronizerSQL(connectionString, logWriter, configFile, m_cfg.ServerTimeOffset);
                ASTrace.TraceInformation("SyncDataBase", "End SynchronizerSQL");
            }

            try
            {
                // With Windows authentication the user name and password are passed as empty
                // strings instead of the configured ones.
                ts.Synchronize(m_exportPath, m_cfg.IsWinAuth, m_cfg.DBInstance, m_cfg.IsWinAuth ? "" : m_cfg.DBUsername,
                                m_cfg.IsWinAuth ? "" : m_cfg.DBPassword);
            }
            catch (Exception e)
            {
                try
                {
                    // A failed export removes the partial dump folder; failure to delete is
                    // ignored. The sync then ends here, so the triggers are left as they are
                    // and the change key stays until an export succeeds.
                    Directory.Delete(m_exportPath, true);
                }
                catch
                {
                }
                string str = e.Message;
                ASTrace.TraceInformation("SyncDataBase", String.Format("Synchronize Err: {0}", str));
                return false;
            }

            // The four trigger steps run in order and stop at the first one that returns false.
            // For example, if CreateJournalTable fails, CreateSyncTrigger is never called, the
            // change key is kept and Sync returns false.
            if( syncTrigger.DeleteSyncTrigger( 0 ) && syncTrigger.CreateCDBLogTable( 0 ) && syncTrigger.CreateJournalTable( 0 ) && syncTrigger.CreateSyncTrigger( 0 ) )
            {
                RemoveChangeDatabaseKey();
                return true;
            }
            else
            {
                return false;
            }
            
        }


    }


    public static class DatabaseExecuter
    {
        /// <summary>
        /// CommandTimeout is in seconds, so every command built here may run for up to 600 seconds,
        /// which is ten minutes.
        /// </summary>
        static private int _timeout;

        static DatabaseExecuter()
        {
            _timeout = 600;
        }

        /// <summary>
        /// Writes a gzip file of Base64 text lines. The first line holds the serialized column
        /// names and the second the type definitions, followed by one line per row. The header is
        /// written only when the query returns at least one row, so an empty result gives a
        /// compressed file with no lines.
        /// </summary>
        public static void ExportDataWithSerialize(string connectionString,
                                                    string sql,
                                                    string file, string tablename,int ServerTimeOffset)
        {
            ASTrace.TraceInformation("BCPEx", sql);

            //The calling thread will have user token for certain user while
            // service may be launched under local system, so we need to impersonate
            using (var dbServiceImpersonator = DBServicePInvokeImpl.Impersonate())
            {
                Stopwatch _s = new Stopwatch();

                // Data goes to a .tmp file first so the final name appears only after the stream
                // is complete; a file left from an earlier run is replaced, since File.Move throws
                // if the target already exists.
                string tmpFile = file + ".tmp";
                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    using (FileStream sourceFile = new FileStream(tmpFile, FileMode.Create))
                    {
                        // leaveOpen is true, so closing the gzip stream writes its trailer without
                        // closing sourceFile, which the enclosing using disposes afterwards.
                        GZipStream sourceZip = new GZipStream(sourceFile,
                                System.IO.Compression.CompressionMode.Compress,true);
                        StreamWriter sw = new StreamWriter(sourceZip);

                        connection.Open();
                        SqlCommand comm = new SqlCommand(sql, connection);
                        comm.CommandTimeout = _timeout;
                        _s.Start();
                        using (SqlDataReader reader = comm.ExecuteReader())
                        {
                            _s.Stop();
                            // Dividing by 1000 in integers truncates the duration, so 2500 ms is
                            // logged as 2 seconds.
                            ASTrace.TraceInformation("BCPEx", "ExecuteReader() last for {1} seconds - '{0}'", sql, _s.ElapsedMilliseconds/1000);

                            _s.Reset();
                            _s.Start();
                            bool fgFirst=true ;
                            ISyncDataSerializer ser = new SerializeInCommonStyle();
                            RowSerializer fastSer = new RowSerializer( TimeZoneUtil.GetUTCOffset(), tablename );

                            while (reader.Read())
                            {
                                object[] bufValues = null;

                                object[] types = new object[reader.FieldCount];
                                object[] cols = new object[reader.FieldCount];
                                // Column names, type definitions and RowSerializer.Init are
                                // handled only on the first row, because they are the same for
                                // every row of one result.
                                if (fgFirst)
                                {
                                    for (int i = 0; i < reader.FieldCount; i++)
                                    {
                                        cols[i] = reader.GetName(i);
                                        types[i] = ser.GetTypeDefine(reader.GetFieldType(i));
                                    }
                                    sw.WriteLine(Convert.ToBase64String(ser.SerializeToStream(cols)));
                                    sw.WriteLine(Convert.ToBase64String(ser.SerializeToStream(types)));
                                    fastSer.Init( reader );

                                    fgFirst = false;
                                }
                                // Each row is first turned into a value array by RowSerializer,
                                // using the local UTC offset and the table name. That array then
                                // goes through the common serializer, so every data line has the
                                // same encoding as the header lines.
                                bufValues = fastSer.Serialize(reader);
                                sw.WriteLine(Convert.ToBase64String(ser.SerializeToStream(bufValues)));

                            }

                            _s.Stop();

                            ASTrace.TraceInformation("BCPEx", "SerializeToStreamWriter last for {1} seconds - '{0}'", sql, _s.ElapsedMilliseconds/1000);

                            // Order matters here. The writer is flushed into the gzip stream, and
                            // the gzip stream is closed so its trailer reaches the file before the
                            // temp file is renamed.
                            sw.Flush();

                            sourceZip.Flush();
                            sourceZip.Close();
                            sourceFile.Flush();
                        }
                    }
                }

                if (File.Exists(file))
                {
                    File.Delete(file);
                }
                File.Move(tmpFile, file);
            }
        }

        /// <summary>
        /// Loads the whole result into memory. It expects the columns Contents, TransactionID,
        /// Operation and TableName, writes each row as one ChangedRecord XML line adjusted by
        /// ServerTimeOffset, and returns the gzip-compressed bytes.
        /// </summary>
        public static byte[] ExportDataBufferWithSerialize( string connectionString, string sql,int ServerTimeOffset )
        {
            byte[] buff;
            using( var dbImpersonation = DBServicePInvokeImpl.Impersonate() )
            {
                Stopwatch sw = new Stopwatch();
                using( SqlConnection connection = new SqlConnection( connectionString ) )
                {
                    using( MemoryStream ms = new MemoryStream() )
                    {
                        GZipStream sourceZip = new GZipStream( ms, System.IO.Compression.CompressionMode.Compress, true );
                        StreamWriter zipWriter = new StreamWriter( sourceZip );
                        connection.Open();
                        SqlCommand comm = new SqlCommand( sql, connection );
                        comm.CommandTimeout = _timeout;
                        ASTrace.TraceInformation( "BCPEx", "ExecuteReader() last for {1} seconds - '{0}'", sql, sw.ElapsedMilliseconds / 1000 );
                        sw.Reset();
                        sw.Start();

                        var Serializer = new SyncDataXmlSerializer();

                        var _dt = new DataTable( "EventLog" );
                        _dt.Load( comm.ExecuteReader() );

                        foreach( DataRow row in _dt.Rows )
                        {
                            ChangedRecord r = new ChangedRecord();
                            r.Contents = row["Contents"].ToString();
                            // long.Parse throws on an empty or non-numeric TransactionID,
                            // including a NULL value, which ToString turns into an empty string.
                            r.ID = long.Parse( row["TransactionID"].ToString() );
                            // The Operation text must match a ChangeActionType member name
                            // exactly, because the parse is case-sensitive, and an unknown name
                            // throws ArgumentException.
                            r.Type = (ChangeActionType)Enum.Parse( typeof( ChangeActionType ), row["Operation"].ToString() );
                            r.TableName = row["TableName"].ToString();
                            zipWriter.WriteLine( Serializer.SerializerChangeRecordToXML( r, ServerTimeOffset ) );
                        }

                        sw.Stop();

                        ASTrace.TraceInformation( "BCPEx", "SerializeToStreamWriter last for {1} seconds - '{0}'", sql, sw.ElapsedMilliseconds / 1000 );

                        zipWriter.Flush();
                        sourceZip.Flush();
                        // The gzip stream has to be closed before ToArray, or its final block and
                        // trailer would be missing. leaveOpen keeps the MemoryStream readable
                        // after that.
                        sourceZip.Close();
                        ms.Flush();
                        connection.Close();
                        // ToArray returns only the written data.
                        buff = ms.ToArray();
                        ms.Close();
                        return buff;
                    }
                }
            }
        }



        /// <summary>
        /// Reads a SQL script embedded in this assembly and runs it batch by batch on the given
        /// connection and transaction. A batch ends at any line that is only "GO", ignoring case
        /// and surrounding spaces.
        /// </summary>
        public static void ExecuteSQLFile(string sqlFileName, string parameterString, SqlConnection connection,
                                            SqlTransaction transaction)
        {
            SqlCommand comm = connection.CreateCommand();
            comm.Transaction = transaction;

            Stream strSQLScript = Assembly.GetExecutingAssembly().GetManifestResourceStream(SyncConfiguration.SqlScriptNameSpace + "." + sqlFileName);
            StreamReader strReader = new StreamReader(strSQLScript);
            StringBuilder sqlBuilder = new StringBuilder();
            string sqlText = "";

            while ((sqlText = strReader.ReadLine()) != null)
            {
                if (sqlText.Trim().ToUpper() != "GO")
                    sqlBuilder.AppendLine(sqlText);
                else
                {
                    // Consecutive GO lines leave the builder empty, and such empty batches are
                    // skipped.
                    if (sqlBuilder.Length > 0)
                    {
                        if (parameterString == null)
                        {
                            comm.CommandText = sqlBuilder.ToString();
                        }
                        else
                        {
                            // With a parameter, the batch goes through string.Format, so {0} in
                            // the script is replaced by parameterString. Any literal brace in such
                            // a script must be doubled, or Format throws FormatException.
                            comm.CommandText = string.Format(sqlBuilder.ToString(), parameterString);
                        }
                        comm.ExecuteNonQuery();

                        sqlBuilder.Remove(0, sqlBuilder.Length);
                    }
                }
            }

            // Runs the text after the last GO, or the whole script when it has no GO line.
            if (sqlBuilder.Length > 0)
            {
                if (parameterString == null)
                {
                    comm.CommandText = sqlBuilder.ToString();
                }
                else
                {
                    comm.CommandText = string.Format(sqlBuilder.ToString(), parameterString);
                }
                comm.ExecuteNonQuery();
            }
        }
    }
}
