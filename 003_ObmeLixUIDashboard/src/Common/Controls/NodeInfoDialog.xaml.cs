/*
 * Shows a single pop-up with hardware details for one node. The static ShowDialog overloads close
 * any pop-up held in the shared static field, build a new one, record the node name and whether to
 * look it up by name or by ID, start UpdateData, and then place and show the window. UpdateData
 * runs the snapshot query on a BackgroundWorker. When it completes, the first result whose node
 * name matches exactly becomes a two-column property/value table bound to the list view. The copy
 * button formats that same table as padded text for the clipboard.
 */
#region using

using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows;
using System.Windows.Input;
using System.Data;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.CommunicationFoundation.Client;
using System.Linq;
using System;
using ObmeLix.UI.Dashboard.Resource;
using System.ComponentModel;
using System.Text;

#endregion

namespace ObmeLix.UI.Dashboard.Common.Controls
{
    /// <summary>
    /// Interaction logic for NodeInfoDialog.xaml
    /// </summary>
    public partial class NodeInfoDialog : Window
    {
        #region Facility methods

        /// <summary>
        /// Shared by all static entry points, so at most one pop-up is tracked at a time.
        /// ShowDialog and CloseDialog close and clear it, and the completion handler and copy logic
        /// reach the list view through it rather than through this.
        /// </summary>
        static NodeInfoDialog dlg = null;
        string nodeName;
        BranchParameterType selectionType;
        long selectID;

        /// <summary>
        /// Private by default accessibility, so instances are created only through the static
        /// ShowDialog overloads.
        /// </summary>
        NodeInfoDialog()
        {
            InitializeComponent();

            ServiceManager.SetDialogBoxOwner(this);
        }

        /// <summary>
        /// Opens a pop-up for a node found by name. selectID stays -1 and UpdateData queries by the
        /// name pattern alone.
        /// </summary>
        public static void ShowDialog(Point p, string name)
        {
            // The earlier pop-up is closed first, so opening another node replaces it rather than
            // stacking windows.
            if (dlg != null)
            {
                dlg.Close();
                dlg = null;
            }

            dlg = new NodeInfoDialog();            
            dlg.nodeName = name;
            dlg.selectionType = BranchParameterType.ByNodeName;
            dlg.selectID = -1;
            dlg.NodeNameLabel.Text = name;
            // The query starts here but finishes asynchronously, so the window is shown before the
            // table is filled.
            dlg.UpdateData();

            dlg.Left = p.X;
            dlg.Top = p.Y;

            dlg.Show();
        }

        /// <summary>
        /// Opens a pop-up for a node chosen by ID. The query sends selectID as a ByNodeID branch
        /// parameter, and the name still picks the matching result.
        /// </summary>
        public static void ShowDialog(Point p, string name, long selectID)
        {
            if (dlg != null)
            {
                dlg.Close();
                dlg = null;
            }

            dlg = new NodeInfoDialog();
            dlg.nodeName = name;
            dlg.selectionType = BranchParameterType.ByNodeID;
            dlg.selectID = selectID;
            dlg.NodeNameLabel.Text = name;
            dlg.UpdateData();

            dlg.Left = p.X;
            dlg.Top = p.Y;

            dlg.Show();
        }

        public static void CloseDialog()
        {
            if (dlg != null)
            {
                dlg.Close();
                dlg = null;
            }
        }

