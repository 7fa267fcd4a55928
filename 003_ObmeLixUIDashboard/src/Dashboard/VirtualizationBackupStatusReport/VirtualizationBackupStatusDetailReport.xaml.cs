/*
 * Shows virtual machine backup status records in the list view `lv`, optionally narrowed to one
 * most-recent status picked by an integer selection, and exports the records currently shown as a
 * DataTable. `filteredData` is the shared state: the constructor and UpdateNodeList set it, and
 * GetData and GetDataTable read it, so an export reflects the last successful UpdateNodeList call.
 * GetDataTable turns enum and blank fields into display text with converters, orders rows by the
 * list view's SortString, then renames columns to localized headers. Opening the context menu on a
 * list item shows a node info dialog at the cursor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Common.Controls;
using ObmeLix.UI.Dashboard.Converter;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UIControl;

namespace ObmeLix.UI.Dashboard.Dashboard.VirtualizationBackupStatusReport
{
    /// <summary>
    /// Interaction logic for VirtualizationBackupStatusDetailReport.xaml
    /// </summary>
    public partial class VirtualizationBackupStatusDetailReport : UserControl
    {
        /// <summary>
        /// Records currently bound to the list; stays null until the parameterized constructor or
        /// UpdateNodeList receives non-null data.
        /// </summary>
        VMR_VirtualMachineStatus[] filteredData = null;

        /// <summary>
        /// With this constructor filteredData stays null, so GetData returns null and GetDataTable
        /// returns headers with no rows until UpdateNodeList is called with data.
        /// </summary>
        public VirtualizationBackupStatusDetailReport()
        {
            InitializeComponent();
        }

        public VirtualizationBackupStatusDetailReport(int selection, VMR_VirtualMachineStatus[] allNodes)
        {
            InitializeComponent();
            // UpdateNodeList overwrites this right away unless allNodes is null, in which case
            // both stay null.
            this.filteredData = allNodes;
            UpdateNodeList(selection, allNodes);
        }

        public VMR_VirtualMachineStatus[] GetData()
        {
            return filteredData;
        }

        /// <summary>
        /// Selection -1 shows every record, and 1 to 5 each pick one status to filter on; a null
        /// allData returns early and leaves both the list and filteredData as they were.
        /// </summary>
        public void UpdateNodeList(int selection, VMR_VirtualMachineStatus[] allData)
        {
            if (allData == null)
                return;

            this.filteredData = allData;

            // In the -1 branch filteredData stays equal to allData, so an export covers every
            // record.
            if (selection != -1)
            {
                // Any selection other than -1 and 1 to 4, for example 0 or 7, falls to default and
                // keeps Active, so it filters exactly like 5.
                JSStatusExtention status = JSStatusExtention.Active;
                switch (selection)
                {
                    case 1:
                        status = JSStatusExtention.Missed;
                        break;
                    case 2:
                        status = JSStatusExtention.Crashed;
                        break;
                    case 3:
                        status = JSStatusExtention.Failed;
                        break;
                    case 4:
                        status = JSStatusExtention.CompletedWithException;
                        break;
                    case 5:
                        status = JSStatusExtention.Active;
                        break;
                    default:
                        break;
                }

                // Example: selection 3 keeps only records whose MostRecentStatus is Failed; if
                // none match, the result is an empty array and the list shows no rows.
                filteredData = Array.FindAll<VMR_VirtualMachineStatus>(allData, o => o.MostRecentStatus == status);
                lv.ItemsSource = filteredData;
            }
            else
            {
                lv.ItemsSource = allData;
            }
        }

        /// <summary>
        /// The sender is cast to ListBoxItem; the dialog opens only when the item's content is a
        /// status record, and any other content does nothing.
        /// </summary>
        private void OnContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            ListBoxItem item = sender as ListBoxItem;

            VMR_VirtualMachineStatus data = item.Content as VMR_VirtualMachineStatus;
            if (data != null)
            {
                // PointToScreen on this control maps the cursor offsets to screen coordinates so
                // the dialog appears at the cursor.
                Point pt = this.PointToScreen(new Point(e.CursorLeft, e.CursorTop));
                NodeInfoDialog.ShowDialog(pt, data.NodeName, data.BranchID);
            }
        }

        /// <summary>
        /// Returns each GridView column header as text, in the order of the view's Columns
        /// collection; the cast throws if lv.View is not a GridView, and ToString throws on a null
        /// header.
        /// </summary>
        public IList<string> GetColumnOrder()
        {
            IList<string> list = new List<string>();
            GridView view = (GridView)lv.View;
            foreach (GridViewColumn column in view.Columns)
            {
                list.Add(column.Header.ToString());
            }
            return list;
        }

        public DataTable GetDataTable()
        {
            DataTable table = new DataTable();
            // Columns are created with internal names because the sort expression below is
            // evaluated against this table; they are renamed to localized headers only after
            // sorting.
            table.Columns.Add("BranchName");
            table.Columns.Add("NodeName");
            table.Columns.Add("PhysicalMachine");
            table.Columns.Add("VirtualCenter");
            table.Columns.Add("Proxy");
            table.Columns.Add("Type");
            table.Columns.Add("OSType");
            table.Columns.Add("VMRecoveryType");
            table.Columns.Add("LastBackupTime");
            table.Columns.Add("MostRecentStatus");
            // BranchID is never renamed at the end, so it keeps this internal name in the returned
            // table.
            table.Columns.Add("BranchID");

            // A null filteredData yields a table with all columns but no rows.
            if (filteredData != null)
            {
                JSStatusExtentionToString convertStatusString = new JSStatusExtentionToString();
                VMTypeToString convertVMTypeString = new VMTypeToString();
                VMRecoveryTypeToString convertVMRecoveryTypeString = new VMRecoveryTypeToString();
                VMOSTypeToString convertOSTypeString = new VMOSTypeToString();
                EmptyStringToNAConverter nonBlankConverter = new EmptyStringToNAConverter();
                foreach (var data in filteredData)
                {
                    // The recovery type is converted only when the backup data is valid; otherwise
                    // the not-available text is used.
                    string recoveryType = data.IsBackupDataValid ?
                            (string)convertVMRecoveryTypeString.Convert(data.MostRecentRecoveryType, typeof(string), null, null)
                            : Resource.WPFDashboard.NotAvailable;

                    // Values must follow the column order added above; VirtualCenter and Proxy go
                    // through the empty-string converter, and LastBackupTime and BranchID are
                    // stored unconverted in the default string-typed columns.
                    table.Rows.Add(new object[] { data.BranchName, data.NodeName,
                                                   data.PhysicalMachine,
                                                   nonBlankConverter.Convert(data.VirtualCenter,typeof(string),null,null),
                                                   nonBlankConverter.Convert(data.Proxy,typeof(string),null,null),
                                                   convertVMTypeString.Convert(data.Type,typeof(string),null,null),
                                                   convertOSTypeString.Convert(data.OSType, typeof(string),null,null),
                                                   recoveryType,
                                                   data.LastBackupTime,
                                                   convertStatusString.Convert(data.MostRecentStatus,typeof(string),null,null),
                                                   data.BranchID
                                                });
                }
            }

            #region sorting

            // Clone copies only the schema, giving an empty table with the same columns.
            DataTable clonedDataTable = table.Clone();
            // A null filter selects every row, ordered by the list view's current SortString.
            DataRow[] sortdRows = table.Select(null, lv.SortString);
            foreach (DataRow sortRow in sortdRows)
            {
                // Copying the rows one by one into the clone makes its row order match the sorted
                // order.
                DataRow newRow = clonedDataTable.NewRow();
                foreach (DataColumn column in clonedDataTable.Columns)
                {
                    newRow[column] = sortRow[column.ColumnName];
                }
                clonedDataTable.Rows.Add(newRow);
            }
            // Renaming after sorting keeps the sort expression valid against the internal names.
            clonedDataTable.Columns["BranchName"].ColumnName = Resource.WPFDashboard.BranchColumnName;
            clonedDataTable.Columns["NodeName"].ColumnName = Resource.WPFDashboard.TableColumn_NodeName;
            clonedDataTable.Columns["PhysicalMachine"].ColumnName = Resource.WPFDashboard.TableColumn_PhysicalMachine;
            clonedDataTable.Columns["VirtualCenter"].ColumnName = Resource.WPFDashboard.TableColumn_VirtualCenter;
            clonedDataTable.Columns["Proxy"].ColumnName = Resource.WPFDashboard.TableColumn_Proxy;
            clonedDataTable.Columns["Type"].ColumnName = Resource.WPFDashboard.TableColumn_VMType;
            clonedDataTable.Columns["OSType"].ColumnName = Resource.WPFDashboard.TableColumn_OS;
            clonedDataTable.Columns["VMRecoveryType"].ColumnName = Resource.WPFDashboard.TableColumn_VMBackupType;
            clonedDataTable.Columns["LastBackupTime"].ColumnName = Resource.WPFDashboard.VMR_LastBackupTime;
            clonedDataTable.Columns["MostRecentStatus"].ColumnName = Resource.WPFDashboard.TableColumn_VMLastBackupStatus;
            

            return clonedDataTable;
            #endregion
        }
    }
}
