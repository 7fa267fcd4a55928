/*
 * Describes a farm hierarchy for XmlSerializer: a web service holds web applications, which hold
 * content databases, which hold site maps. Helpers read a connection prefix from the registry and
 * look up a content database's data and log file paths. GetSPSContentDBInfo appends the object's
 * Name to the given dsn, opens that connection, and runs the two sysfiles queries built by
 * SpsDBReader. It stores each returned filename into MDFInfo and LDFInfo. The XmlInclude
 * attributes declare the concrete types placed in the untyped ArrayList members.
 */
using System;
using System.Xml.Serialization;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using Microsoft.Win32;

namespace SPS_DBUtility
{
    public class SPSDBConnectionInfo 
    {
        public static string GetDSNInfoFromRegistry(string dsnRegistryHivePath)
        {
            // Registry.GetValue returns null only when the key is missing. A missing "DSN" value
            // yields the "" default, which takes the first branch and also returns an empty
            // string.
            object dsn = Registry.GetValue(dsnRegistryHivePath, "DSN", "");

            if (dsn != null)
            {
                Console.WriteLine(@"SPSDBConInfo::GetDsn(""" + dsnRegistryHivePath + @""" - ");
                Console.WriteLine(@"                """ + dsn.ToString() + @""")");
                return dsn.ToString();
            }
            else
            {
                Console.WriteLine(@"SPSDBConInfo::GetDsn(""" + dsnRegistryHivePath + @""" failed ");
                return String.Empty;
            }
        }
    }

    /// <summary>
    /// FileName is null until GetSPSContentDBInfo sets it from a sysfiles row.
    /// </summary>
    public abstract class SPSDBInfoBase
    {
        public string FileName;
    }

    public class SPSMDFInfo : SPSDBInfoBase
    {
    }

    public class SPSLDFInfo : SPSDBInfoBase 
    {
    }

    public class SPSObjectInfo
    {
        public string Id = "";
        public string Name = "";
        public string ClassId = "";
        public string ParentId = "";
        /// <summary>
        /// Properties is kept in memory but left out of the XML output.
        /// </summary>
        [XmlIgnore]
        public string Properties = "";
    }

    public class SPSSiteMap
    {
        public string Id = "";
        public string ApplicationId = "";
        public string DatabaseId = "";
        public bool HostHeaderIsSiteName = false;
        public string Path = "";
    }

    /// <summary>
    /// The serializer must know SPSSiteMap because SiteMapList is typed only as ArrayList.
    /// </summary>
    [XmlInclude(typeof(SPSSiteMap))]
    public class SPSContentDBInfo : SPSObjectInfo 
    {
        public ArrayList SiteMapList;
        public bool UseHostHeader = false;

        public SPSMDFInfo MDFInfo;
        public SPSLDFInfo LDFInfo;
        public string MetaDataFileName = "";

        /// <summary>
        /// Creates the nested objects up front, so GetSPSContentDBInfo can assign their FileName
        /// without null checks.
        /// </summary>
        public SPSContentDBInfo() 
        {
            MDFInfo = new SPSMDFInfo();
            LDFInfo = new SPSLDFInfo();
            SiteMapList = new ArrayList();
        }

        public void GetSPSContentDBInfo(string dsn)
        {
            // The dsn is used as a prefix. The caller's string must end so that appending the
            // database name completes a valid connection string.
            string conString = dsn + Name;
            SqlConnection sqlConnect = new SqlConnection(conString);
            Console.WriteLine(@"                GetSPSContentDBInfo SqlConnection.Open(""" + sqlConnect.ConnectionString + @""")");
            // Opening happens outside the try blocks, so a connection failure propagates to the
            // caller.
            sqlConnect.Open();
            
            // Each lookup has its own try block, so a failed data-file query does not stop the
            // log-file query.
            try
            {
                String MDFSQLComm = SpsDBReader.MDFSQLCommand(Name);
                SqlDataAdapter dataAdapter = new SqlDataAdapter();
                SqlCommand databaseInfoSqlCmd = new SqlCommand(MDFSQLComm, sqlConnect);
                databaseInfoSqlCmd.CommandType = CommandType.Text;
                dataAdapter.SelectCommand = databaseInfoSqlCmd;

                DataSet dataSet = new DataSet();
                dataAdapter.Fill(dataSet);

                DataTable dataTable = dataSet.Tables[0];
                // If no sysfiles row matches, Rows[0] throws. The exception is printed and
                // FileName stays null.
                DataRow drw = dataTable.Rows[0];
                MDFInfo.FileName = (String)drw["filename"];
                Console.WriteLine(@"                GetSPSContentDBInfo(""" + Name + @""") ... MDF:""" + MDFInfo.FileName + @"""");
            }
            catch (System.Exception exc)
            {
                Console.WriteLine("\n!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
                Console.WriteLine(@"GetSPSContentDBInfo - MDF ...");
                Console.WriteLine(exc);
            }

            try
            {
                // The log file is matched under the database name plus "_log".
                String LDFSQLComm = SpsDBReader.LDFSQLCommand(Name);
                SqlDataAdapter dataAdapter = new SqlDataAdapter();
                SqlCommand databaseInfoSqlCmd = new SqlCommand(LDFSQLComm, sqlConnect);
                databaseInfoSqlCmd.CommandType = CommandType.Text;
                dataAdapter.SelectCommand = databaseInfoSqlCmd;

                DataSet dataSet = new DataSet();
                dataAdapter.Fill(dataSet);

                DataTable dataTable = dataSet.Tables[0];
                DataRow drw = dataTable.Rows[0];
                LDFInfo.FileName = (String)drw["filename"];
                Console.WriteLine(@"                GetSPSContentDBInfo(""" + Name + @""") ... LDF:""" + LDFInfo.FileName + @"""");
            }
            catch (System.Exception exc)
            {
                Console.WriteLine("\n!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
                Console.WriteLine(@"GetSPSContentDBInfo - MDF ...");
                Console.WriteLine(exc);
            }

            sqlConnect.Close();
        }
    }

    /// <summary>
    /// Declares SPSContentDBInfo as a type that may appear in ContentDBList.
    /// </summary>
    [XmlInclude(typeof(SPSContentDBInfo))] 
    public class SPSWebApplication : SPSObjectInfo 
    {
        public ArrayList ContentDBList;

        public SPSWebApplication() 
        {
            ContentDBList = new ArrayList();
        }
    }

    /// <summary>
    /// Declares SPSWebApplication as a type that may appear in WebAppList.
    /// </summary>
    [XmlInclude(typeof(SPSWebApplication))] 
    public class SPSWebService : SPSObjectInfo 
    {
        /// <summary>
        /// Created empty in the constructor, so it always serializes as an element.
        /// </summary>
        public SPSObjectInfo SPSFarm;
        public ArrayList WebAppList;

        public SPSWebService() 
        {
            WebAppList = new ArrayList();
            SPSFarm = new SPSObjectInfo();
        }
    }
}
