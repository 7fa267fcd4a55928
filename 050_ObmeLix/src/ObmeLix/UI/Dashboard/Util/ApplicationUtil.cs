/*
 * Turns application types and version numbers into localized display names taken from the resource
 * class. TypeToString maps each enum value to a label. GetDisplayName handles three cases: a null
 * detail gives an empty string, SQL Server is passed to GetSqlServerDisplayName, and every other
 * type gets its label, plus the Oracle major version and the instance name when those apply. SQL
 * Server labels add a release name looked up by major version in a static table, which the static
 * constructor fills.
 */
using System.Collections.Generic;
using System.Text;
using ObmeLix.CommunicationFoundation.TransferObject;

namespace ObmeLix.UI.Dashboard.Util
{
    public static class ApplicationUtil
    {
        /// <summary>
        /// Maps SQL Server major versions 7 to 11 to their release labels. Only the static
        /// constructor writes to it and only GetSqlServerDisplayName reads it, so any other major
        /// version has no entry.
        /// </summary>
        private static Dictionary<int, string> _sqlDisplayNameMap;

        /// <summary>
        /// Convert application type to string
        /// </summary>
        /// <param name="type">application type</param>
        public static string TypeToString(ApplicationType type)
        {
            // Any value not listed here, including an integer cast to the enum, falls to the
            // default and gets the unknown-version label.
            switch(type)
            {
                case ApplicationType.All:
                    return Resource.WPFDashboard.AppName_All;
                case ApplicationType.SQLServer:
                    return Resource.WPFDashboard.AppName_SQLServer;
                case ApplicationType.Exchange:
                    return Resource.WPFDashboard.AppName_Exchange;
                case ApplicationType.SharePoint:
                    return Resource.WPFDashboard.AppName_SharePoint;
                case ApplicationType.Oracle:
                    return Resource.WPFDashboard.AppName_Oracle;
                case ApplicationType.Lotus:
                    return Resource.WPFDashboard.AppName_Lotus;
                case ApplicationType.Sybase:
                    return Resource.WPFDashboard.AppName_Sybase;
                case ApplicationType.Informix:
                    return Resource.WPFDashboard.AppName_Informix;
                case ApplicationType.SAP:
                    return Resource.WPFDashboard.AppName_Sap;
                case ApplicationType.HyperV:
                    return Resource.WPFDashboard.AppName_HyperV;
                case ApplicationType.VM:
                    return Resource.WPFDashboard.AppName_VM;
                default:
                    return Resource.WPFDashboard.AppName_UnknownVersion;
             }

        }

        /// <summary>
        /// Runs once before the first use of any member, so the table is filled before
        /// GetSqlServerDisplayName can read it.
        /// </summary>
        static ApplicationUtil()
        {
            _sqlDisplayNameMap = new Dictionary<int, string>();
            _sqlDisplayNameMap.Add(7, "7");
            _sqlDisplayNameMap.Add(8, "2000");
            _sqlDisplayNameMap.Add(9, "2005");
            _sqlDisplayNameMap.Add(10, "2008");
            _sqlDisplayNameMap.Add(11, "2012");
        }


        /// <summary>
        /// Get Application display name based on application type, major version and minor version
        /// </summary>
        /// <param name="detail">application detail</param>
        public static string GetDisplayName(ApplicationDetails detail)
        {
            if (detail == null)
            {
                return string.Empty;
            }

            // SQL Server returns early, so its InstanceName is never appended.
            if (detail.Type == ApplicationType.SQLServer)
            {
                return GetSqlServerDisplayName(detail.MajorVersion, detail.MinorVersion);
            }

            StringBuilder result = new StringBuilder();
            result.Append(TypeToString(detail.Type));
            // Only Oracle shows a major version, and only when it is positive. For example, Oracle
            // with major 11 and instance "ORCL" gives the Oracle label, then " 11", then "
            // (ORCL)".
            if (detail.Type == ApplicationType.Oracle && detail.MajorVersion > 0)
            {
                result.Append(" ");
                result.Append(detail.MajorVersion.ToString());
            }
            // A null or empty instance name adds no parentheses.
            if (!string.IsNullOrEmpty(detail.InstanceName))
            {
                result.Append(" (");
                result.Append(detail.InstanceName);
                result.Append(")");
            }


            return result.ToString();
        }

        public static string GetSqlServerDisplayName(int majorVersion, int minorVersion)
        {
            // minorVersion is never read. A major version with no entry, such as 12, gives the
            // bare SQL Server label instead of throwing; 10 gives the label, a space and "2008".
            if (!_sqlDisplayNameMap.ContainsKey(majorVersion))
            {
                return Resource.WPFDashboard.AppName_SQLServer;
            }

            return string.Format("{0} {1}", Resource.WPFDashboard.AppName_SQLServer, _sqlDisplayNameMap[majorVersion]);
        }
    }
}
