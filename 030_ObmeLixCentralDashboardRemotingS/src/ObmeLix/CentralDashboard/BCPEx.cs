//////////////////////////////////////////////////////////////////
// A bulk copy helper that works inside the SyncService         //
// environment: exports query results to a compressed file and  //
// imports such files into a table with SqlBulkCopy.            //
//////////////////////////////////////////////////////////////////
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using ObmeLix.CommunicationFoundation.Trace;

namespace ObmeLix.CentralDashboard
{
    /// <summary>
    /// Static helper that moves query results between SQL Server and a file. ExportData writes one
    /// Base64 line per row, with a header line first, through a Deflate stream. The import methods
    /// read such a file back and push it to a table with SqlBulkCopy, in batches inside one
    /// transaction. DateTime values travel as UTC and are turned back into local time on import.
    /// </summary>
    public static class BCPEx
    {
        /// <summary>
        /// Timeout in seconds, shared by the export command and every bulk copy; the static
        /// constructor sets it once.
        /// </summary>
        static private int _timeout;
        /// <summary>
        /// Takes the DB timeout from the config file when that file exists, and falls back to 300
        /// seconds otherwise. As a static constructor this runs once, on first use of the class, so
        /// the config file is read only then.
        /// </summary>
        static BCPEx()
        {
            if (File.Exists(ObmeLix.CentralDashboard.RemotingService.ServerConfig.fileFullPath))
            {
                _timeout = ObmeLix.CentralDashboard.RemotingService.ServerConfig.Load().DB.Timeout;
            }
            else
            {
                _timeout = 300;
            }
        }

        /// <summary>
        /// Runs sql and writes its result to file, replacing any existing file. The first line
        /// holds the column names and each later line one row, each as Base64 of a serialized
        /// object array. The file carries no row count, so the readers stop at end of stream.
        /// </summary>
        static public void ExportData(string connectionString, string sql, string file)
        {
            // The connection and the file are opened inside the scope returned by Impersonate and
            // are disposed before that scope ends.
            using (RemotingService.SyncSecurity.Impersonate())
                {
                using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(connectionString))
                {
                    using (FileStream destFile = new FileStream(file, FileMode.Create))
                    {
                        // leaveOpen is true, so closing the Deflate stream does not close
                        // destFile; the using block closes it afterwards.
                        System.IO.Compression.DeflateStream deflate = new System.IO.Compression.DeflateStream(destFile, System.IO.Compression.CompressionMode.Compress, true);
                        System.IO.StreamWriter sw = new System.IO.StreamWriter(deflate);

                        conn.Open();
                        System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(sql, conn);
                        cmd.CommandTimeout = _timeout;
                        System.Diagnostics.Stopwatch timer = new System.Diagnostics.Stopwatch();
                        timer.Start();
                        var reader = cmd.ExecuteReader();
                        timer.Stop();
                        // Elapsed milliseconds are divided by 1000 as integers, so 2500 ms is
                        // logged as 2 seconds; sql fills {0} and the seconds fill {1}.
                        ASTrace.TraceInformation("BCPEx", "ExecuteReader() last for {1} seconds - '{0}'", sql, timer.ElapsedMilliseconds / 1000);
                        timer.Reset();
                        timer.Start();
                        // Tells SerializeToStreamWriter to emit the header line before the first
                        // row. A query with no rows writes no header at all, so the importers find
                        // no lines and insert nothing.
                        bool firstRow = true;
                        while (reader.Read())
                        {
                            SerializeToStreamWriter(reader, sw, firstRow);
                            if (firstRow)
                            {
                                firstRow = false;
                            }
                        }
                        timer.Stop();
                        ASTrace.TraceInformation("BCPEx", "SerializeToStreamWriter last for {1} seconds - '{0}'", sql, timer.ElapsedMilliseconds / 1000);
                      
                        // Order matters: the writer pushes its buffered text into Deflate, and
                        // closing Deflate writes the last compressed block into destFile. Without
                        // closing Deflate, that final block would never reach the file.
                        sw.Flush();
                        deflate.Flush();
                        deflate.Close();
                        destFile.Flush();
                    }
                }
            }
        }

