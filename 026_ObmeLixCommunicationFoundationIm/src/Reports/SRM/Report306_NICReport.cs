/*
 * Builds the NIC report. The chart override counts NICs by speed band and writes a pie chart file.
 * The table override turns each NIC into a row of text and renders the rows as an HTML table
 * through HtmlGenerator. Each override runs its own database query, so the chart and the table
 * come from separate reads. The report's name and description are localized resource strings.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using System.Data;
using System.Collections.Generic;
using System.Text;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.CommunicationFoundation.Impl.Reports.Helpers;
using Infragistics.Windows.Chart;

using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.CommunicationFoundation.Contract;

namespace ObmeLix.CommunicationFoundation.Impl.Reports.SRM
{
    /// <summary>
    /// Report306-NIC Report generator
    /// </summary>
    internal class Report306_NICReport : DefaultSRMReport
    {
        /// <summary>
        /// The chart file path is destFolder joined to chartFilename with a backslash.
        /// </summary>
        protected override void GenerateChart(string destFolder, string chartFilename)
        {
            NicR_NicReportData[] copResult = null;
            // Any failure in the query, whatever its type, reaches the caller only as
            // DBErrorException.
            try
            {
                copResult = dbService.NicR_QueryNics(NodeFilter, BranchParameters);
            }
            catch
            {

                throw new DBErrorException();
            }


            // A single series named Count; each slice takes its value from the Count column of the
            // table built below.
            List<ChartSeries> series = new List<ChartSeries>();
            series.Add(new ChartSeries("Count", Brushes.Red));

            int m10 = 0;
            int m100 = 0;
            int m1000 = 0;
            int m10000 = 0;
            int mUnknown = 0;
            foreach (NicR_NicReportData t in copResult)
            {
                // Integer division by one million maps the speed to a band. 1,000,000,000 gives
                // 1000 and goes to m1000, while 54,000,000 gives 54 and falls to the unknown
                // count, as do zero and negative speeds.
                long nSpeed = t.Speed / 1000000L;

                switch (nSpeed)
                {
                    case 10L:
                        m10++;
                        break;
                    case 100L:
                        m100++;
                        break;
                    case 1000L:
                        m1000++;
                        break;
                    case 10000L:
                        m10000++;
                        break;
                    default:
                        mUnknown++;
                        break;
                }
            }
           

            //
            // Convert data to table
            //
            DataTable table = new DataTable();
            table.Columns.Add(new DataColumn("Speed", typeof(string)));
            table.Columns.Add(new DataColumn("Count", typeof(int)));
            // indicate the first column is the series label column
            table.PrimaryKey = new DataColumn[] { table.Columns[0] };

            // These five rows are added even when a count is zero, so the chart data always has
            // these five entries in this order.
            table.Rows.Add("10 Mbps", m10);
            table.Rows.Add("100 Mbps", m100);
            table.Rows.Add("1000 Mbps", m1000);
            table.Rows.Add("10 Gbps", m10000);
            table.Rows.Add(WPFDashboard.FCR_Unknown, mUnknown);

            // There are five brushes, listed in the same order as the five rows above: one brush
            // per row.
            List<System.Windows.Media.Brush> fillList = new List<System.Windows.Media.Brush>();
            fillList.Add(ColorUtil.GetPriorityColor(PriorityStatus.NONE));//None
            fillList.Add(ColorUtil.GetPriorityColor(PriorityStatus.INFORMATION));//Information
            fillList.Add(ColorUtil.GetPriorityColor(PriorityStatus.WARNING));//Warning
            fillList.Add(ColorUtil.GetPriorityColor(PriorityStatus.ERROR));//Error
            fillList.Add(ColorUtil.GetPriorityColor(PriorityStatus.CRITICAL));//Critical

            //
            // Generate pic
            //
            ChartGenerator chartGen = new ChartGenerator();
            chartGen.Series = series;
            chartGen.Data = table;
            chartGen.DataPointFillList = fillList;
            chartGen.ChartType = ChartType.Pie;
            chartGen.GenrateToFile(destFolder + "\\" + chartFilename);
        }


        /// <summary>
        /// Each DataColumnName must match a column name added in GenerateTable, because
        /// GenerateTableContent looks up cells by that name. Both places use the same resource
        /// strings.
        /// </summary>
        private static TableColumnDefinition[] columnDefList = new TableColumnDefinition[] 
        {
            new TableColumnDefinition
            {
                DataColumnName =  WPFDashboard.TableColumn_NodeName,
                DisplayName = WPFDashboard.TableColumn_NodeName,
                Alignment = TableColumnDefinition.TAlignment.Left
            },

            new TableColumnDefinition
            {
                DataColumnName =  WPFDashboard.NICR_IPAddressSubnetMask,
                DisplayName = WPFDashboard.NICR_IPAddressSubnetMask,
                Alignment = TableColumnDefinition.TAlignment.Left
            },

            new TableColumnDefinition
            {
                DataColumnName =  WPFDashboard.TableColumn_MACAddress,
                DisplayName = WPFDashboard.TableColumn_MACAddress,
                Alignment = TableColumnDefinition.TAlignment.Left
            },

            new TableColumnDefinition
            {
                DataColumnName =  WPFDashboard.NodeCPU_Manufacturer,
                DisplayName = WPFDashboard.NodeCPU_Manufacturer,
                Alignment = TableColumnDefinition.TAlignment.Center
            },

            new TableColumnDefinition
            {
                DataColumnName =  WPFDashboard.TableColumn_NICSpeed,
                DisplayName = WPFDashboard.TableColumn_NICSpeed,
                Alignment = TableColumnDefinition.TAlignment.Center
            },

            new TableColumnDefinition
            {
                DataColumnName =  WPFDashboard.TableColumn_OS,  
                DisplayName = WPFDashboard.TableColumn_OS,
                Alignment = TableColumnDefinition.TAlignment.Center
            }
        };

        protected override string GenerateTable()
        {
            NicR_NicReportData[] copResult = null;
            try
            {
                copResult = dbService.NicR_QueryNics(NodeFilter, BranchParameters);
            }
            catch
            {

                throw new DBErrorException();
            }
            

            //
            // Convert data to table
            //
            DataTable table = new DataTable();
            // The columns are untyped and named by resource strings. They are in the same order as
            // the values passed to Rows.Add below.
            table.Columns.Add(WPFDashboard.TableColumn_NodeName);
            table.Columns.Add(WPFDashboard.NICR_IPAddressSubnetMask);
            table.Columns.Add(WPFDashboard.TableColumn_MACAddress);
            table.Columns.Add(WPFDashboard.NodeCPU_Manufacturer);
            table.Columns.Add(WPFDashboard.TableColumn_NICSpeed);
            table.Columns.Add(WPFDashboard.TableColumn_OS);
            foreach (NicR_NicReportData nic in copResult)
            {
                NicR_IpInfoArrayToString converter = new NicR_IpInfoArrayToString();
                // Several addresses come back joined by newlines. GenerateTableContent passes each
                // cell through GeneratePlainTextContent, which turns those newlines into <br>
                // breaks.
                string ipinfo = (string)converter.Convert(nic.IpInformations, typeof(string), null, null);

                NicR_SpeedToMbps convert1 = new NicR_SpeedToMbps();
                // nic.Speed is boxed here and must be a long for the converter's cast. A speed of
                // 100,000,000 becomes "100", and zero becomes the unknown text.
                string convertspeed = (string)convert1.Convert(nic.Speed, typeof(string), null, null);

                table.Rows.Add(nic.NodeName, ipinfo, nic.MACAddress, nic.Manufacturer, convertspeed,
                    nic.OSName);
            }

            //
            // Format html
            //
            HtmlGenerator helper = new HtmlGenerator();
            // An empty result still produces a table, which contains the no-data row that
            // GenerateTableContent adds.
            return helper.GenerateTableContent(columnDefList, table);
        }

        protected override String GetReportDescription()
        {
            return WPFDashboard.ReportDesc_NICReport;
        }

        protected override String GetReportName()
        {
            return WPFDashboard.ReportName_NICReport;
        }
    }
}
