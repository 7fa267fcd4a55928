/*
 * Builds an HTML report of virtual machines that have recovery points within a number of recent
 * days. DoGenerate and GenerateTable each read the LastDays and VMType parameters themselves;
 * DoGenerate uses them only for the filter description. GenerateTable queries the database service
 * and drops records with no recovery points. It then merges records that share a node name,
 * keeping one record per node and joining their proxies. The rows go into a DataTable whose column
 * names are the localized headings, and the column definitions are derived from that table.
 */
using ObmeLix.CommunicationFoundation.Impl.Reports.Helpers;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Util;
using Common.Utilities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ObmeLix.CommunicationFoundation.Impl.Reports.SRM
{
    class Report310_VMRPReport : DefaultReport
    {
        protected override string GetReportName()
        {
            return WPFDashboard.ReportName_VirtualRecoveryPointReport;
        }

        /// <summary>
        /// An integer outside the three handled values maps to an empty string, so the description
        /// shows the label with nothing after it.
        /// </summary>
        private string GetStringFromVMType(ObmeLix.CommunicationFoundation.TransferObject.VMType type)
        {
            switch (type)
            {
                case ObmeLix.CommunicationFoundation.TransferObject.VMType.All:
                    return WPFDashboard.VMR_VMType_All;
                case ObmeLix.CommunicationFoundation.TransferObject.VMType.EvteTo:
                    return WPFDashboard.VMR_VMType_EvteTo;
                case ObmeLix.CommunicationFoundation.TransferObject.VMType.HyperV:
                    return WPFDashboard.VMR_VMType_HyperV;
                default:
                    return string.Empty;
            }
        }

        protected override void DoGenerate(string destFolder, string mainFilename)
        {
            // int.Parse throws if the stored value is not an integer, and nothing here catches it.
            // The cast to VMType accepts any integer, including ones with no named value.
            int lastDays = int.Parse(paramList.GetValue(ReportParameters.LastDays, ReportParameterDefaultValues.LastDays));
            VMType vmType = (VMType)int.Parse(paramList.GetValue(ReportParameters.VMType, ReportParameterDefaultValues.VMType));

            // paramter description display
            List<string> filterDescList = new List<string>();
            filterDescList.Add(string.Format("{0} {1} {2}", WPFDashboard.Last, lastDays, WPFDashboard.days));
            filterDescList.Add(string.Format("{0} {1}", WPFDashboard.VMR_VMType, GetStringFromVMType(vmType)));
            filterDescList.AddRange(DashboardFilterUtil.GetNodeFilters(NodeFilter));

            // parpare generator
            HtmlGenerator gen = new HtmlGenerator();
            gen.ReportName = GetReportName();
            gen.ReportDescription = WPFDashboard.ReportDesc_VirtualRecoveryPointReport;
            gen.ReportTime = System.DateTime.Now;

            gen.Contents.Add("<p>" + gen.GenerateFilterDescription(filterDescList) + "</p>");
            gen.Contents.Add(GenerateTable());

            gen.GenrateToFile(destFolder + "\\" + mainFilename);
        }

        private string GenerateTable()
        {
            // The parameters are read again rather than passed in, so both methods see the same
            // values only while paramList is unchanged between the two calls.
            int lastDays = int.Parse(paramList.GetValue(ReportParameters.LastDays, ReportParameterDefaultValues.LastDays));
            VMType vmType = (VMType)int.Parse(paramList.GetValue(ReportParameters.VMType, ReportParameterDefaultValues.VMType));

            // query database
            VMR_VirtualMachineStatus[] nodeStatusArray = null;
            try
            {
                nodeStatusArray = dbService.VMR_QueryVirtualMachineStatus(NodeFilter, lastDays, vmType, BranchParameters);

                // Records with a RecoveryPointNum of zero are removed before merging, so a node
                // whose records all have zero recovery points does not appear at all.
                nodeStatusArray = Array.FindAll(nodeStatusArray, delegate(ObmeLix.CommunicationFoundation.TransferObject.VMR_VirtualMachineStatus item)
                {
                    return item.RecoveryPointNum != 0;
                });

                // merge proxies
                nodeStatusArray = MergeProxies(nodeStatusArray);
            }
            catch
            {
                // Any exception from the query, the filter or the merge becomes a
                // DBErrorException.
                throw new DBErrorException();
            }

            // The localized headings serve as the column names. The values in each row array below
            // must stay in the same order as these columns.
            DataTable dt = new DataTable();
            dt.Columns.Add(WPFDashboard.TableColumn_NodeName);
            dt.Columns.Add(WPFDashboard.TableColumn_PhysicalMachine);
            dt.Columns.Add(WPFDashboard.TableColumn_VirtualCenter);
            dt.Columns.Add(WPFDashboard.TableColumn_Proxy);
            dt.Columns.Add(WPFDashboard.TableColumn_VMType);
            dt.Columns.Add(WPFDashboard.TableColumn_OS);
            dt.Columns.Add(WPFDashboard.TableColumn_VMRecoveryType);
            dt.Columns.Add(WPFDashboard.RecoveryPoints_MostRecentRecoveryPoint);
            dt.Columns.Add(WPFDashboard.TableColumn_VMLastBackupStatus);

            if (nodeStatusArray != null)
            {
                foreach (VMR_VirtualMachineStatus status in nodeStatusArray)
                {
                    // An empty virtual center or proxy is shown as NotAvailable. A DateTime equal
                    // to default(DateTime) stands for no recovery point time and is shown the same
                    // way. Any other time uses DateTime.ToString with the current culture.
                    dt.Rows.Add(new object[]
                    {
                        status.NodeName,
                        status.PhysicalMachine,
                        string.IsNullOrEmpty(status.VirtualCenter) ? WPFDashboard.NotAvailable : status.VirtualCenter,
                        string.IsNullOrEmpty(status.Proxy) ? WPFDashboard.NotAvailable : status.Proxy,
                        VMUtil.VMTypeToString(status.Type),
                        VMUtil.OSTypeToString(status.OSType),
                        VMUtil.RecoveryTypeToString(status.MostRecentRecoveryType),
                        status.MostRecentRecoveryPoint == default(DateTime) ? WPFDashboard.NotAvailable : status.MostRecentRecoveryPoint.ToString(),
                        JSStatusExtentionUtil.ToString(status.MostRecentStatus)
                    });
                }
            }

            HtmlGenerator gen = new HtmlGenerator();
            return gen.GenerateTableContent(GetDefaultTableColumnDefinitionFromDataTable(dt), dt);
        }

        /// <summary>
        /// Makes one definition per column, in column order, using the column name as both data
        /// name and heading. Alignment is left at TableColumnDefinition's default.
        /// </summary>
        private TableColumnDefinition[] GetDefaultTableColumnDefinitionFromDataTable(DataTable dataTable)
        {
            TableColumnDefinition[] columnDefs = new TableColumnDefinition[dataTable.Columns.Count];
            int i = 0;
            foreach (DataColumn column in dataTable.Columns)
            {
                columnDefs[i] = new TableColumnDefinition();
                columnDefs[i].DataColumnName = column.ColumnName;
                columnDefs[i].DisplayName = column.ColumnName;
                i++;
            }

            return columnDefs;
        }

        /// <summary>
        /// Keeps the first record for each NodeName and changes it in place; later records with the
        /// same name add only their Proxy. Example: records (A, ""), (A, "p1"), (A, "p2") give one
        /// record for A whose Proxy is "p1", then "p1" + NewLine + "p2". All other fields of later
        /// duplicates are dropped. NodeName is compared case-sensitively, and a null NodeName
        /// throws from the dictionary.
        /// </summary>
        private VMR_VirtualMachineStatus[] MergeProxies(VMR_VirtualMachineStatus[] originalData)
        {
            Dictionary<string, VMR_VirtualMachineStatus> machineNameStatusMap = new Dictionary<string, VMR_VirtualMachineStatus>();

            foreach (VMR_VirtualMachineStatus status in originalData)
            {
                if (machineNameStatusMap.ContainsKey(status.NodeName))
                {
                    // A proxy is only added when it is non-empty; it replaces an empty kept proxy,
                    // otherwise it is appended to the kept one.
                    if (!string.IsNullOrEmpty(status.Proxy) && string.IsNullOrEmpty(machineNameStatusMap[status.NodeName].Proxy))
                    {
                        machineNameStatusMap[status.NodeName].Proxy = status.Proxy;
                    }
                    else if (!string.IsNullOrEmpty(status.Proxy))
                    {
                        machineNameStatusMap[status.NodeName].Proxy = machineNameStatusMap[status.NodeName].Proxy + System.Environment.NewLine + status.Proxy;
                    }
                }
                else
                {
                    machineNameStatusMap[status.NodeName] = status;
                }
            }

            // Output order comes from the dictionary's Values enumeration, which is not documented
            // to match the input order.
            return machineNameStatusMap.Values.ToArray();
        }
    }
}
