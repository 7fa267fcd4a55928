/*
 * Reads node and disk statistics from the database over ODBC, using a connection string that the
 * constructor builds from an embedded Configuration.xml and account data from ASDB. Each query
 * method opens its connection inside an impersonation scope from Impersonate(). It builds SQL
 * around a grouped ashost subquery that filters on host visibility, a LIKE name pattern, and
 * optionally tier and agent version. It then maps the reader rows into transfer objects through
 * the null-tolerant Get* helpers. The isAgentFilterEnabled flag, set through
 * EnableAgentFilter/DisableAgentFilter, is shared state that changes the SQL that DiskR_QueryDisks
 * and GetAllNodes build.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ServiceModel;
using System.Data;
using System.Data.Odbc;
using System.Data.Common;
using System.Reflection;
using System.Security.Principal;
using System.Text;
using System.Xml;
using System.Security.AccessControl;
using ObmeLix.CommunicationFoundation.Contract;
using ObmeLix.CommunicationFoundation.Trace;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.CommunicationFoundation.PInvoke.ACore;
using ObmeLix.CommunicationFoundation.PInvoke.ASDB;

namespace ObmeLix.CommunicationFoundation.Impl
{
    /// <summary>
    /// Implement class of IDBService, the class obtains various statistics data from database by ODBC.
    /// </summary>
    public partial class DBServicePInvokeImpl : IDBService
    {
        #region Disk Report
        /// <summary>
        /// Returns one DiskR_DiskReportData per node and disk, with the volumes mapped to that disk
        /// merged into Volumes and VolumeNames. The parameters argument is not read here. Only
        /// filter.Group, filter.Tier and whatever AddNodeFilterParameters takes from filter shape
        /// the query.
        /// </summary>
        public DiskR_DiskReportData[] DiskR_QueryDisks(NodeFilter filter, BranchParameter[] parameters)
        {
            ASTrace.Trace(ASEvents.V000004, MethodInfo.GetCurrentMethod());
            string innerStr = null;
            if(!isAgentFilterEnabled)
            {
                // The subquery groups ashost by rhostname and keeps a name only when at least one
                // of its rows has IsVisible 1 or 3. For example, rows with IsVisible 2 and 3 give
                // a sum of 1, so the host qualifies. The {0} slot appends the ESCAPE clause to the
                // LIKE, so an escaped underscore from GetNodesPattern matches literally.
                innerStr = string.Format(@"inner join ashost on ashost.rhostid = n.RhostID
                                        inner join
                                        (select rhostname,  
	                                        {1} tier
                                        from ashost
                                        {2}
                                        group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h
                                        on h.rhostname = ashost.rhostname and h.rhostname like ? {0}",
                                        GetNodesPatternEscape(), tierStr, GroupFilterString(filter.Group));
            }
            else
            {
                // With the agent filter on, the subquery also yields a version column, and hosts
                // below the fixed minimum version are dropped from the join.
                innerStr = string.Format(@"inner join ashost on ashost.rhostid = n.RhostID
                                        inner join
                                        (select rhostname,  
	                                        {1} tier,
	                                        {2} version 
                                        from ashost 
                                        {3}
                                        group by rhostname having sum(case ashost.IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h
                                        on h.rhostname = ashost.rhostname and h.rhostname like ? {0} and h.version >= 12.00005",
                                        GetNodesPatternEscape(), tierStr, versionStr, GroupFilterString(filter.Group));
            }
            // ODBC placeholders are positional. This second ? follows the LIKE ?, so the
            // parameters must be added with the name pattern first and the tier second, and the
            // tier only when filter.Tier is zero or more.
            if (filter.Tier >= 0)
            {
                innerStr = string.Format("{0} and h.tier = ? ", innerStr);
            }

            try
            {
                // Impersonate() may return null. A using block accepts null and skips disposal, so
                // in that case the query runs under the process identity.
                using (WindowsImpersonationContext ctx = Impersonate())
                using (OdbcConnection conn = new OdbcConnection(connectionString))
                {
                    OdbcCommand cmd = new OdbcCommand();
                    cmd.Connection = conn;
                    cmd.CommandTimeout = commandTimeOut;
                    // Dividing Size and DiskUsedSpace by 1024 * 1024 scales them down by
                    // 1,048,576. For example, 2,147,483,648 becomes 2048. The left joins keep
                    // disks that have no volume and yield a null v.Name for them. The outer
                    // condition still drops single ashost rows with IsVisible 2, even when their
                    // host name qualified in the subquery.
                    cmd.CommandText = string.Format(@"select distinct h.rhostname as NodeName, o.Caption OSName, o.CSDVersion ServicePack, d.[Index] DiskName,
                                                                d.Manufacturer, d.MediaType, d.Disktype, (d.Size / (1024 * 1024)) Size, 
                                                                (d.DiskUsedSpace / (1024 * 1024)) UsedSpace, d.DiskThroughput, d.LastUpdate, d.Model, v.Name
                                                            from tbl_wcf_node2host n 
                                                            inner join tbl_wcf_osInfo o on n.nodeID = o.nodeID
                                                            inner join tbl_wcf_diskInfo d on n.NodeID = d.NodeID
                                                            {0}
                                                            left join tbl_wcf_map_disk2volume d2v on d2v.DiskID = d.ID
                                                            left join tbl_wcf_volumeinfo v on d2v.volumeID = v.ID
                                                            where ashost.IsVisible <> 2",
                                                            innerStr);
                    // Adds the OdbcParameters for the ? marks in innerStr. Their order must match
                    // the order of the placeholders in the final CommandText.
                    AddNodeFilterParameters(cmd, filter);
                    TraceOdbcCommand(cmd);

                    conn.Open();
                    OdbcDataReader dataReader = cmd.ExecuteReader();
                    List<DiskR_DiskReportData> list = new List<DiskR_DiskReportData>();
                    

                    DiskR_DiskReportData tmpObject = null;
                    List<string> volumeName = new List<string>();
                    // Rows are folded into entries by comparing each row with the entry built
                    // last. Only consecutive rows with the same NodeName and DiskName are merged,
                    // and each volume name is collected into volumeName until the pair changes.
                    while (dataReader.Read())
                    {
                        // The first row always starts an entry. A null Name, meaning a disk
                        // without a volume, is left out of the volume list.
                        if (tmpObject == null)
                        {
                            tmpObject = new DiskR_DiskReportData();
                            tmpObject.NodeName = GetString(dataReader, "NodeName");
                            tmpObject.OSName = GetString(dataReader, "OSName");
                            tmpObject.ServicePack = GetString(dataReader, "ServicePack");
                            tmpObject.DiskName = GetString(dataReader, "DiskName");
                            tmpObject.Manufacturer = GetString(dataReader, "Manufacturer");
                            tmpObject.MediaType = GetString(dataReader, "MediaType");
                            tmpObject.DiskType = GetInt32(dataReader, "DiskType");
                            tmpObject.DiskSize = GetInt32(dataReader, "Size");
                            // Unused space is derived from the already scaled values. For example,
                            // a Size of 2048 and a UsedSpace of 1536 give 512.
                            tmpObject.DiskUnusedSpace = tmpObject.DiskSize - GetInt32(dataReader, "UsedSpace");
                            tmpObject.DiskThroughput = GetInt32(dataReader, "DiskThroughput");
                            tmpObject.PollTime = GetDateTime(dataReader, "LastUpdate");
                            tmpObject.Model = GetString(dataReader, "Model");
                            if (!(dataReader["Name"] is DBNull))
                            {
                                volumeName.Add(GetString(dataReader, "Name"));
                            }
                            list.Add(tmpObject);
                        }
                        else
                        {
                            string nodeName = GetString(dataReader, "NodeName");
                            string diskName = GetString(dataReader, "DiskName");
                            // A new node or disk pair closes the previous entry. Its collected
                            // names are written as a count and a comma-joined string before the
                            // list is cleared for the new entry.
                            if (tmpObject.NodeName != nodeName || tmpObject.DiskName != diskName)
                            {
                                tmpObject.Volumes = volumeName.Count;
                                tmpObject.VolumeNames = string.Join(",", volumeName.ToArray());
                                volumeName.Clear();
                                tmpObject = new DiskR_DiskReportData();
                                tmpObject.NodeName = nodeName;
                                tmpObject.OSName = GetString(dataReader, "OSName");
                                tmpObject.ServicePack = GetString(dataReader, "ServicePack");
                                tmpObject.DiskName = diskName;
                                tmpObject.Manufacturer = GetString(dataReader, "Manufacturer");
                                tmpObject.MediaType = GetString(dataReader, "MediaType");
                                tmpObject.DiskType = GetInt32(dataReader, "DiskType");
                                tmpObject.DiskSize = GetInt32(dataReader, "Size");
                                tmpObject.DiskUnusedSpace = tmpObject.DiskSize - GetInt32(dataReader, "UsedSpace");
                                tmpObject.DiskThroughput = GetInt32(dataReader, "DiskThroughput");
                                tmpObject.PollTime = GetDateTime(dataReader, "LastUpdate");
                                tmpObject.Model = GetString(dataReader, "Model");
                                if (!(dataReader["Name"] is DBNull))
                                {
                                    volumeName.Add(GetString(dataReader, "Name"));
                                }
                                list.Add(tmpObject);
                            }
                            else
                            {
                                volumeName.Add(GetString(dataReader, "Name"));
                            }
                        }
                    }
                    // The loop only closes an entry when a different pair arrives, so the last
                    // entry's volumes are written here. On an empty result tmpObject stays null,
                    // and an empty array is returned.
                    if (tmpObject != null)
                    {
                        tmpObject.Volumes = volumeName.Count;
                        tmpObject.VolumeNames = string.Join(",", volumeName.ToArray());
                    }
                    dataReader.Close();
                    // Runs on the fully assembled list, after every entry has its volume fields
                    // set.
                    RemoveDuplicateNodes(list);
                    return(list.ToArray());
                }
            }
            finally
            {
                ASTrace.Trace(ASEvents.V000005, MethodInfo.GetCurrentMethod());
            }
        }
        #endregion

        /// <summary>
        /// The flag is read when DiskR_QueryDisks and GetAllNodes build their SQL, so it affects
        /// only queries started after the call.
        /// </summary>
        public void EnableAgentFilter()
        {
            isAgentFilterEnabled = true;
        }

        public void DisableAgentFilter()
        {
            isAgentFilterEnabled = false;
        }

        public Boolean IsAgentFilterEnabled()
        {
            return isAgentFilterEnabled;
        }

        #region Constructor and Destructor.
        /// <summary>
        /// Maintains class values to default.
        /// </summary>
        public DBServicePInvokeImpl()
        {
            #region registry and config path & default value.

            // Names of a registry path and of global kernel objects, together with a wait timeout
            // of 30000, presumably in milliseconds. The constructor only stores them.
            srmConfigRegPath = @"\Task\Common\SRMReportTime";
            srmSettingMutexName = @"Global\{81CA1B2B-6F75-43fe-9D3E-932E88CDDF88}";
            srmProberStartEventName = @"Global\{A7DF02C8-0F89-4a3b-A6E8-E3E08C167C58}";
            srmProberStatusEventName = @"Global\{BC3601F5-FFB1-481a-8D1D-BF2CB790D614}";
            srmWaitTimeout = 30000;

            // A starting default only. It is replaced below by the type that ASDB reports for this
            // machine.
            dbType = ObmeLix.CommunicationFoundation.PInvoke.ASDB.DatabaseType.DATEBASE_MSSQL;

            excludeids = new int[] {9233,
                                9234,
                                9235
                                };

            options = new int[] { 30,
                                46,
                                4142,
                                8238,
                                16430,
                                4126,
                                8222,
                                16414,
                                281,
                                4377,
                                8473,
                                16665,
                                258,
                                4354,
                                8450,
                                16642,
                                24,
                                4120,
                                8216,
                                16408,
                                35,
                                4131,
                                8227,
                                16419,
                                65,
                                4161,
                                8257,
                                16449,
                                290,
                                4386,
                                8482,
                                16674,
                                1032,
                                5128,
                                9224,
                                17416,
                                512,
                                4608,
                                8704,
                                16896,
                                513,
                                4609,
                                8705,
                                16897,
                                514,4610,
                                8706,
                                16898,
                                515,
                                4611,
                                8707,
                                16899,
                                516,
                                4612,
                                8708,
                                16900,
                                257,
                                4353,
                                8449,
                                16641,
                                4229,
                                8325,
                                16517,
                                133,
                                517,
                                4613,
                                8709,
                                16901,
                                518,
                                4614,
                                8710,
                                16902,
                                519,
                                4615,
                                8711,
                                16903,
                                9237,
                                17429
                                };

            #endregion

            // The constructor's entry and exit are traced as V000001 and V000002, with the
            // connection string traced in between.
            ASTrace.Trace(ASEvents.V000001, GetType());

            // The database type selects the DBConnection entry below. It also decides whether
            // GetPathnameTable, GetPathnameTableEx and GetLogTable return unqualified names or
            // names qualified with a database.
            dbType = ASDB.GetDatabaseType(Environment.MachineName);

            XmlDocument doc = new XmlDocument();
            // The resource name must match the embedded resource exactly. Otherwise
            // GetManifestResourceStream returns null and Load throws, so the constructor fails.
            doc.Load(Assembly.GetExecutingAssembly().GetManifestResourceStream("ObmeLix.CommunicationFoundation.Impl.Configuration.xml"));
            XmlNodeList connNodes = doc.GetElementsByTagName("DBConnection");

            // Takes the first DBConnection element whose type attribute equals the enum name of
            // dbType, and trims its text. If none matches, connectionString keeps whatever value
            // it already had.
            foreach (XmlNode connNode in connNodes)
            {
                if (dbType.ToString().Equals(connNode.Attributes["type"].Value))
                {
                    connectionString = connNode.InnerText.Trim();
                    break;
                }
            }

            // Credentials are appended only when GetUserAndPassword returns 0 and the user name is
            // not empty. A password is added only on top of a user name.
            CSI_ACCOUNT account = new CSI_ACCOUNT();
            int rtn = ASDB.GetUserAndPassword(ref account);
            // The traced copy is taken before PWD is appended, so the trace at V000003 shows the
            // user name but never the password.
            string traceConnectionString = connectionString;
            if (rtn == 0 &&
                account.user != null && account.user.Length > 0)
            {
                connectionString = connectionString + "; UID=" + account.user + ";";
                traceConnectionString = connectionString;
                if (account.pw != null && account.pw.Length > 0)
                {
                    connectionString = connectionString + "PWD=" + account.pw + ";";
                }
            }

            ASTrace.Trace(ASEvents.V000003, traceConnectionString);
            ASTrace.Trace(ASEvents.V000002, GetType());
        }
        #endregion

        #region Help methord

        #region Declarations and Methord for SMART ALERT

        private string srmConfigRegPath;
        private string srmSettingMutexName;
        private string srmProberStartEventName;
        private string srmProberStatusEventName;
        private int srmWaitTimeout;

        private ObmeLix.CommunicationFoundation.PInvoke.ASDB.DatabaseType dbType;

        private int[] excludeids;

        private int[] options;

        /// <summary>
        /// Turns a user name filter into a LIKE pattern that matches anywhere in the name. The
        /// order of Replace calls matters: underscores are escaped before ? becomes _, so the new
        /// wildcards are not escaped too. For example, "web*_0?" becomes "web%\_0_" and then
        /// "%web%\_0_%". An empty input gives "%%", which matches every name.
        /// </summary>
        private static string GetNodesPattern(string input)
        {
            string result = input;

            result = result.Replace("*", "%").Replace("_", "\\_").Replace("?", "_");

            result = "%" + result + "%";

            return result;
        }

        /// <summary>
        /// The C# literal "\\" is a single backslash, so the SQL reads escape '\'. This matches the
        /// backslash that GetNodesPattern puts before underscores.
        /// </summary>
        private static string GetNodesPatternEscape()
        {
            return " escape '\\'";
        }


        #endregion

        /// <summary>
        /// Returns midnight of today's local date minus daysPassed days. For example, 7 gives the
        /// date a week ago at 00:00, and 0 gives today.
        /// </summary>
        private DateTime GetStartDate(int daysPassed)
        {
            return DateTime.Today.AddDays((-1) * daysPassed);
        }

        /// <summary>
        /// Copies a page of items into finalResult, skipping the first start items and filling up
        /// to length slots from index 0. For example, items a to f with start 2 and length 3 give
        /// c, d, e. finalResult must have room for the copied items. A null source leaves
        /// finalResult unchanged. The whole sequence is still enumerated after the page is full.
        /// </summary>
        private static void GetFinalResultForLogRecord<T>(IEnumerable<T> final, int start, int length, T[] finalResult)
        {
            int i = 0;
            int j = 0;
            if (final == null)
            {
                return;
            }
            foreach (T item in final)
            {
                if (i < start)
                {
                    i++;
                    continue;
                }

                if (j < length)
                {
                    finalResult[j] = item;
                    j++;
                }
            }
        }

        #region IDBService Members
        /// <summary>
        /// The domainName argument is replaced by this machine's name, so callers always get the
        /// servers listed under the local primary. The first element is always "%", followed by the
        /// server names in alphabetical order.
        /// </summary>
        string[] IDBService.GetCurrentDomainServers(string domainName, BranchParameter[] parameters)
        {
            ASTrace.Trace(ASEvents.V000004, MethodInfo.GetCurrentMethod());

            domainName = Environment.MachineName;
            using (WindowsImpersonationContext ctx = Impersonate())
            using (OdbcConnection conn = new OdbcConnection(connectionString))
            {
                OdbcCommand cmd = new OdbcCommand();
                cmd.Connection = conn;
                cmd.CommandTimeout = commandTimeOut;
                cmd.CommandText = "SELECT servername FROM astopology WHERE primaryname = ? ORDER BY servername";
                cmd.Parameters.Add(new OdbcParameter("@domainName", domainName));
                TraceOdbcCommand(cmd);

                conn.Open();
                OdbcDataReader dataReader = cmd.ExecuteReader();
                List<string> list = new List<string>();
                list.Add("%");
                while (dataReader.Read())
                {
                    list.Add(GetString(dataReader, "servername"));
                }

                dataReader.Close();
                conn.Close();
                // Reverts the impersonation before the trace and return. The using block then
                // disposes the same context again. The exit trace here runs only on success,
                // because no finally block wraps it.
                if (ctx != null)
                {
                    ctx.Undo();
                }
                ASTrace.Trace(ASEvents.V000005, MethodInfo.GetCurrentMethod());

                return (list.ToArray());
            }
        }
        #endregion

        /// <summary>
        /// On MSSQL the table is addressed by its own name. For every other database type it is
        /// qualified with the aspath database and dbo schema.
        /// </summary>
        private string GetPathnameTable()
        {
            if (dbType == ObmeLix.CommunicationFoundation.PInvoke.ASDB.DatabaseType.DATEBASE_MSSQL)
            {
                return "aspathname";
            }
            else
            {
                return "aspath.dbo.aspathname";
            }
        }

        /// <summary>
        /// A derived table with columns id and path, limited to path rows whose id appears as a
        /// srchostid in astpses. The inner loop join hint makes SQL Server drive the lookup from
        /// the distinct srchostid list.
        /// </summary>
        private string GetPathnameTableEx()
        {
            if (dbType == ObmeLix.CommunicationFoundation.PInvoke.ASDB.DatabaseType.DATEBASE_MSSQL)
            {
                return "(select p.id, p.path from (select distinct srchostid from astpses) s inner loop join aspathname p on s.srchostid = p.id)";
            }
            else
            {
                return "(select p.id, p.path from (select distinct srchostid from astpses) s inner loop join aspath.dbo.aspathname p on s.srchostid = p.id)";
            }
        }

        /// <summary>
        /// Same rule as GetPathnameTable: unqualified on MSSQL, otherwise qualified with the aslog
        /// database and dbo schema.
        /// </summary>
        private string GetLogTable()
        {
            if (dbType == ObmeLix.CommunicationFoundation.PInvoke.ASDB.DatabaseType.DATEBASE_MSSQL)
            {
                return "aslogw";
            }
            else
            {
                return "aslog.dbo.aslogw";
            }
        }
        #endregion

        #region IDBService Members


        /// <summary>
        /// Returns the ID and host name of each node that passes the same visibility, name, group,
        /// tier and optional version filters as the disk report. Here the grouped subquery is
        /// joined directly on rhostid instead of through ashost.
        /// </summary>
        public NodeInfo[] GetAllNodes(NodeFilter filter)
        {
            ASTrace.Trace(ASEvents.V000004, MethodInfo.GetCurrentMethod());
            string innerStr = null;
            if(!isAgentFilterEnabled)
            {
                innerStr = string.Format(@"inner join
                                        (select rhostname,  
	                                        {1} rhostid,
	                                        {2} tier
                                        from ashost {3} group by rhostname having sum(case IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h
                                        on h.rhostid = n.RhostID and h.rhostname like ? {0}",
                                        GetNodesPatternEscape(), rhostidStr, tierStr, GroupFilterString(filter.Group));
            }
            else
            {
                innerStr = string.Format(@"inner join
                                        (select rhostname,  
	                                        {1} rhostid,
	                                        {2} tier,
	                                        {3} version 
                                        from ashost {4} group by rhostname having sum(case IsVisible when 1 then 1 when 3 then 1 else 0 end) > 0) h
                                        on h.rhostid = n.RhostID and h.rhostname like ? {0} and h.version >= 12.00005",
                                        GetNodesPatternEscape(), rhostidStr, tierStr, versionStr, GroupFilterString(filter.Group));
            }

            if (filter.Tier >= 0)
            {
                innerStr = string.Format("{0} and h.tier = ? ", innerStr);
            }

            try
            {
                using (WindowsImpersonationContext ctx = Impersonate())
                using (OdbcConnection conn = new OdbcConnection(connectionString))
                {
                    OdbcCommand cmd = new OdbcCommand();
                    cmd.Connection = conn;
                    cmd.CommandTimeout = commandTimeOut;
                    // select distinct removes duplicate ID and name pairs that arise when one node
                    // maps to several host rows.
                    cmd.CommandText = string.Format("select distinct nn.ID, h.rhostname from tbl_wcf_node nn inner join tbl_wcf_node2host n on nn.Id = n.NodeID {0}",
                                                    innerStr);
                    AddNodeFilterParameters(cmd, filter);
                    TraceOdbcCommand(cmd);

                    conn.Open();
                    OdbcDataReader dataReader = cmd.ExecuteReader();
                    List<NodeInfo> list = new List<NodeInfo>();
                    while (dataReader.Read())
                    {
                        NodeInfo node = new NodeInfo();
                        node.Id = GetInt32(dataReader, "ID");
                        node.Name = GetString(dataReader, "rhostname");
                        list.Add(node);
                    }
                    dataReader.Close();
                    return (list.ToArray());
                }
            }
            finally
            {
                ASTrace.Trace(ASEvents.V000005, MethodInfo.GetCurrentMethod());
            }
        }
        #endregion

        #region help methord
        /// <summary>
        /// Each reader helper returns a neutral default (MinValue, 0 or an empty string) for DBNull
        /// and for an InvalidCastException, which is traced as V000007. Other Convert exceptions,
        /// such as FormatException or OverflowException, propagate to the caller.
        /// </summary>
        private static DateTime GetDateTime(DbDataReader reader, string columnName)
        {
            try
            {
                object value = reader[columnName];
                return (value is DBNull) ? DateTime.MinValue : Convert.ToDateTime(value);
            }
            catch (InvalidCastException ex)
            {
                ASTrace.Trace(ASEvents.V000007, ex);
                return DateTime.MinValue;
            }
        }

        private static int GetInt32(DbDataReader reader, string columnName)
        {
            try
            {
                object value = reader[columnName];
                return (value is DBNull) ? 0 : Convert.ToInt32(value);
            }
            catch (InvalidCastException ex)
            {
                ASTrace.Trace(ASEvents.V000007, ex);
                return 0;
            }
        }

        private static uint GetUInt32(DbDataReader reader, string columnName)
        {
            try
            {
                object value = reader[columnName];
                return (value is DBNull) ? 0 : Convert.ToUInt32(value);
            }
            catch (InvalidCastException ex)
            {
                ASTrace.Trace(ASEvents.V000007, ex);
                return 0;
            }
        }

        private static ushort GetUInt16(DbDataReader reader, string columnName)
        {
            try
            {
                object value = reader[columnName];
                return (value is DBNull) ? (ushort)0 : Convert.ToUInt16(value);
            }
            catch (InvalidCastException ex)
            {
                ASTrace.Trace(ASEvents.V000007, ex);
                return 0;
            }
        }

        /// <summary>
        /// Values are trimmed first and then passed through a UTF-16 round trip, so callers never
        /// receive null.
        /// </summary>
        private static string GetString(DbDataReader reader, string columnName)
        {
            try
            {
                object value = reader[columnName];
                return (value is DBNull) ? String.Empty : ReplaceInvalidateUnicode(Convert.ToString(value).Trim());
            }
            catch (InvalidCastException ex)
            {
                ASTrace.Trace(ASEvents.V000007, ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// Encoding.Unicode uses a replacement fallback by default. Encoding and decoding again
        /// turns unpaired surrogates into U+FFFD, so the string can be serialized.
        /// </summary>
        private static string ReplaceInvalidateUnicode(string input)
        {
            return Encoding.Unicode.GetString(Encoding.Unicode.GetBytes(input));
        }

        private static long GetLong(DbDataReader reader, string columnName)
        {
            try
            {
                object value = reader[columnName];
                return (value is DBNull) ? 0 : Convert.ToInt64(value);
            }
            catch (InvalidCastException ex)
            {
                ASTrace.Trace(ASEvents.V000007, ex);
                return 0;
            }
        }

        /// <summary>
        /// Joins two 32-bit halves. Shifting binds tighter than |, so high 1 and low 5 give
        /// 4,294,967,301. low must lie between 0 and 4,294,967,295, or its sign bits overwrite the
        /// high half.
        /// </summary>
        private static long GetInt64(long high, long low)
        {
            try
            {
                return (high << 32 | low);
            }
            catch (InvalidCastException ex)
            {
                ASTrace.Trace(ASEvents.V000007, ex);
                return 0;
            }
        }



        private static double GetDouble(DbDataReader reader, string columnName)
        {
            try
            {
                object value = reader[columnName];
                return (value is DBNull) ? 0 : Convert.ToDouble(value);
            }
            catch (InvalidCastException ex)
            {
                ASTrace.Trace(ASEvents.V000007, ex);
                return 0;
            }
        }

        private static decimal GetDecimal(DbDataReader reader, string columnName)
        {
            try
            {
                object value = reader[columnName];
                return (value is DBNull) ? 0 : Convert.ToDecimal(value);
            }
            catch (InvalidCastException ex)
            {
                ASTrace.Trace(ASEvents.V000007, ex);
                return 0;
            }
        }

        private static Int16 GetInt16(DbDataReader reader, string columnName)
        {
            try
            {
                object value = reader[columnName];
                return (value is DBNull) ? (Int16)0 : Convert.ToInt16(value);
            }
            catch (InvalidCastException ex)
            {
                ASTrace.Trace(ASEvents.V000007, ex);
                return 0;
            }
        }
        #endregion

        /// <summary>
        /// Synchronized locks on the type, so concurrent callers cannot both log on and overwrite
        /// the shared static token. The method returns null when the platform is not Win32NT, when
        /// the account lookup fails or when the logon fails. Callers then keep their current
        /// identity.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static WindowsImpersonationContext Impersonate()
        {
            // Mono has no Windows logon (advapi32) to impersonate with: the caller's identity stays.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                return null;
            }
            CSI_ACCOUNT pAcct = new CSI_ACCOUNT(); ;
            int ret = ASDB.CstGetUserAccount(null, ref pAcct);
            // This call signals success with 1, unlike GetUserAndPassword in the constructor,
            // which signals it with 0.
            if (ret != 1)
            {
                ASTrace.Trace(ASEvents.V000008, "ASDB.CstGetUserAccount");
                return null;
            }

            // The logon token is created once and cached in the static field. Later calls reuse it
            // even though the account is read again each time.
            if (_impersonateTokenHandler == IntPtr.Zero)
            {
                int LogonType;
                // The logon type passed to LogonUser depends on the OS major version: 4 for major
                // version 6 and above, 2 for earlier versions.
                if (Environment.OSVersion.Version.Major >= 6)
                {
                    LogonType = 4;
                }
                else
                {
                    LogonType = 2;
                }

                bool bl = ASDB.LogonUser(pAcct.user, pAcct.domain, pAcct.pw, LogonType, 0, ref _impersonateTokenHandler);
                if (!bl)
                {
                    ASTrace.Trace(ASEvents.V000008, "ASDB.LogonUser");
                    return null;
                }
            }

            // Each call wraps the cached token in a new WindowsIdentity. Disposing or undoing the
            // returned context ends the impersonation.
            WindowsIdentity newId = new WindowsIdentity(_impersonateTokenHandler);
            return newId.Impersonate();
        }

        #region IDBService Members

        /// <summary>
        /// Several numeric codes share one category; for example, 541, 542 and 543 all give
        /// ARCWindowsAgent. Any code not listed falls to Unknown.
        /// </summary>
        private static OsTypeCategory GetOsTypeCategoryFromOsType(int ostype)
        {
            switch (ostype)
            {
                case 80:
                case 515:
                case 516:
                    return OsTypeCategory.SUN;
                case 83:
                case 93:
                    return OsTypeCategory.Windows;
                case 84:
                case 85:
                    return OsTypeCategory.ARCWindows;
                case 86:
                    return OsTypeCategory.ARCWindowsServer;
                case 81:
                case 241:
                    return OsTypeCategory.ARCAIX;
                case 151:
                    return OsTypeCategory.ARCWin2003;
                case 147:
                    return OsTypeCategory.ARCWin2K;
                case 101:
                    return OsTypeCategory.ARCLinux;
                case 71:
                    return OsTypeCategory.ARCMAC;
                case 106:
                case 720:
                    return OsTypeCategory.ARCHPUX;
                case 541:
                case 542:
                case 543:
                    return OsTypeCategory.ARCWindowsAgent;
                case 546:
                case 547:
                    return OsTypeCategory.ARCWindowsServerAgent;
                case 61:
                    return OsTypeCategory.ARCWinNT;
                case 129:
                case 8193:
                case 8194:
                case 8208:
                    return OsTypeCategory.ARCWinXP;
                case 1021:
                    return OsTypeCategory.ARCWinVista;
                case 1023:
                    return OsTypeCategory.ARCWin2008;
                case 1025:
                    return OsTypeCategory.ARCWin7;
                default:
                    return OsTypeCategory.Unknown;
            }
        }

        #endregion

        #region ISmtpService Members

        /// <summary>
        /// Runs without impersonation or tracing. It returns only the sender and server of this
        /// machine's SMTP configuration, or null when the native call returns a non-zero code.
        /// </summary>
        public SmtpCfg GetSmtpCfg()
        {
            SMTP_CONFIG_INFO pInfo = new SMTP_CONFIG_INFO();
            int nRet = ACore.AlertGetSMTPConfigInfo(Environment.MachineName, ref pInfo);
            if (nRet == 0)
            {
                return new SmtpCfg
                {
                    Sender = pInfo.Sender,
                    SmtpServer = pInfo.Server,
                };
            }
            return null;

        }

        #endregion


    }
}
