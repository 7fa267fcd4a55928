/*
 * Lists fiber card records, either all of them or only those whose manufacturer matches the label
 * of a chart data point the caller passes in. UpdateNodeList keeps the full array in allData and
 * the chosen subset in filteredUIData, then binds the list to it. Filter matches node names
 * against that full array, accepting either an exact name or a pattern that uses * as a wildcard.
 * The context menu opens node details for the clicked row, and GetDataTable and GetColumnOrder
 * return the list's contents and header order for export.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using ObmeLix.CommunicationFoundation.TransferObject;
using Infragistics.Windows.Chart;
using ObmeLix.UI.Dashboard.Resource;
using System.Text.RegularExpressions;
using ObmeLix.UI.Dashboard.Common.Controls;
using ObmeLix.UI.Dashboard.Util;
using System.Data;
using ObmeLix.UIControl;

namespace ObmeLix.UI.Dashboard.Dashboard.FiberCardReport
{
    public partial class FiberCardDetailReport : UserControl
    {
        FCR_FiberCardInfo[] allData;

        public FCR_FiberCardInfo[] filteredUIData;

        public FiberCardDetailReport()
        {
            InitializeComponent();
            // With no data and no selection, the list is bound to null and starts empty.
            UpdateNodeList(0, null, null);
        }

        public FiberCardDetailReport(int chartType, Object selection, FCR_FiberCardInfo[] data)
        {
            InitializeComponent();
            UpdateNodeList(chartType, selection, data);
        }


        public void UpdateNodeList(int chartType, object selection, FCR_FiberCardInfo[] allNodes)
        {
            this.allData = allNodes;
            this.filteredUIData = allNodes;

            // no filter
            if (selection == null)
            {
                this.lv.ItemsSource = allNodes;
                return;
            }
            else
            {
                // The selection is taken to be a chart DataPoint, and its label is compared with
                // each record's Manufacturer.
                string sVal = ((DataPoint)selection).Label;

                this.filteredUIData = Array.FindAll(allNodes, delegate(FCR_FiberCardInfo o)
                {
                    return o.Manufacturer == sVal;
                });
                this.lv.ItemsSource = this.filteredUIData;
            }
        }

        public void Filter(string regEx)
        {
            // Filtering runs only after data has been set, but it matches against every record in
            // allData, not only the manufacturer subset.
            if (this.filteredUIData != null)
            {
                if (regEx.IndexOf("*") != -1)
                {
                    // Only * is turned into .*, and the result is anchored at both ends. For
                    // example, "srv*" becomes "^srv.*$", which matches any node name that starts
                    // with "srv".
                    string pattern = "^" +  regEx.Trim().Replace("*", ".*") + "$";

                    try
                    {
                        // A pattern that is not valid throws here, and the empty catch leaves the
                        // list as it was.
                        Regex aRegEx = new Regex(pattern);
                        this.lv.ItemsSource = Array.FindAll(this.allData, delegate(FCR_FiberCardInfo o)
                        {
                            return aRegEx.IsMatch(o.NodeName);
                        });
                    }
                    catch (System.Exception)
                    {

                    }

                }
                else
                {
                    string str = regEx.Trim();
                    this.lv.ItemsSource = Array.FindAll(this.allData, delegate(FCR_FiberCardInfo o)
                    {
                        // Without a wildcard, only an exact match of the trimmed text is kept.
                        return o.NodeName == str;
                    });
                }
            }
        }

        private void OnContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            ListBoxItem lbi = sender as ListBoxItem;
            FCR_FiberCardInfo data = lbi.Content as FCR_FiberCardInfo;
            if (data != null)
            {
                var p = this.PointToScreen(new Point(e.CursorLeft, e.CursorTop));

                NodeInfoDialog.ShowDialog(p, data.NodeName, data.BranchID);
            }
        }


        public DataTable GetDataTable()
        {
            DataTable table = new DataTable();

            // The table is filled from the list view by a shared helper.
            ListViewLinqUtil.GetDataTable(this.lv, ref table);

            return table;
        }


        public System.Collections.Generic.IList<string> GetColumnOrder()
        {
            System.Collections.Generic.IList<string> columns =
                new System.Collections.Generic.List<string>();

            GridView gv = this.lv.View as GridView;

            foreach (GridViewColumn gvc in gv.Columns)
            {
                columns.Add(gvc.Header.ToString());
            }

            return columns;
        }
    }// End of FiberCardDetailReport
}
