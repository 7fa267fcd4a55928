/*
 * Builds a fiber card report made of a pie chart of card counts per manufacturer and an HTML table
 * with one row per card. GenerateChart and GenerateTable each fetch the card list from dbService
 * on their own. Each replaces empty text fields with the resource's "undetected" text and turns
 * any fetch failure into a DBErrorException. The chart side counts cards per manufacturer into a
 * two-column DataTable and colours the slices, most frequent first, before passing them to
 * ChartGenerator. The table side copies each card into a DataTable whose column names match the
 * static column definitions used by HtmlGenerator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObmeLix.CommunicationFoundation.Impl.Reports.Helpers;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.CommunicationFoundation.TransferObject;
using System.Windows.Media;
using System.Data;

using Infragistics.Windows.Chart;
namespace ObmeLix.CommunicationFoundation.Impl.Reports.SRM
{
    class Report308_FiberCardReport : DefaultSRMReport
    {
        /// <summary>
        /// Edits the fetched objects in place, so later grouping and the table see the replacement
        /// text instead of null or "". For example, two cards with no manufacturer end up counted
        /// together under the undetected label. A null array is left alone.
        /// </summary>
        private void HandleUndetectedInformation(FCR_FiberCardInfo[] data)
        {
            if (data != null)
            {
                foreach (var a in data)
                {
                    if (string.IsNullOrEmpty(a.Manufacturer))
                    {
                        a.Manufacturer = WPFDashboard.AgentDistributionReport_UndetectedVersion;
                    }
                    if (string.IsNullOrEmpty(a.Description))
                    {
                        a.Description = WPFDashboard.AgentDistributionReport_UndetectedVersion;
                    }
                    if (string.IsNullOrEmpty(a.OSName))
                    {
                        a.OSName = WPFDashboard.AgentDistributionReport_UndetectedVersion;
                    }

                    if (string.IsNullOrEmpty(a.DriverVersion))
                    {
                        a.DriverVersion = WPFDashboard.AgentDistributionReport_UndetectedVersion;
                    }
                }
            }
        }

        /// <summary>
        /// Counts cards per manufacturer, adds one table row per manufacturer, picks a brush per
        /// manufacturer and renders a pie chart to destFolder\chartFilename.
        /// </summary>
        protected override void GenerateChart(string destFolder, string chartFilename)
        {
            FCR_FiberCardInfo[] data = null;
            try
            {
                // The undetected text must be filled in before the counting below, because a null
                // Manufacturer would make the dictionary lookups throw.
                data = dbService.FCR_GetFiberCardInfo(NodeFilter, BranchParameters);
                HandleUndetectedInformation(data);
            }
            catch (Exception)
            {
                // Any failure from the query or from the clean-up step is reported as
                // DBErrorException, and the original exception is not kept.
                throw new DBErrorException();
            }

            // tempRecord maps each manufacturer to its number of cards. For example, cards from A,
            // B, A give A=2 and B=1.
            Dictionary<string, int> tempRecord = new Dictionary<string, int>();
            DataTable tb = new DataTable();

            List<Brush> fillList = new List<Brush>();

            // "Count" here is the same name as the series created below, and this column holds the
            // slice values.
            tb.Columns.Add(new DataColumn("Fiber Card Manufacturer" , typeof(string)));
            tb.Columns.Add(new DataColumn("Count", typeof(int)));

            foreach (var d in data)
            {
                if (tempRecord.ContainsKey(d.Manufacturer))
                {
                    int v = tempRecord[d.Manufacturer] + 1;
                    tempRecord[d.Manufacturer] = v;
                }
                else
                {
                    tempRecord[d.Manufacturer] = 1;
                }
            }

            // Keys go into colorStore in the same order as the table rows, before any colour is
            // set. Setting a value later keeps that position, so fillList comes out in row order.
            Dictionary<string, Brush> colorStore = new Dictionary<string, Brush>();
            foreach (string key in tempRecord.Keys)
            {
                tb.Rows.Add(new object[] { key, tempRecord[key] });
                colorStore[key] = null;
            }

            // maxGreen counts the priority colours already handed out. maxBlue numbers the
            // generated colours handed out after the priority list runs out.
            int maxGreen = 0; 
            int maxBlue = 0;

            // maxRed is how many manufacturers are left over once every priority colour is used.
            // For example, with 8 priority colours and 11 manufacturers it is 3. It is negative
            // when there are fewer manufacturers than priority colours, but then GetColor is never
            // reached.
            int maxRed = tempRecord.Keys.Count - ColorUtil.PRIORITYCOLOR.Length;

            // Manufacturers are ranked by card count so the most common ones get the priority
            // colours, in order. The rest get GetColor(maxRed, 0), GetColor(maxRed, 1) and so on.
            var ordered = tempRecord.OrderByDescending(item => item.Value);
            foreach (var item in ordered)
            {
                if (maxGreen < ColorUtil.PRIORITYCOLOR.Length)
                {
                    colorStore[item.Key] = ColorUtil.GetPriorityColor(maxGreen++);
                }
                else
                {
                    colorStore[item.Key] = ColorUtil.GetColor(maxRed, maxBlue++);
                }
            }

            fillList = colorStore.Values.ToList<Brush>();

            List<ChartSeries> seriesList = new List<ChartSeries>();

            // The series is named after the "Count" column. The pie slices take their fills from
            // DataPointFillList.
            seriesList.Add(new ChartSeries("Count", Brushes.Red));

            new ChartGenerator() { ChartType = ChartType.Pie, Series = seriesList, Data = tb, DataPointFillList = fillList }.
                GenrateToFile(destFolder + @"\" + chartFilename);
        }

        /// <summary>
        /// Shared by every instance. Each DataColumnName uses the same resource string as a column
        /// added in GetPrintableTable, which is how a definition finds its data. All five columns
        /// are left-aligned and titled with that same text.
        /// </summary>
        private static TableColumnDefinition[] columnDefList = new TableColumnDefinition[]{
                new TableColumnDefinition(){
                    DataColumnName = WPFDashboard.TableColumn_NodeName,
                    DisplayName = WPFDashboard.TableColumn_NodeName,
                    Alignment = TableColumnDefinition.TAlignment.Left
                }, new TableColumnDefinition(){
                    DataColumnName = WPFDashboard.TableColumn_Details,
                    DisplayName = WPFDashboard.TableColumn_Details,
                    Alignment = TableColumnDefinition.TAlignment.Left
                }, new TableColumnDefinition(){
                    DataColumnName = WPFDashboard.TableColumn_Manufacturer,
                    DisplayName = WPFDashboard.TableColumn_Manufacturer,
                    Alignment = TableColumnDefinition.TAlignment.Left
                }, new TableColumnDefinition(){
                    DataColumnName = WPFDashboard.TableColumn_DriverVersion,
                    DisplayName = WPFDashboard.TableColumn_DriverVersion,
                    Alignment = TableColumnDefinition.TAlignment.Left
                }, new TableColumnDefinition(){
                    DataColumnName = WPFDashboard.TableColumn_OS,
                    DisplayName = WPFDashboard.TableColumn_OS,
                    Alignment = TableColumnDefinition.TAlignment.Left
                }
            };

        /// <summary>
        /// Fetches the card list again instead of reusing the chart's data, then renders the
        /// per-card table as HTML content.
        /// </summary>
        protected override string GenerateTable()
        {

            FCR_FiberCardInfo[] data = null;

            try
            {
                data = dbService.FCR_GetFiberCardInfo(NodeFilter, BranchParameters);
                HandleUndetectedInformation(data);
            }
            catch (Exception)
            {
                throw new DBErrorException();
            }

            DataTable tb = GetPrintableTable(data);

            HtmlGenerator table = new HtmlGenerator();

            return table.GenerateTableContent(columnDefList, tb);
        }


        /// <summary>
        /// Column names come from the same resources as columnDefList. Each row's values follow the
        /// column order: node name, description, manufacturer, driver version, OS name.
        /// </summary>
        private DataTable GetPrintableTable(FCR_FiberCardInfo[] data)
        {
            DataTable tb = new DataTable();
            tb.Columns.Add(WPFDashboard.TableColumn_NodeName);
            tb.Columns.Add(WPFDashboard.TableColumn_Details);
            tb.Columns.Add(WPFDashboard.TableColumn_Manufacturer);
            tb.Columns.Add(WPFDashboard.TableColumn_DriverVersion);
            tb.Columns.Add(WPFDashboard.TableColumn_OS);

            
            foreach (var d in data)
            {
                tb.Rows.Add(new object[]{ d.NodeName, d.Description, d.Manufacturer, d.DriverVersion, d.OSName });
            }

            return tb;
        }


        protected override string GetReportDescription()
        {
            return WPFDashboard.ReportDesc_FiberCardReport;
        }

        protected override string GetReportName()
        {
            return WPFDashboard.ReportName_FiberCardReport;
        }
    }
}
