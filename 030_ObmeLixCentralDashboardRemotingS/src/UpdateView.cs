/*
 * Recreates the dash_ views in the central database so each one unions a base table across all
 * branches. Update runs inside the caller's transaction. It first drops every existing dash_ view
 * named in the list, then reads the branch rows whose Status is not 6. It then creates each view
 * over branch_000_<name>, followed by one branch_<ID>_<name> table per branch. The static
 * constructor fills ViewList once.
 */
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace ObmeLix.CentralDashboard.RemotingService
{
    public class UpdateView
    {
        /// <summary>
        /// ViewList's field initializer runs before this body, so the list exists when Add is
        /// called, even though it is declared further down.
        /// </summary>
        static UpdateView()
        {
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
            string strQuery = string.Empty;
            int i, j;

            for (i = 0; i < ViewList.Count; i++)
            {
                // All views are dropped before any are recreated, so every view is rebuilt from
                // the current branch list.
                strQuery = string.Format(@"if exists( select * from sys.views where name='dash_{0}' )
                                                begin
                                                drop view [dash_{0}]
                                                end
                                                ", ViewList[i]);

                using (var cmd = new SqlCommand(strQuery, conn))
                {
                    cmd.Transaction = transaction;
                    cmd.CommandTimeout = RemotingWrapperImpl.serverConfig.DB.Timeout;
                    cmd.ExecuteNonQuery();
                }
            }

            SqlDataAdapter adapter = new SqlDataAdapter(@"SELECT [ID]
                                      ,[UUID]
                                      ,[BranchName]                                      
                                      ,[Status]
                                      ,[ServerName]
                                      ,[Location]
                                      ,[Contact]
                                      ,[LastConnection]
                                      ,[Description]
                                      ,[Comments]
                                  FROM [asdb_central].[dbo].[dash_branchsite] WHERE [Status] != 6                                    
                                ", conn);
            // The adapter's command must carry the transaction, since SqlClient refuses to run a
            // command on a connection with a pending local transaction unless it is set.
            adapter.SelectCommand.Transaction = transaction;
            DataSet dataSet = new DataSet();
            adapter.Fill(dataSet);

            for (i = 0; i < ViewList.Count; i++)
            {
                strQuery = string.Format("Create View [dash_{0}] as \r\n", ViewList[i]);
                // Example for ashost with branches 1 and 12: the view selects 000 (cast to 0) from
                // branch_000_ashost, then unions 1 from branch_001_ashost and 12 from
                // branch_012_ashost. The D3 format pads the ID to three digits in the table name
                // only. Every table in a view needs matching columns, since each part selects *.
                strQuery += string.Format("Select cast({2} as bigint) as cdb_branch_id, * from [{0}].[dbo].[branch_{2}_{1}] \r\n", "asdb_central", ViewList[i], "000");
                for (j = 0; j < dataSet.Tables[0].Rows.Count; j++)
                {
                    strQuery += "Union All \r\n";
                    // The ID column must hold a long (bigint); any other type makes the unboxing
                    // cast throw.
                    strQuery += string.Format("Select cast({2} as bigint) as cdb_branch_id, * from [{0}].[dbo].[branch_{2:D3}_{1}] \r\n", "asdb_central", ViewList[i], (long)dataSet.Tables[0].Rows[j]["ID"]);
                }

                using (var cmd = new SqlCommand(strQuery, conn))
                {
                    cmd.Transaction = transaction;
                    cmd.CommandTimeout = RemotingWrapperImpl.serverConfig.DB.Timeout;
                    cmd.ExecuteNonQuery();
                }
            }
        }

        private static List<string> ViewList = new List<string>();
    }
}
