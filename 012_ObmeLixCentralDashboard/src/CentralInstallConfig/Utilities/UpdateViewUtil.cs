/*
 * Rebuilds the dash_ views in the central database so that each one combines, with UNION ALL, the
 * per-branch copies of one table for every branch whose status is not 6. ViewList, filled once by
 * the static constructor, names the table suffixes. Update first drops every existing dash_ view
 * for those names, then reads the branch IDs, then creates each view again. All statements run on
 * the caller's connection inside the caller's transaction, and any SQL error propagates, leaving
 * commit or rollback to the caller.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;

namespace ObmeLix.CentralDashboard.CentralInstallConfig.Utilities
{
    class UpdateViewUtil
    {
        /// <summary>
        /// Each entry needs a table named branch_000_ plus the entry, and one more for every listed
        /// branch, or creating that view fails.
        /// </summary>
        private static List<string> ViewList;
        static UpdateViewUtil()
        {
            ViewList = new List<string>();
            ViewList.Add("ashost");
            ViewList.Add("asjob");
            ViewList.Add("asjobmap");
            ViewList.Add("aslogw");
            ViewList.Add("asnode");
            ViewList.Add("aspathname");
            ViewList.Add("aspathnamew");
            ViewList.Add("aspool");
            ViewList.Add("assguid");
            ViewList.Add("asstaging");
            ViewList.Add("astape");
            ViewList.Add("astopology");
            ViewList.Add("astpses");
            ViewList.Add("asvmtopology");
            ViewList.Add("astpdrv");
            ViewList.Add("astpdrv_ext");
            ViewList.Add("as_custom_group");
            ViewList.Add("as_custom_group_map");
            ViewList.Add("asvmware");

            //WCF tables
            ViewList.Add("tbl_wcf_agentInfo");
            ViewList.Add("tbl_wcf_cpuInfo");
            ViewList.Add("tbl_wcf_diskInfo");
            ViewList.Add("tbl_wcf_fibercardInfo");
            ViewList.Add("tbl_wcf_fragment_record");
            ViewList.Add("tbl_wcf_ipInfo");
            ViewList.Add("tbl_wcf_map_disk2volume");
            ViewList.Add("tbl_wcf_memInfo");
            ViewList.Add("tbl_wcf_nicInfo");
            ViewList.Add("tbl_wcf_node");
            ViewList.Add("tbl_wcf_node2host");
            ViewList.Add("tbl_wcf_osInfo");
            ViewList.Add("tbl_wcf_volumeInfo");

            ViewList.Add("tbl_wcf_component2license");
            ViewList.Add("tbl_wcf_appTrending");
            ViewList.Add("tbl_wcf_cpuTrending");
            ViewList.Add("tbl_wcf_memTrending");
            ViewList.Add("tbl_wcf_nicTrending");
            ViewList.Add("tbl_wcf_phydskTrending");
            ViewList.Add("tbl_wcf_swInfo");
            ViewList.Add("tbl_wcf_swpatchInfo");
            ViewList.Add("tbl_wcf_unchgfile_info");
            ViewList.Add("tbl_wcf_unchgfile_policy");
            ViewList.Add("tbl_wcf_volTrending");

            ViewList.Add("as_ex_exchangeinfo");

            ViewList.Add("aspathnameview_u");
        }

        public static void Update(SqlConnection conn, SqlTransaction transaction)
        {
            string cmdText = string.Empty;

            for (int i = 0; i < ViewList.Count; i++ )
            {
                // Dropping only when sys.views has the name keeps this step from failing on a
                // first run where no dash_ view exists yet.
                cmdText = string.Format(
                            "if exists( select * from sys.views where name='dash_{0}' )\r\n" +
                            "                                                begin\r\n" +
                            "                                                drop view [dash_{0}]\r\n" +
                            "                                                end\r\n" +
                            "                                                ", ViewList[i]);

                SqlCommand create = new SqlCommand(cmdText, conn);
                create.Transaction = transaction;
                // ConnectionTimeout is the connection's login timeout in seconds, reused here as
                // the limit for each statement.
                create.CommandTimeout = conn.ConnectionTimeout;
                create.ExecuteNonQuery();
            }

            SqlDataAdapter daBranch = new SqlDataAdapter(
                                    "SELECT [ID]\r\n" +
                                    "                                      ,[UUID]\r\n" +
                                    "                                      ,[BranchName]                                      \r\n" +
                                    "                                      ,[Status]\r\n" +
                                    "                                      ,[ServerName]\r\n" +
                                    "                                      ,[Location]\r\n" +
                                    "                                      ,[Contact]\r\n" +
                                    "                                      ,[LastConnection]\r\n" +
                                    "                                      ,[Description]\r\n" +
                                    "                                      ,[Comments]\r\n" +
                                    "                                  FROM [asdb_central].[dbo].[dash_branchsite] WHERE [Status] != 6                                    \r\n" +
                                    "                                ", conn);
            // The branch list is read through the same transaction after the drops, so it sees any
            // branch rows the caller changed in that transaction.
            daBranch.SelectCommand.Transaction = transaction;
            DataSet dsBranch = new DataSet();
            daBranch.Fill(dsBranch);

            for (int i = 0; i < ViewList.Count; i++ )
            {
                cmdText= string.Format("Create View [dash_{0}] as \r\n", ViewList[i]);
                // The first SELECT always covers the fixed branch_000 table with cdb_branch_id 0,
                // so with no qualifying branches a view holds only that table's rows.
                cmdText += string.Format("Select cast({2} as bigint) as cdb_branch_id, * from [{0}].[dbo].[branch_{2}_{1}] \r\n", "asdb_central", ViewList[i], "000");
                for (int j = 0; j < dsBranch.Tables[0].Rows.Count; j++)
                {
                    cmdText += "Union All \r\n";
                    // For branch ID 7 and asjob this adds cast(7 as bigint) from branch_007_asjob;
                    // D3 pads to at least three digits, so ID 1234 gives branch_1234_asjob. The
                    // (long) unboxing throws unless ID comes back as bigint, and SELECT * under
                    // UNION ALL needs every branch table of one name to have the same column count
                    // and compatible types.
                    cmdText += string.Format("Select cast({2} as bigint) as cdb_branch_id, * from [{0}].[dbo].[branch_{2:D3}_{1}] \r\n",
                        "asdb_central",
                        ViewList[i],
                        (long)(dsBranch.Tables[0].Rows[j]["ID"]));
                }

                SqlCommand create = new SqlCommand(cmdText, conn);
                create.Transaction = transaction;
                create.CommandTimeout = conn.ConnectionTimeout;
                create.ExecuteNonQuery();
            }
        }
    }

    /// <summary>
    /// Upgrade failure carrying a numeric code alongside the message.
    /// </summary>
    class UpgradeException : Exception
    {
        public UpgradeException(string msg, int errCode)
            : base(msg)
        {
            ErrorCode = errCode;
        }

        public int ErrorCode { get; set; }

        // The upgrade exit codes the callers name.
        public const UpgradeRetValues ERROR_NONE = UpgradeRetValues.RET_SUCCESS;
        public const UpgradeRetValues ERROR_BACKUP_FAILED = UpgradeRetValues.RET_UPGRADE_DATABASE_FAILED;
        public const UpgradeRetValues ERROR_CREATE_DB_FOR_BRANCH_FAILED = UpgradeRetValues.RET_CREATE_DATABASE_FOR_BRANCH_FAILED;
    }

    /// <summary>
    /// Describes one column handled during an upgrade: its name, its SQL type, how its value is
    /// read from a SqlDataReader, and a default value with a switch for using it.
    /// </summary>
    class ColumnForUpgrade
    {
        public ColumnForUpgrade()
        {
            UseDefaultValue = false;
            // Reads go through Helper.GetDBFieldValueDefault unless a caller assigns another
            // GetDBValue.
            GetDBValue = new GetDBFieldValue(Helper.GetDBFieldValueDefault);
        }

        public string ColumnName { get; set; }

        public SqlDbType DatabaseType { get; set; }

        public delegate object GetDBFieldValue(SqlDataReader reader, string columnName, object defaultValue);
        public GetDBFieldValue GetDBValue { get; set; }

        public object DefaultValue { get; set; }

        public bool UseDefaultValue { get; set; }
    }
}