        /// <summary>
        /// Reads a file made by ExportData into tablename. The header line becomes the DataTable's
        /// columns, each typed object, and rows are sent in batches of 10000 through one
        /// transaction. Either the whole file lands or, on any exception, the transaction is rolled
        /// back and the exception rethrown.
        /// </summary>
        static public void ImportData(string connectionString, string tablename, string file)
        {

            using (RemotingService.SyncSecurity.Impersonate())
                {
                System.Diagnostics.Stopwatch timer = new System.Diagnostics.Stopwatch();
                timer.Start();

                using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(connectionString))
                {
                    conn.Open();
                    // One transaction spans every batch, so batches already sent are undone if a
                    // later line fails.
                    var transaction = conn.BeginTransaction();

                    try
                    {
                        using (FileStream destFile = new FileStream(file, FileMode.Open))
                        {
                            System.IO.Compression.DeflateStream deflate = new System.IO.Compression.DeflateStream(destFile, System.IO.Compression.CompressionMode.Decompress, true);
                            System.IO.StreamReader sr = new System.IO.StreamReader(deflate);

                            // Counts data rows only, not the header, to trigger a batch every
                            // 10000 rows.
                            int i = 0;

                            var b64 = sr.ReadLine();
                            System.Data.DataTable dt = null;

                            while (b64 != null)
                            {
                                // A blank line yields null here, and the Length access that
                                // follows then throws, rolling the import back.
                                var itemarray = DeserializeToDictionary(b64);
                                // dt is null only while the first line is handled; that line is
                                // taken as the header and not added as data.
                                if (dt == null)
                                {
                                    dt = new System.Data.DataTable();
                                    for (int j = 0; j < itemarray.Length; j++)
                                    {
                                        // These names must match destination columns, because
                                        // BulkInsertData maps columns by name.
                                        dt.Columns.Add(itemarray[j].ToString(), typeof(object));
                                    }
                                    b64 = sr.ReadLine();
                                    continue;
                                }

                                var dr = dt.NewRow();
                                for (int j = 0; j < itemarray.Length; j++)
                                {
                                    if (itemarray[j] is DateTime)
                                    {
                                        // Reverses the UTC conversion done on export, giving the
                                        // importing machine's local time.
                                        dr[j] = TimeZone.CurrentTimeZone.ToLocalTime((DateTime)itemarray[j]);
                                    }
                                    else
                                    {
                                        dr[j] = itemarray[j];
                                    }
                                }
                                dt.Rows.Add(dr);

                                i++;

                                // Example: 25000 rows are sent as 10000 at row 10000, 10000 at row
                                // 20000 and the last 5000 after the loop. Clearing only the rows
                                // keeps the columns for the next batch and bounds memory.
                                if (i % 10000 == 0)
                                {
                                    BulkInsertData(tablename, conn, transaction, dt);
                                    dt.Rows.Clear();
                                }

                                b64 = sr.ReadLine();
                            }

                            // dt stays null for an empty file, so nothing is sent and an empty
                            // transaction is committed.
                            if (dt != null && dt.Rows.Count > 0)
                            {
                                BulkInsertData(tablename, conn, transaction, dt);
                            }
                        }

                        // Reached only after every batch succeeded.
                        transaction.Commit();
                    }
                    catch
                    {
                        transaction.Rollback();
                        throw;
                    }
                }

                // The time covers opening, all batches and the commit; an exception skips this
                // log.
                timer.Stop();
                ASTrace.TraceInformation("BCPEx", "ImportData last for {1} seconds - '{0}'", tablename, timer.ElapsedMilliseconds / 1000);
            }
        }

        // Because the totalLicense and usageCount is a vairable columns in the graph query
        // We'll handle this difference.
        static public void ImportDataForLicenseTable(string connectionString, string tablename, string file)
        {
            // Same flow as ImportData, but the header's LicensedCount and usageCount columns
            // (matched ignoring case) are renamed totalLicenses and usedLicenses. Two computed int
            // columns, unusedLicenses and minLicensesNeed, are appended to every row.
            using (RemotingService.SyncSecurity.Impersonate())
                {
                System.Diagnostics.Stopwatch timer = new System.Diagnostics.Stopwatch();
                timer.Start();

                using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(connectionString))
                {
                    conn.Open();
                    var transaction = conn.BeginTransaction();

                    try
                    {
                        using (FileStream destFile = new FileStream(file, FileMode.Open))
                        {
                            System.IO.Compression.DeflateStream deflate = new System.IO.Compression.DeflateStream(destFile, System.IO.Compression.CompressionMode.Decompress, true);
                            System.IO.StreamReader sr = new System.IO.StreamReader(deflate);

                            int i = 0;

                            var b64 = sr.ReadLine();
                            System.Data.DataTable dt = null;
                            // Positions of the two count columns in the header; each stays 0 if
                            // its name is not found.
                            int totalIndex = 0;
                            int usageIndex = 0;

                            while (b64 != null)
                            {
                                var itemarray = DeserializeToDictionary(b64);
                                if (dt == null)
                                {
                                    dt = new System.Data.DataTable();
                                    // Handle column header.
                                    for (int j = 0; j < itemarray.Length; j++)
                                    {
                                        if (string.Compare(itemarray[j].ToString(), "LicensedCount", true) == 0)
                                        {
                                            totalIndex = j;
                                            dt.Columns.Add("totalLicenses", typeof(object));
                                        }
                                        else if (string.Compare (itemarray[j].ToString(), "usageCount", true) == 0)
                                        {
                                            usageIndex = j;
                                            dt.Columns.Add("usedLicenses", typeof(object));
                                        }
                                        else
                                        {
                                            dt.Columns.Add(itemarray[j].ToString(), typeof(object));
                                        }
                                    }
                                    // Add two special columns.
                                    dt.Columns.Add("unusedLicenses", typeof(int));
                                    // The two added columns sit after all file columns, at indexes
                                    // itemarray.Length and itemarray.Length + 1, so each data line
                                    // must have as many fields as the header.
                                    dt.Columns.Add("minLicensesNeed", typeof(int));
                                    b64 = sr.ReadLine();
                                    continue;
                                }

                                var dr = dt.NewRow();
                                // Example: totalLicenses 10 and usedLicenses 4 give unusedLicenses
                                // 6; 3 and 5 give 0, since a negative difference is clamped to
                                // zero. minLicensesNeed is set to -1 on every row.
                                int totalLic = 0;
                                int usage = 0;
                                for (int j = 0; j < itemarray.Length; j++)
                                {
                                    if (itemarray[j] is DateTime)
                                    {
                                        dr[j] = TimeZone.CurrentTimeZone.ToLocalTime((DateTime)itemarray[j]);
                                    }
                                    else
                                    {
                                        if (totalIndex == j)
                                        {
                                            // The value must be a boxed int; any other type,
                                            // including DBNull, throws InvalidCastException and
                                            // the whole import rolls back.
                                            totalLic = (Int32)(itemarray[j]);
                                        }
                                        else if (usageIndex == j)
                                        {
                                            usage = (Int32)(itemarray[j]);
                                        }
                                        dr[j] = itemarray[j];
                                    }
                                }

                                // We'll calculate two special value here. We need to consider the summary case. 
                                dr[itemarray.Length] = totalLic - usage > 0 ? totalLic - usage : 0;  // Calcualte the unused licenses.

                                // The min licenses needed is always set to -1 here.
                                dr[itemarray.Length + 1] = -1;

                                dt.Rows.Add(dr);

                                i++;

                                if (i % 10000 == 0)
                                {
                                    BulkInsertData(tablename, conn, transaction, dt);
                                    dt.Rows.Clear();
                                }

                                b64 = sr.ReadLine();
                            }

                            if (dt != null && dt.Rows.Count > 0)
                            {
                                BulkInsertData(tablename, conn, transaction, dt);
                            }
                        }

                        transaction.Commit();
                    }
                    catch
                    {
                        transaction.Rollback();
                        throw;
                    }
                }

                timer.Stop();
                ASTrace.TraceInformation("BCPEx", "ImportData last for {1} seconds - '{0}'", tablename, timer.ElapsedMilliseconds / 1000);
            }
        }

        /// <summary>
        /// Sends dt's current rows to tablename inside tran. Each column maps by name to a
        /// destination column of the same name, so column order in the file does not matter.
        /// KeepIdentity keeps identity values from the file, and KeepNulls keeps nulls instead of
        /// applying column defaults.
        /// </summary>
        static private void BulkInsertData(string tablename, System.Data.SqlClient.SqlConnection conn, System.Data.SqlClient.SqlTransaction tran, System.Data.DataTable dt)
        {
            using (var bcp = new System.Data.SqlClient.SqlBulkCopy(conn, System.Data.SqlClient.SqlBulkCopyOptions.KeepIdentity | System.Data.SqlClient.SqlBulkCopyOptions.KeepNulls, tran))
            {
                foreach (System.Data.DataColumn column in dt.Columns)
                {
                    bcp.ColumnMappings.Add(column.ColumnName, column.ColumnName);
                }
                bcp.DestinationTableName = tablename;
                bcp.BulkCopyTimeout = _timeout;
                bcp.WriteToServer(dt);
            }
        }

        /// <summary>
        /// Writes one row; on the first call it writes a line of column names before it. The same
        /// array is reused, which works because the header is serialized before its slots are
        /// overwritten.
        /// </summary>
        static private void SerializeToStreamWriter(System.Data.SqlClient.SqlDataReader reader, StreamWriter sw, bool firstRow)
        {
            object[] itemarray = new object[reader.FieldCount];
            if (firstRow)
            {
                // Get header.
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    itemarray[i] = reader.GetName(i);
                }
                SerializeInternal(sw, itemarray);
            }

            for (int i = 0; i < reader.FieldCount; i++)
            {
                if (reader[i] is DateTime)
                {
                    // Local DateTime values are converted to UTC, so the file carries an instant
                    // independent of the exporting machine's zone.
                    itemarray[i] = TimeZone.CurrentTimeZone.ToUniversalTime((DateTime)reader[i]);
                }
                else
                {
                    // Database nulls arrive as DBNull.Value and are written that way.
                    itemarray[i] = reader[i];
                }
            }

            SerializeInternal(sw, itemarray);
        }

        /// <summary>
        /// Serializes the array with BinaryFormatter and writes it as one Base64 line. Base64
        /// contains no line breaks, so ReadLine on import returns exactly one record per line.
        /// </summary>
        static private void SerializeInternal(StreamWriter sw, object[] row)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                BinaryFormatter bf = new BinaryFormatter();
                bf.Serialize(ms, row);
                ms.Seek(0, SeekOrigin.Begin);
                byte[] data = new byte[ms.Length];
                ms.Read(data, 0, data.Length);
                sw.WriteLine(Convert.ToBase64String(data));
            }
        }

        /// <summary>
        /// Turns one Base64 line back into the object array written by SerializeInternal, and
        /// returns null for a null or empty line. Invalid Base64 throws FormatException.
        /// </summary>
        static private object[] DeserializeToDictionary(string b64)
        {
            if (string.IsNullOrEmpty(b64))
            {
                return null;
            }

            using (MemoryStream ms = new MemoryStream())
            {
                var data = Convert.FromBase64String(b64);
                ms.Write(data, 0, data.Length);
                ms.Seek(0, SeekOrigin.Begin);
                BinaryFormatter bf = new BinaryFormatter();
                // The binder is set before Deserialize, so every type named in the stream is
                // checked as it is read.
                bf.Binder = new RowSerializationBinder();
                return (object[]) bf.Deserialize(ms);
            }
        }

        // Only lets the plain column value types of a row be read back.
        private sealed class RowSerializationBinder : SerializationBinder
        {
            /// <summary>
            /// Types a row may contain: the outer object[] and the scalar values a data reader
            /// returns, plus byte[] for binary columns.
            /// </summary>
            private static readonly Type[] allowedTypes = new Type[]
            {
                typeof(object[]), typeof(string), typeof(bool), typeof(byte), typeof(sbyte), typeof(char),
                typeof(short), typeof(ushort), typeof(int), typeof(uint), typeof(long), typeof(ulong),
                typeof(float), typeof(double), typeof(decimal), typeof(DateTime), typeof(DateTimeOffset),
                typeof(TimeSpan), typeof(Guid), typeof(DBNull), typeof(byte[])
            };

            /// <summary>
            /// Resolves the requested type by name. A name that does not load gives null and is
            /// rejected like any unlisted type. System.UnitySerializationHolder is admitted by name
            /// because DBNull.Value is serialized through it.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                if (type != null
                    && (Array.IndexOf(allowedTypes, type) >= 0 || type.FullName == "System.UnitySerializationHolder"))
                {
                    return type;
                }
                // Thrown during Deserialize, so an import containing such a line rolls back.
                throw new SerializationException("Unexpected type in data file: " + typeName);
            }
        }
    }
}
