/*
 * Builds SQL Server connection strings from server settings that are re-read on each
 * ConnectionString read. The first read creates a PellaRaInfo through GetPellaRaInfo, and later
 * reads call RefreshDBInfo on that cached object. Either way, the instance name, auth type and
 * account are copied into this object's own properties, while DBName and Timeout stay as the
 * caller set them. Failures are logged, and the previous values are kept.
 * BranchDBConnectionStringTemplate uses whatever values the last read left, without refreshing
 * them.
 */
using System;
using System.Data.SqlClient;

namespace ObmeLix.CentralDashboard.RemotingService
{
    public class DB
    {
        public PellaRaInfo PellaRa { get; set; }

        public string Instance { get; set; }
        /// <summary>
        /// 1 selects a SQL login with Username and Password; any other value, including the 0 set
        /// for Windows auth, selects integrated security.
        /// </summary>
        public int AuthType { get; set; }
        public string Password { get; set; }
        public string Username { get; set; }

        public string DBName { get; set; }

        public string DBFilePath { get; set; }
        public string BCPFilePath { get; set; }

        public int Timeout { get; set; }

        public string ConnectionString
        {
            get
            {
                if (PellaRa == null)
                {
                    PellaRa = PellaRaInfo.GetPellaRaInfo();
                    if (PellaRa != null)
                    {
                        Instance = PellaRa.DBInstanceName;
                        AuthType = PellaRa.AuthType == SQLAuthType.Windows ? 0 : 1; //windows authentication
                        Username = PellaRa.DBUsername;
                        Password = PellaRa.DBPassword;
                    }
                    else
                    {
                        // GetPellaRaInfo reports failure only as null, so no cause can be logged
                        // here. PellaRa stays null, so the next read retries from scratch, while
                        // this read builds its string from whatever the properties already hold.
                        LogWriter logWriter = new LogWriter();
                        logWriter.Write("DBSetting, refresh PellaRa database info failed.", LogLevel.ERROR);
                    }
                }
                else
                {
                    try
                    {
                        // RefreshDBInfo sets the PellaRaInfo fields one by one as it reads them.
                        // Any throw skips the four copies below, so this object keeps its previous
                        // values even if the cached object was partly updated.
                        PellaRa.RefreshDBInfo();
                        Instance = PellaRa.DBInstanceName;
                        AuthType = PellaRa.AuthType == SQLAuthType.Windows ? 0 : 1; //windows authentication
                        Username = PellaRa.DBUsername;
                        Password = PellaRa.DBPassword;
                    }
                    catch (PellaRaInfo.ReadPellaRaException ex)
                    {
                        LogWriter logWriter = new LogWriter();
                        logWriter.Write(string.Format("DBSetting, refresh PellaRa database info failed, return code = {0}, error message: {1}", (int)ex.ErrorCode, ex.Message), LogLevel.ERROR);
                    }
                    catch (Exception ex)
                    {
                        LogWriter logWriter = new LogWriter();
                        logWriter.Write("DBSetting, refresh PellaRa database info failed, error message: " + ex.Message, LogLevel.ERROR);
                    }
                }

                if (AuthType == 1)
                {
                    return string.Format("uid={0}; pwd={1}; server={2}; database={3}; connection timeout={4}", Username, Password, Instance, DBName, Timeout);
                }
                else
                {
                    return string.Format("Integrated Security=True; server={0}; database={1}; connection timeout={2}", Instance, DBName, Timeout);
                }
            }
        }

        /// <summary>
        /// Same layout as ConnectionString, but the database slot holds a literal {0} for a later
        /// string.Format with a branch database name. For example, formatting the result with "B1"
        /// yields "database=B1". This property does not refresh anything, so it reflects the values
        /// from the last ConnectionString read or from direct assignment.
        /// </summary>
        public string BranchDBConnectionStringTemplate
        {
            get
            {
                if (AuthType == 1)
                {
                    return string.Format("uid={0}; pwd={1}; server={2}; database={3}; connection timeout={4}", Username, Password, Instance, "{0}", Timeout);
                }
                else
                {
                    return string.Format("Integrated Security=True; server={0}; database={1}; connection timeout={2}", Instance, "{0}", Timeout);
                }
            }
        }
    }
}
