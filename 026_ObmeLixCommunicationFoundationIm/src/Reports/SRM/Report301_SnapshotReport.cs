/*
 * Produces an HTML snapshot report of per-node CPU, disk, volume, memory, NIC and OS details under
 * the node filter. DoGenerate writes the header and filter line and then appends the table from
 * GenerateTable, which queries the snapshot data, converts it to a DataTable and derives the
 * column definitions from that table's own columns.
 */
using System;
using System.ComponentModel;

using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.CommunicationFoundation.Impl.Reports.Helpers;


namespace ObmeLix.CommunicationFoundation.Impl.Reports.SRM
{
    class Report301_SnapshotReport : DefaultReport
    {
        protected override string GetReportName()
        {            
            return WPFDashboard.ReportName_SnapshotReport;
        }

        protected override void DoGenerate(
            string destFolder, string mainFilename)
        {
            // generate report primary data            
            HtmlGenerator reportHtmlGen = new HtmlGenerator();            
            {
                reportHtmlGen.ReportName = GetReportName();
                reportHtmlGen.ReportDescription = WPFDashboard.ReportDesc_SnapshotReport;
                reportHtmlGen.ReportTime = DateTime.Now;                
                reportHtmlGen.Contents.Add("<p>" +
                    PrintTemplateUtil.GetNodeFilter(NodeFilter)
                    + "</p>"
                );
                // Generating the table makes the database call, so a DBErrorException here stops
                // the report before any file is written.
                reportHtmlGen.Contents.Add(GenerateTable());
            }            

            reportHtmlGen.GenrateToFile(destFolder + "\\" + mainFilename);            
        }

        // generate the content of table
        private string GenerateTable()
        {
            SnapShortR_SnapShortData[] array = null;
            try
            {
                // Any exception from the query is replaced by DBErrorException.
                array = this.dbService.SnapShortR_QuerySnapShortData(NodeFilter, BranchParameters);
            }
            catch (Exception)
            {
                throw new DBErrorException();
            }
            // The conversion runs outside the try block, so a failure inside it, such as a null
            // array reaching its foreach, is not turned into DBErrorException.
            System.Data.DataTable table = this.SnapShortR_SnapShortDataArrayToDataTable(array);
            
            HtmlGenerator htmlGen = new HtmlGenerator();
            return htmlGen.GenerateTableContent(
                GetDefaultTableColumnDefinitionFromDataTable(table),
                table);
        }

        /// <summary>
        /// Each header is simply the column name, which here is already a localized resource
        /// string. Alignment is never set, so each column keeps TableColumnDefinition's default
        /// alignment.
        /// </summary>
        private TableColumnDefinition[] GetDefaultTableColumnDefinitionFromDataTable(System.Data.DataTable dataTable)
        {
            TableColumnDefinition[] columnDefList = new TableColumnDefinition[dataTable.Columns.Count];
            int index = 0;
            foreach (System.Data.DataColumn column in dataTable.Columns)
            {
                columnDefList[index] = new TableColumnDefinition();
                columnDefList[index].DataColumnName = column.ColumnName;
                columnDefList[index].DisplayName = column.ColumnName;

                index++;
            }

            return columnDefList;
        }

        /// <summary>
        /// Cells are filled by position, so indexes 0 to 7 must follow the order of the Columns.Add
        /// calls. Because the column names are localized strings, two resources that translate to
        /// the same text would make Columns.Add throw DuplicateNameException.
        /// </summary>
        public System.Data.DataTable SnapShortR_SnapShortDataArrayToDataTable(SnapShortR_SnapShortData[] array)
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            dt.Columns.Add(WPFDashboard.TableColumn_NodeName, typeof(string));
            dt.Columns.Add(WPFDashboard.NodeCPU_NumberCPUs, typeof(int));
            dt.Columns.Add(WPFDashboard.TableColumn_CPUSpeed, typeof(int));
            dt.Columns.Add(WPFDashboard.TableColumn_Disks, typeof(int));
            dt.Columns.Add(WPFDashboard.TableColumn_Volumes, typeof(int));
            dt.Columns.Add(WPFDashboard.TableColumn_MemorySize, typeof(int));
            dt.Columns.Add(WPFDashboard.TableColumn_NIC, typeof(int));
            dt.Columns.Add(WPFDashboard.TableColumn_OS, typeof(string));
            foreach (SnapShortR_SnapShortData node in array)
            {
                System.Data.DataRow row = dt.NewRow();
                row[0] = node.NodeName;
                row[1] = node.NumCPUs;
                row[2] = node.CPUSpeed;
                row[3] = node.Disks;
                row[4] = node.Volumes;
                row[5] = node.MemorySize;
                row[6] = node.NicCards;
                row[7] = node.OSName;
                dt.Rows.Add(row);
            }
            return dt;
        }
    }
}