        public void UpdateData()
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += delegate(object sender, DoWorkEventArgs e)
            {
                // The name is always sent as the name pattern. By-ID lookups also send one
                // ByNodeID branch parameter, while by-name lookups send an empty array.
                NodeFilter filter = NodeFilter.DefaultValue;
                filter.NamePattern = nodeName;
                e.Result = ServiceManager.ASDB.SnapShortR_QuerySnapShortData(filter, selectionType == BranchParameterType.ByNodeID ? new BranchParameter[] { 
                        new BranchParameter { ParameterType = BranchParameterType.ByNodeID, Parameter = selectID} } : new BranchParameter[0]);
            };
            // RunWorkerCompleted is raised on the dispatcher thread that called RunWorkerAsync,
            // which lets it set the list view directly.
            worker.RunWorkerCompleted += delegate(object sender, RunWorkerCompletedEventArgs e)
            {
                // On cancellation or a query exception, the list view is left untouched.
                if (e.Cancelled || e.Error != null)
                {
                    return;
                }
                SnapShortR_SnapShortData data = null;
                SnapShortR_SnapShortData[] dataArray = e.Result as SnapShortR_SnapShortData[];
                if (dataArray != null)
                {
                    // The pattern query can return several nodes, so only an exact name match is
                    // shown. With none, every value row reads as not available. For example, if
                    // pattern "web" returns web01 and web, the row for web is used.
                    data = dataArray.FirstOrDefault(item => item.NodeName == nodeName);
                }
                bool exists = data != null;

                DataTable table = new DataTable();
                table.Columns.Add("Property", typeof(string));
                table.Columns.Add("Value", typeof(string));
                
                table.Rows.Add(WPFDashboard.TableColumn_OS, (exists) ? data.OSName : WPFDashboard.NotAvailable);
                table.Rows.Add(WPFDashboard.TableColumn_Disks, exists ? data.Disks.ToString() : WPFDashboard.NotAvailable);
                table.Rows.Add(WPFDashboard.TableColumn_NumberOfVolumes, exists ? data.Volumes.ToString() : WPFDashboard.NotAvailable);
                table.Rows.Add(WPFDashboard.TableColumn_MemorySize, exists ? data.MemorySize.ToString() : WPFDashboard.NotAvailable);

                table.Rows.Add(WPFDashboard.NodeCPU_NumberCPUs, exists ? data.NumCPUs.ToString() : WPFDashboard.NotAvailable);
                table.Rows.Add(WPFDashboard.TableColumn_CPUSpeed, exists ? data.CPUSpeed.ToString() : WPFDashboard.NotAvailable);
                table.Rows.Add(WPFDashboard.TableColumn_NIC, exists ? data.NicCards.ToString() : WPFDashboard.NotAvailable);

                // Writes to the pop-up currently held in the static field, and is skipped once
                // CloseDialog has cleared it.
                if (NodeInfoDialog.dlg != null)
                {
                    dlg.lv.ItemsSource = table.DefaultView;
                }
            };
            worker.RunWorkerAsync();
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Each row becomes the property name padded to the longest name, a tab, the value and
        /// CRLF. With names of 2 and 10 characters, "OS" gains 8 spaces so the values line up.
        /// </summary>
        private void CopyButton_Click(object sender, RoutedEventArgs e)
        {
            StringBuilder builder = new StringBuilder();
            int longestLength = GetLongestStringLength();
            
            if (dlg.lv.ItemsSource is DataView)
            {
                DataTable dataTable = (dlg.lv.ItemsSource as DataView).Table;
                foreach (DataRow row in dataTable.Rows)
                {
                    builder.Append(((string)row[0]).PadRight(longestLength));
                    builder.Append("\t");
                    builder.Append((string)row[1]);
                    builder.Append("\r\n"); 
                }
            }
            // Clipboard access can throw while another process holds the clipboard; the exception
            // is swallowed and nothing is copied.
            try
            {
                Clipboard.SetText(builder.ToString());
            }
            catch
            {
                return;
            }
        }

        /// <summary>
        /// Returns the length of the longest property name in column 0, or 0 when no table is bound
        /// yet.
        /// </summary>
        private int GetLongestStringLength()
        {
            int length = 0;
            if (dlg.lv.ItemsSource is DataView)
            {
                DataTable dataTable = (dlg.lv.ItemsSource as DataView).Table;
                foreach (DataRow row in dataTable.Rows)
                {
                    string str = (string)row[0];
                    length = Math.Max(str.Length, length);
                }
            }
            return length;
        }
        #endregion 

        /// <summary>
        /// DragMove needs the left button held down, which this event guarantees; it lets the user
        /// drag the pop-up by any part of it.
        /// </summary>
        private void NodeInfoWindow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }
    }
}
