/*
 * Static helpers for the central install configuration: local Windows accounts and services, WPF
 * tree lookups, registry reads, file and DNS utilities, SQL Server script execution and
 * data-reader value conversion. The only shared state is ViewList, which the static constructor
 * fills once and UpdateViews reads to drop and rebuild one union view per name over its per-branch
 * tables. Each SQL method opens its own connection inside a SyncSecurity.Impersonate() scope and
 * closes it in a finally block, so callers pass only a connection string. The embedded-script
 * runners split a resource into batches on lines reading GO, run the batches in order, and log and
 * rethrow any failure.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.ServiceProcess;
using System.Management;
using System.Data;
using System.DirectoryServices;
using System.Data.SqlClient;
using BranchCFG;

namespace ObmeLix.CentralDashboard.CentralInstallConfig.Utilities
{
    public class Helper
    {
        /// <summary>
        /// NameStringIsValid rejects a name holding any of these nine characters. For example,
        /// "a:b" fails and "a_b" passes.
        /// </summary>
        public const string InvalidCharacters = "\\/:*?\"<>|";
        /// <summary>
        /// Base names of the views that UpdateViews rebuilds. Each name N maps to per-branch tables
        /// named N_&lt;branch ID&gt; in asdb_central. The list is filled once by the static
        /// constructor and is never changed afterwards.
        /// </summary>
        private static List<string> ViewList;

        /// <summary>
        /// Runs once before Helper is first used, so ViewList is complete before UpdateViews can
        /// read it. The order of the entries is the order in which views are dropped and then
        /// created.
        /// </summary>
        static Helper()
        {
            ViewList = new List<string>();
            ViewList.Add("asauthrole");
            ViewList.Add("asauthroleuser");
            ViewList.Add("asauthuser");
            ViewList.Add("asfilename");
            ViewList.Add("asfilenamew");
            ViewList.Add("ashost");
            ViewList.Add("ashostEX");
            ViewList.Add("asjob");
            ViewList.Add("asjob_script");
            ViewList.Add("asjobinfo");
            ViewList.Add("asjobmap");
            ViewList.Add("aslocation");
            ViewList.Add("aslogw");
            ViewList.Add("asmsg");
            ViewList.Add("asmsgdat");
            ViewList.Add("asnode");
            ViewList.Add("asownername");
            ViewList.Add("aspathname");
            ViewList.Add("aspathnamew");
            ViewList.Add("aspool");
            ViewList.Add("asref");
            ViewList.Add("asscenario_info");
            ViewList.Add("asscenario_xml");
            ViewList.Add("assessmap");
            ViewList.Add("assguid");
            ViewList.Add("asstaging");
            ViewList.Add("astape");
            ViewList.Add("astopology");
            ViewList.Add("astpdat");
            ViewList.Add("astpdrv");
            ViewList.Add("astperr");
            ViewList.Add("astpses");
            ViewList.Add("asuserdb");
            ViewList.Add("asvmguidinfo");
            ViewList.Add("asvmtopology");
            ViewList.Add("asvmware");
            ViewList.Add("tbl_wcf_agentInfo");
            ViewList.Add("tbl_wcf_component2license");
            ViewList.Add("tbl_wcf_cpuInfo");
            ViewList.Add("tbl_wcf_diskInfo");
            ViewList.Add("tbl_wcf_event");
            ViewList.Add("tbl_wcf_fibercardInfo");
            ViewList.Add("tbl_wcf_fragment_record");
            ViewList.Add("tbl_wcf_ipInfo");
            ViewList.Add("tbl_wcf_logicaldisk_info");
            ViewList.Add("tbl_wcf_map_disk2volume");
            ViewList.Add("tbl_wcf_memInfo");
            ViewList.Add("tbl_wcf_nicInfo");
            ViewList.Add("tbl_wcf_node");
            ViewList.Add("tbl_wcf_node2host");
            ViewList.Add("tbl_wcf_osInfo");
            ViewList.Add("tbl_wcf_partitionInfo");
            ViewList.Add("tbl_wcf_volumeInfo");
            ViewList.Add("vault");
            ViewList.Add("vcd");
            ViewList.Add("vmovement");
            ViewList.Add("vrotation");
            ViewList.Add("vschedule");
            ViewList.Add("vslot");
            ViewList.Add("vstatus");

            // These entries get the same drop-and-rebuild as those above, so each one needs a
            // matching <name>_<ID> table for every active branch, for example aspathname_1_5 for
            // branch 5.
            ViewList.Add("asfilenameview_u");
            ViewList.Add("aspathname_1");
            ViewList.Add("aspathname_2");
            ViewList.Add("aspathnameview_u");
            ViewList.Add("aspathnamew_1");
            ViewList.Add("aspathnamew_2");
            ViewList.Add("aspathnamew_3");
            ViewList.Add("astpses_compressionRatio_view");
        }

        public static void ResetWindUserPwd(string userName, string pwd)
        {
            try
            {
                // The WinNT provider binds to the local machine's account database, so only local
                // accounts can be reached here.
                DirectoryEntry dirEntry = new DirectoryEntry("WinNT://" + Environment.MachineName + ",computer");
                DirectoryEntry dirUser = dirEntry.Children.Find(userName, "User");
                // A null lookup result ends the call silently with no password change; any
                // exception is rethrown unchanged by the catch below.
                if (dirUser == null) 
                {
                    return;
                }
                dirUser.Invoke("SetPassword", new object[] { pwd});               

            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Checks a local account's credentials by attempting a network-type logon with the machine
        /// name as the domain. The returned token is closed at once, so nothing stays open. Any
        /// logon failure, such as a wrong password or a disabled account, gives false.
        /// </summary>
        public static bool VerifyWindowsUser(string userName, string password)
        {
            IntPtr token;
            bool result = WinAPI.LogonUser(userName, Environment.MachineName, password, (int)WinAPI.LogonType.LOGON32_LOGON_NETWORK,
                                (int)WinAPI.LogonProvider.LOGON32_PROVIDER_DEFAULT, out token);
            if (result)
            {
                WinAPI.CloseHandle(token);
            }
            return result;
        }

        /// <summary>
        /// Climbs the TemplatedParent chain recursively and returns the first element of type T,
        /// starting with element itself. It returns null when the chain ends at a parent that is
        /// null or is not a FrameworkElement.
        /// </summary>
        public static T GetTemplatedAncestor<T>(
        System.Windows.FrameworkElement element)
        where T : FrameworkElement
        {
            // If the passed element is of type T, return it.
            if (element is T)
            {
                return element as T;
            }

            // Otherwise continue with its TemplatedParent.
            FrameworkElement currentElement = element.TemplatedParent as FrameworkElement;
            if (currentElement != null)
            {
                return GetTemplatedAncestor<T>(currentElement);
            }

            // There is no such thing!
            return null;
        }

        /// <summary>
        /// Installs the service for automatic start. Success is decided by looking the service name
        /// up in the installed list, not by the install call, so an install that succeeds under
        /// another name reports false.
        /// </summary>
        public static bool InstallService(string filePath, string serviceName, string displayName, string desc)
        {
             Service.InstallService(filePath, serviceName, displayName, desc, Win32Methods.SERVICE_START_TYPE.SERVICE_AUTO_START,true);

             return ServiceExist(serviceName);
        }

        /// <summary>
        /// Deletes the service binary after removing the service. The 2-second pause comes before
        /// File.Delete, and deletion errors are swallowed, so a file that is still locked simply
        /// stays on disk.
        /// </summary>
        public static void UninstallService(string serviceName, string filePath)
        {
              Service.UnInstallService(serviceName);
              try
              {
                  System.Threading.Thread.Sleep(2000);
                  File.Delete(filePath);                      
              }
              catch(Exception)
              {                   
              }
        }

        /// <summary>
        /// Same as the two-argument overload, except the file is deleted only when deleteFile is
        /// true. Errors from the service removal itself are not caught here.
        /// </summary>
        public static void UninstallService(string serviceName, string filePath,bool deleteFile)
        {
            Service.UnInstallService(serviceName);             
            if(deleteFile)
            {
                try
                {
                    System.Threading.Thread.Sleep(2000);
                    File.Delete(filePath);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Matches the service key name exactly and case-sensitively against every installed
        /// service; display names are not compared.
        /// </summary>
        public static bool ServiceExist(string name)
        {
            ServiceController[] services = ServiceController.GetServices();
            foreach (ServiceController service in services)
            {
                if (service.ServiceName == name)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Returns true only when the service ends in the Running state. Any failure, including the
        /// 10-minute wait timing out, is caught and returns false.
        /// </summary>
        public static bool StartService(string serviceName)
        {
            if (!ServiceExist(serviceName))
            {
                return false;
            }

            try
            {            
                ServiceController controller = new ServiceController(serviceName);
                // Start is issued only from Stopped or Paused. A service already pending a state
                // change falls through to the status check below.
                if (controller.Status == ServiceControllerStatus.Stopped || controller.Status == ServiceControllerStatus.Paused)
                {
                    controller.Start();
                    controller.WaitForStatus(ServiceControllerStatus.Running, new TimeSpan(0, 10, 0));
                }

                // Status is cached by ServiceController, so Refresh is needed to read the state
                // after the wait. The exception thrown below is caught at once and turns into a
                // false result.
                controller.Refresh();
                if (controller.Status != ServiceControllerStatus.Running)
                {
                    throw new Exception("Service Cannot be Started!");
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Waits with no timeout for Stopped, so a service that hangs while stopping blocks the
        /// caller indefinitely. States other than Running or Paused return true without any action.
        /// </summary>
        public static bool StopService(string serviceName)
        {
            if (!ServiceExist(serviceName))
            {
                return false;
            }  

            try
            {
                ServiceController controller = new ServiceController(serviceName);
                if (controller.Status == ServiceControllerStatus.Running || controller.Status == ServiceControllerStatus.Paused)
                {
                    controller.Stop();
                    controller.WaitForStatus(ServiceControllerStatus.Stopped);
                }
                
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Creates a local account and adds it to the Guests group; on failure, errMsg gets the
        /// exception message. The user is committed before the group step, so a failure when adding
        /// to the group leaves the account in place while the method returns false.
        /// </summary>
        public static bool CreateWindowsUser(string userName, string pwd, string desc, ref string errMsg)
        {
            bool bSucceed = false;
            try
            {
                string dirEntry;
                DirectoryEntry machine;

                dirEntry = "WinNT://" + System.Environment.MachineName + ",computer";
                machine = new DirectoryEntry(dirEntry);

                DirectoryEntry newUser = machine.Children.Add(userName, "user");
                // The flag values are set before CommitChanges so they are saved together with the
                // password and description in a single commit.
                newUser.Properties["PasswordExpired"].Add(0);
                newUser.Properties["Userflags"].Add(65600);
                newUser.Invoke("SetPassword", new object[] { pwd });
                newUser.Invoke("Put", new object[] { "Description", desc });
                newUser.CommitChanges();

                DirectoryEntry grp;

                grp = machine.Children.Find("Guests", "group");
                if (grp.Name != "")
                {
                    grp.Invoke("Add", new object[] { newUser.Path.ToString() });
                }

                bSucceed = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                bSucceed = false;
            }
            return bSucceed;
        }

        /// <summary>
        /// Compares local account names case-insensitively via WMI. Any query failure also returns
        /// false, so an error looks the same to the caller as "not found".
        /// </summary>
        public static bool WindowsUserExist(string userName)
        {
            try
            {
                ManagementClass managementClass = new ManagementClass("Win32_UserAccount");
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_UserAccount Where LocalAccount = True");
                foreach (ManagementObject user in searcher.Get())
                {
                    if (string.Compare(user["Name"].ToString(), userName, true) == 0)
                    {
                        return true;
                    }
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Drops every view in ViewList, then recreates each as a UNION ALL over one table per
        /// branch site whose Status is not 6, all inside one transaction. Failures roll back, set
        /// errMsg and return false; success commits. An exception from connection.Open happens
        /// before the try block and reaches the caller instead.
        /// </summary>
        public static bool UpdateViews(string connString, ref string errMsg)
        {
            Logger.Current.WriteLog("Helper.CreateViews() entered.", LogLevel.DEBUG);        
            using (ObmeLix.CentralDashboard.RemotingService.SyncSecurity.Impersonate())
            {
            
            SqlConnection connection = new SqlConnection(connString);
            connection.Open();


            SqlTransaction tran = connection.BeginTransaction();

            bool bRollingBack = false;
            try
            {
                string sqlViews = string.Empty;
                // All drops run first, so no view is left pointing at an old branch set. If no
                // branch rows are found below, the views stay dropped and the transaction still
                // commits.
                for (int i = 0; i < ViewList.Count; i++)
                {
                    sqlViews = string.Format(@"if exists( select * from sys.views where name='{0}' )
                                                begin
                                                drop view [{0}]
                                                end
                                                ", ViewList[i]);
                    SqlCommand cmdTran = new SqlCommand(sqlViews, connection);
                    cmdTran.Transaction = tran;
                    cmdTran.CommandTimeout = CentralConfiguration.Current.DBSetting.TimeOut;
                    cmdTran.ExecuteNonQuery();
                }

                SqlDataAdapter adapter = new SqlDataAdapter(
                    @"SELECT [ID]
                                      ,[UUID]
                                      ,[BranchName]                                      
                                      ,[Status]
                                      ,[ServerName]
                                      ,[Location]
                                      ,[Contact]
                                      ,[LastConnection]
                                      ,[Description]
                                      ,[Comments]
                                  FROM [asdb_central].[dbo].[asdb_branchsite] WHERE [Status] != 6                                    
                                "
                   , connection);
                // The adapter must enlist in the open transaction; the connection already has a
                // pending transaction, and a command without it is rejected.
                adapter.SelectCommand.Transaction = tran;
                DataSet ds = new DataSet();
                adapter.Fill(ds);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < ViewList.Count; i++)
                    {
                        sqlViews = string.Format("Create View [{0}] as \r\n", ViewList[i]);

                        // For example, with branch IDs 3 and 7, view asjob becomes "Select cast(3
                        // as bigint) as cdb_branch_id, * from [asdb_central].[dbo].[asjob_3] Union
                        // All Select cast(7 as bigint) as cdb_branch_id, * from
                        // [asdb_central].[dbo].[asjob_7]".
                        for (int j = 0; j < ds.Tables[0].Rows.Count; j++)
                        {
                            string tmp = string.Format(
                                "Select cast({2} as bigint) as cdb_branch_id, * from [{0}].[dbo].[{1}_{2}] \r\n", "asdb_central", ViewList[i], ds.Tables[0].Rows[j]["ID"].ToString());

                            // "Union All" is appended after every branch except the last, so the
                            // statement never ends with a dangling UNION.
                            if (j < ds.Tables[0].Rows.Count - 1)
                            {
                                tmp += "Union All \r\n";
                            }

                            sqlViews += tmp;
                        }

                        SqlCommand cmdTran = new SqlCommand(sqlViews, connection);
                        cmdTran.Transaction = tran;
                        cmdTran.CommandTimeout = CentralConfiguration.Current.DBSetting.TimeOut;
                        cmdTran.ExecuteNonQuery();
                    }
                }

            }
            catch (Exception ex)
            {
                // The error text goes back through errMsg. The method itself returns false
                // afterwards.
                tran.Rollback();
                bRollingBack = true;
                errMsg = ex.Message;
                return false;
            }
            finally
            {
                // The flag stops Commit from running after the catch has already rolled back; the
                // finally block still runs after the catch's return and closes the connection.
                if (!bRollingBack)
                {
                    tran.Commit();
                }
                connection.Close();
            }
            }
            Logger.Current.WriteLog("Helper.CreateViews() exit with successfully.", LogLevel.DEBUG);
            return true;
        }

        /// <summary>
        /// Walks up the logical Parent chain and returns the first Window found. It returns null
        /// when the chain ends or reaches a parent that is not a FrameworkElement.
        /// </summary>
        public static Window GetParentWindow(FrameworkElement child)
        {
            Window window = null;
            FrameworkElement parent = child;
            DependencyObject tmp = null;
            do
            {
                tmp = parent.Parent;
                if (null == tmp)
                {
                    break;
                }
                if (tmp is Window)
                {
                    window = tmp as Window;
                    break;
                }
                parent = tmp as FrameworkElement; 
            } while (null != parent);
            return window;           
        }

        public static string GetASDBName()
        {
            // Registry.GetValue returns null when the key is missing and the "" default when only
            // the value is missing. Both cases trigger the Wow6432Node fallback, whose result may
            // itself be null or empty.
            string asdbName = (Microsoft.Win32.Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\ODBC\\ODBC.INI\\ASNT", "Database", "") as string);

            if (asdbName == null || asdbName.Length == 0)
            {
                asdbName = (Microsoft.Win32.Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Wow6432Node\\ODBC\\ODBC.INI\\ASNT", "Database", "") as string);
            }

            return asdbName;
        }

        public static string GetBABHomePath()
        {
            // The fallback runs only when the first key is missing. If the key exists without a
            // HOME value, the "" default passes through and becomes "\" below.
            object obj = Microsoft.Win32.Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\EvbeRex\\ALROREN PellaRa Backup\\Base\\Path", "HOME", "");
            if(obj == null) 
            {
                obj = Microsoft.Win32.Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Wow6432Node\\EvbeRex\\ALROREN PellaRa Backup\\Base\\Path", "HOME", "");
                if (obj == null)
                {
                    return "";
                }
            }                     
            string dir =  obj.ToString();
            // Ensures one trailing backslash so callers can append file names. For example,
            // "C:\Base" becomes "C:\Base\", while "C:\Base\" is left unchanged.
            if (!dir.EndsWith("\\"))
            {
                dir = dir + "\\";
            }
            return dir;
        }

        /// <summary>
        /// Returns true for an empty or all-whitespace string; a null argument throws
        /// NullReferenceException.
        /// </summary>
        public static bool NameIsEmpty(string str)
        {
            string tmpValue = str.TrimEnd();
            tmpValue = tmpValue.TrimStart();
            return tmpValue.Length <= 0;
        }

        public static bool NameStringIsValid(string str)
        {             
            return (str.IndexOfAny(InvalidCharacters.ToCharArray()) == -1); 
        }

        /// <summary>
        /// Returns the first resolved address, which may be IPv4 or IPv6 depending on resolver
        /// order. A resolution failure or an empty address list gives "".
        /// </summary>
        public static string GetIPByHostName(string hostName)
        {
            try
            {
                IPHostEntry hostEntry = Dns.GetHostEntry(hostName);
                return hostEntry.AddressList[0].ToString();                
            }
            catch (Exception)
            {                 
                return "";
            }            
        }

        /// <summary>
        /// Any delete failure is swallowed unless throwException is true, in which case it is
        /// rethrown unchanged.
        /// </summary>
        public static void DeleteFile(string fileFullPath, bool throwException)
        {
            try
            {
                System.IO.File.Delete(fileFullPath);
            }
            catch (Exception)
            {
                if (throwException) throw;
            }
        }

        /// <summary>
        /// Sends the whole script as one command, so it must not contain GO separators; GO is a
        /// client-side batch marker, not T-SQL.
        /// </summary>
        public static void ExecuteSQLScript(string connStr, string sqlScript)
        {
            using (ObmeLix.CentralDashboard.RemotingService.SyncSecurity.Impersonate())
            {
            SqlConnection conn = null;

            try
            {
                conn = new SqlConnection(connStr);
                System.Data.SqlClient.SqlCommand cmd = conn.CreateCommand();

                conn.Open();
                cmd.CommandText = sqlScript;
                cmd.ExecuteNonQuery();
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                if (conn != null && conn.State != System.Data.ConnectionState.Closed)
                    conn.Close();
            }
            }
        }

        /// <summary>
        /// Copy failures, including an existing destination when overwrite is false, are swallowed
        /// unless throwException is true.
        /// </summary>
        public static void CopyFile(string sourceFile, string destFile, bool overwrite, bool throwException)
        {
            try
            {
                System.IO.File.Copy(sourceFile, destFile, overwrite);
            }
            catch (Exception)
            {
                if (throwException) throw;
            }
        }

        /// <summary>
        /// Runs an embedded SQL resource batch by batch, passing every line through string.Format
        /// with formatStrValue as {0}. For example, "CREATE DATABASE [{0}]" with "cdb" becomes
        /// "CREATE DATABASE [cdb]". Literal braces in the script must be doubled, or the line
        /// throws FormatException.
        /// </summary>
        public static void ExecuteSQLFileWithFormat(string connString, int timeout, string nsName, string sqlFileName,string formatStrValue)
        {
            Logger.Current.WriteLog("Enter ExecuteSQLFileWithFormat() sqlFileName = " + sqlFileName, LogLevel.INFO);
            using (ObmeLix.CentralDashboard.RemotingService.SyncSecurity.Impersonate())
            {
            SqlConnection conn = null;

            try
            {
                string strConn = connString;
                conn = new SqlConnection(strConn);
                System.Data.SqlClient.SqlCommand cmd = conn.CreateCommand();
                cmd.CommandTimeout = timeout;

                conn.Open();
                string cmdNSName = nsName;
                // Resource names are namespace-qualified with dots, so the separator is added when
                // missing. For example, "A.B" plus "x.sql" gives "A.B.x.sql". An unknown name
                // gives a null stream, and the StreamReader constructor then throws.
                if (!cmdNSName.EndsWith("."))
                {
                    cmdNSName += ".";
                }
                System.IO.Stream stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(cmdNSName + sqlFileName);
                System.IO.StreamReader fileStream = new System.IO.StreamReader(stream);
                StringBuilder sqlBuilder = new StringBuilder();
                string line = "";

                while ((line = fileStream.ReadLine()) != null)
                {
                    // A line that is GO after trimming, in any case, ends a batch. The GO line
                    // itself is never sent to the server.
                    if (line.Trim().ToUpper() != "GO")
                    {
                        sqlBuilder.AppendLine(string.Format(line, formatStrValue));
                    }
                    else
                    {
                        cmd.CommandText = sqlBuilder.ToString();
                        if (cmd.CommandText.Length != 0)      //sometimes it have lots of "GO" in one file, it will make SQLCommand has onthing to execute
                        { 
                            cmd.ExecuteNonQuery();
                            sqlBuilder.Remove(0, sqlBuilder.Length);
                        }
                    }
                }

                // Text after the last GO, or a file with no GO at all, is run here as the final
                // batch and written to the log.
                if (sqlBuilder.Length > 0)
                {
                    cmd.CommandText = sqlBuilder.ToString();
                    Logger.Current.WriteLog(cmd.CommandText, LogLevel.INFO);
                    cmd.ExecuteNonQuery();
                }   
            }
            catch (Exception ex)
            {
                Logger.Current.WriteLog(ex.Message, LogLevel.ERROR);
                throw ex;
            }
            finally
            {
                if (conn != null && conn.State != System.Data.ConnectionState.Closed)
                    conn.Close();
            }
            }

            Logger.Current.WriteLog("Leave ExecuteSQLFileWithFormat()", LogLevel.INFO);
        }


        /// <summary>
        /// Same batching as ExecuteSQLFileWithFormat, but lines are sent verbatim, so braces in the
        /// script need no escaping.
        /// </summary>
        public static void ExecuteSQLFile(string connString,int timeout, string nsName, string sqlFileName)
        {
            Logger.Current.WriteLog("Enter ExecuteSQLFile() sqlFileName = " + sqlFileName, LogLevel.INFO);
            using (ObmeLix.CentralDashboard.RemotingService.SyncSecurity.Impersonate())
            {
            SqlConnection conn = null;

            try
            {
                string strConn = connString;
                conn = new SqlConnection(strConn);
                System.Data.SqlClient.SqlCommand cmd = conn.CreateCommand();
                cmd.CommandTimeout = timeout;

                conn.Open();
                string cmdNSName = nsName;
                if (!cmdNSName.EndsWith("."))
                {
                    cmdNSName += ".";
                }
                System.IO.Stream stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(cmdNSName + sqlFileName);
                System.IO.StreamReader fileStream = new System.IO.StreamReader(stream);
                StringBuilder sqlBuilder = new StringBuilder();
                string line = "";

                while ((line = fileStream.ReadLine()) != null)
                {
                    if (line.Trim().ToUpper() != "GO")
                    {
                        sqlBuilder.AppendLine(line);
                    }
                    else
                    {
                        cmd.CommandText = sqlBuilder.ToString();
                        if (cmd.CommandText.Length != 0)      //sometimes it have lots of "GO" in one file, it will make SQLCommand has onthing to execute
                        { 
                            cmd.ExecuteNonQuery();
                            sqlBuilder.Remove(0, sqlBuilder.Length);
                        }
                    }
                }

                if (sqlBuilder.Length > 0)
                {
                    cmd.CommandText = sqlBuilder.ToString();
                    Logger.Current.WriteLog(cmd.CommandText, LogLevel.INFO);
                    cmd.ExecuteNonQuery();
                }   
            }
            catch (Exception ex)
            {
                Logger.Current.WriteLog(ex.Message, LogLevel.ERROR);
                throw ex;
            }
            finally
            {
                if (conn != null && conn.State != System.Data.ConnectionState.Closed)
                    conn.Close();
            }
            }

            Logger.Current.WriteLog("Leave ExecuteSQLFile()", LogLevel.INFO);
        }

        /// <summary>
        /// Same batching as ExecuteSQLFile, but string.Format is applied to each whole batch with
        /// parameterString as {0}, and every executed batch is written to the log. An unmatched
        /// brace anywhere in a batch fails that batch with FormatException.
        /// </summary>
        public static void ExecuteSQLFileWithParameter(string connString, int timeout, string nsName, string sqlFileName, string parameterString)
        {
            Logger.Current.WriteLog("Enter ExecuteSQLFileWithParameter() sqlFileName = " + sqlFileName, LogLevel.INFO);
            using (ObmeLix.CentralDashboard.RemotingService.SyncSecurity.Impersonate())
            {
            SqlConnection conn = null;

            try
            {
                string strConn = connString;
                conn = new SqlConnection(strConn);
                System.Data.SqlClient.SqlCommand cmd = conn.CreateCommand();
                cmd.CommandTimeout = timeout;

                conn.Open();
                string cmdNSName = nsName;
                if (!cmdNSName.EndsWith("."))
                {
                    cmdNSName += ".";
                }
                System.IO.Stream stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(cmdNSName + sqlFileName);
                System.IO.StreamReader fileStream = new System.IO.StreamReader(stream);
                StringBuilder sqlBuilder = new StringBuilder();
                string line = "";

                while ((line = fileStream.ReadLine()) != null)
                {
                    if (line.Trim().ToUpper() != "GO")
                    {
                        sqlBuilder.AppendLine(line);
                    }
                    else
                    {
                        cmd.CommandText = sqlBuilder.ToString();
                        if (cmd.CommandText.Length != 0)      //sometimes it have lots of "GO" in one file, it will make SQLCommand has onthing to execute
                        {
                            cmd.CommandText =string.Format(cmd.CommandText, parameterString);
                            Logger.Current.WriteLog(cmd.CommandText, LogLevel.INFO);
                            cmd.ExecuteNonQuery();
                            sqlBuilder.Remove(0, sqlBuilder.Length);
                        }
                    }
                }

                if (sqlBuilder.Length > 0)
                {
                    cmd.CommandText = string.Format(sqlBuilder.ToString(), parameterString);
                    Logger.Current.WriteLog(cmd.CommandText, LogLevel.INFO);
                    cmd.ExecuteNonQuery();
                }   
            }
            catch (Exception ex)
            {
                Logger.Current.WriteLog(ex.Message, LogLevel.ERROR);
                throw ex;
            }
            finally
            {
                if (conn != null && conn.State != System.Data.ConnectionState.Closed)
                    conn.Close();
            }
            }

            Logger.Current.WriteLog("Leave ExecuteSQLFileWithParameter()", LogLevel.INFO);
        }

        /// <summary>
        /// Reports whether a TCP connect to this machine over IPv4 on the port succeeds, that is,
        /// whether something is listening. Any failure, such as a refused connection or a name
        /// lookup error, returns false.
        /// </summary>
        public static bool IsPortUsing(int port)
        {            
             System.Net.Sockets.Socket sc = new System.Net.Sockets.Socket(System.Net.Sockets.AddressFamily.InterNetwork, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
             try
             {
                 sc.Connect(Environment.MachineName, port);
                 sc.Close();
             }
             catch (Exception)
             {
                 return false;
             }             
            return true;                        
        }
        
        /// <summary>
        /// Splits the version string on dots and parses the first two parts. For example, "17.5"
        /// gives major 17 and minor 5. A string with fewer than two parts, or with non-numeric
        /// parts, throws instead of returning.
        /// </summary>
        public static PellaRaVersionInfo  GetServerVersion()
        {
            PellaRaVersionInfo versionInfo = new PellaRaVersionInfo();

            StringBuilder bufferVersion = new StringBuilder();
            WinAPI.AsvGetVersion(bufferVersion);

            string[] versions = bufferVersion.ToString().Split('.');
            versionInfo.MajorVersion = int.Parse(versions[0]);
            versionInfo.MinorVersion = int.Parse(versions[1]);

            StringBuilder bufferBuildNumber = new StringBuilder();
            WinAPI.AsvGetBuildNumber(bufferBuildNumber);
            versionInfo.BuildNumber = int.Parse(bufferBuildNumber.ToString());

            return versionInfo;
        }

        /// <summary>
        /// Returns the raw column value, including DBNull. defaultValue is used only when the
        /// lookup throws, for example for an unknown column name.
        /// </summary>
        public static object GetDBFieldValueDefault(SqlDataReader reader, string columnName, object defaultValue)
        {
            try
            {
                return reader[columnName];
            }
            catch (Exception ex)
            {
                Logger.Current.WriteLog(string.Format("InstallationTool.GetDBFieldValueDefault(), get column {0} failed: {1}", columnName, ex.Message), LogLevel.ERROR);
                return defaultValue;
            }
        }

        /// <summary>
        /// DBNull maps to 0 rather than to defaultValue; defaultValue is returned only when the
        /// lookup or conversion throws.
        /// </summary>
        public static object GetDBFieldValueInt32(SqlDataReader reader, string columnName, object defaultValue)
        {
            try
            {
                object obj = reader[columnName];

                return (obj is DBNull) ? 0 : Convert.ToInt32(obj);
            }
            catch (Exception ex)
            {
                Logger.Current.WriteLog(string.Format("InstallationTool.GetDBFieldValueInt32(), get column {0} failed: {1}", columnName, ex.Message), LogLevel.ERROR);
                return defaultValue;
            }
        }

        /// <summary>
        /// defaultValue is ignored. DBNull, failures and any year before 1900 all yield 1900-01-01.
        /// For example, a stored 1753-01-01 comes back as 1900-01-01.
        /// </summary>
        public static object GetDBFieldValueDateTime(SqlDataReader reader, string columnName, object defaultValue)
        {
            DateTime dateTime = new DateTime(1900, 1, 1);

            try
            {
                object obj = reader[columnName];

                if (!(obj is DBNull))
                {
                    dateTime = Convert.ToDateTime(obj);

                    if (dateTime.Year < 1900)
                        dateTime = new DateTime(1900, 1, 1);
                }
            }
            catch (Exception ex)
            {
                Logger.Current.WriteLog(string.Format("InstallationTool.GetDBFieldValueDateTime(), get column {0} failed: {1}", columnName, ex.Message), LogLevel.ERROR);
            }

            return dateTime;
        }

        public static object GetDBFieldValueInt64(SqlDataReader reader, string columnName, object defaultValue)
        {
            try
            {
                object obj = reader[columnName];

                // The cast makes both branches long, so the boxed result is always an Int64.
                return (obj is DBNull) ? (Int64)0 : Convert.ToInt64(obj);
            }
            catch (Exception ex)
            {
                Logger.Current.WriteLog(string.Format("InstallationTool.GetDBFieldValueInt64(), get column {0} failed: {1}", columnName, ex.Message), LogLevel.ERROR);
                return defaultValue;
            }
        }

        /// <summary>
        /// DBNull maps to an empty string. Other values are trimmed and passed through
        /// ReplaceInvalidateUnicode before being returned.
        /// </summary>
        public static object GetDBFieldValueString(SqlDataReader reader, string columnName, object defaultValue)
        {
            try
            {
                object obj = reader[columnName];

                if (obj is DBNull)
                {
                    return string.Empty;
                }

                return ReplaceInvalidateUnicode(Convert.ToString(obj).Trim());
            }
            catch (Exception ex)
            {
                Logger.Current.WriteLog(string.Format("InstallationTool.GetDBFieldValueString(), get column {0} failed: {1}", columnName, ex.Message), LogLevel.ERROR);
                return defaultValue;
            }
        }

        public static object GetDBFieldValueGuid(SqlDataReader reader, string columnName, object defaultValue)
        {
            string value = string.Empty;
            try
            {
                object obj = reader[columnName];

                if (obj is DBNull)
                {
                    // DBNull produces a new random Guid on every call, so repeated reads of the
                    // same null column never give equal values.
                    return Guid.NewGuid();
                }

                value = ReplaceInvalidateUnicode(Convert.ToString(obj).Trim());               
            }
            catch (Exception ex)
            {
                Logger.Current.WriteLog(string.Format("InstallationTool.GetDBFieldValueString(), get column {0} failed: {1}", columnName, ex.Message), LogLevel.ERROR);
                return defaultValue;
            }

            // The Guid is constructed after the try block, so malformed text throws
            // FormatException to the caller instead of returning defaultValue.
            return new Guid(value);
        }

        /// <summary>
        /// Round-trips the text through UTF-16. The encoder's replacement fallback turns unpaired
        /// surrogate halves into U+FFFD and leaves all other characters unchanged.
        /// </summary>
        private static string ReplaceInvalidateUnicode(string input)
        {
            return Encoding.Unicode.GetString(Encoding.Unicode.GetBytes(input));
        }
    }
}
