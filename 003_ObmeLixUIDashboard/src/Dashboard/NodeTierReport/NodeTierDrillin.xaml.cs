/*
 * Shows the node tier details of one branch in a list, fetched when the control loads.
 * UserControl_Loaded calls UpdateView while IsRefresh is true and then clears the flag. UpdateView
 * marks the portlet busy and calls ServiceManager.ASDB on a BackgroundWorker. Back on the UI
 * thread, it turns the returned TierNodesDetail array into a DataTable bound to the list.
 * Right-clicking a row opens NodeInfoDialog for that row's node and branch.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.CommunicationFoundation.Client;
using System.Windows.Threading;
using System.ComponentModel;
using System.Data;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UI.Dashboard.Common.Controls;
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UI.Dashboard.Dashboard.NodeTierReport
{
    /// <summary>
    /// Interaction logic for NodeTierDrillin.xaml
    /// </summary>
    public partial class NodeTierDrillin : UserControl
    {
        private UIControl.Portlet portlet;
        /// <summary>
        /// Carries NodeFilter and BranchParam into the worker as its single argument. Both are read
        /// on the UI thread when the work starts, so later changes to the properties do not affect
        /// a running query.
        /// </summary>
        private struct EArgument
        {
            public NodeFilter filter;
            public BranchParameter branchParam;
            public EArgument( NodeFilter filter, BranchParameter branchParam ){ this.filter = filter; this.branchParam = branchParam; }
        }

        public NodeFilter NodeFilter { get; set; }

        /// <summary>
        /// The constructor sets this to true. Setting it back to true makes the next Loaded event
        /// query again.
        /// </summary>
        public Boolean IsRefresh { get; set; }
        
        public BranchParameter BranchParam { get;set; }

        public NodeTierDrillin( UIControl.Portlet portlet )
        {
            this.portlet = portlet;
            this.InitializeComponent();
            this.IsRefresh = true;

        }

        private void UpdateView()
        {
            this.portlet.IsLongWorkInProgressing = true;

            BackgroundWorker worker = new BackgroundWorker();

            worker.DoWork += new DoWorkEventHandler
            (
                ( sender, e ) =>
                {
                    EArgument arg = ( EArgument ) e.Argument;
                    // The status text can only be changed on the UI thread, so the worker waits
                    // for the dispatcher to set it before starting the blocking service call.
                    this.Dispatcher.Invoke( DispatcherPriority.Normal, new Action( () =>
                    {
                        this.textBlock_TableStatus.Text = WPFDashboard.TableStatus_RetrievingData;
                    } ) );
                    e.Result = ServiceManager.ASDB.GetTierNodesDetail( arg.filter, new BranchParameter[] { arg.branchParam } );
                }
            );

            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler
            (
                ( sender, e ) =>
                {
                    this.textBlock_TableStatus.Text = WPFDashboard.TableStatus_NoData;
                    // Result is read only when there was no error and no cancellation, because
                    // reading it after a failure throws. In those cases the list keeps its
                    // previous items and the status stays on the no-data text.
                    if( e.Error == null && ( !e.Cancelled ) )
                    {
                        TierNodesDetail[] reports = e.Result as TierNodesDetail[];
                        if( reports != null )
                        {
                            DataTable datatable = new DataTable();

                            datatable.Columns.Add( "BranchName", typeof( string ) );
                            datatable.Columns.Add( "BranchID", typeof( long ) );
                            datatable.Columns.Add( "NodeName", typeof( string ) );
                            datatable.Columns.Add( "OS", typeof( string ) );
                            datatable.Columns.Add( "Application", typeof( string ) );

                            foreach( TierNodesDetail item in reports )
                            {
                                // An empty node name shows as the not-available text. Agents with
                                // entries A and B become one cell holding A and B on separate
                                // lines. A null or empty array, or an empty first entry, shows as
                                // not available.
                                datatable.Rows.Add( new object[]
                                {
                                    item.BranchName,
                                    item.BranchID,
                                    string.IsNullOrEmpty( item.NodeName ) ? WPFDashboard.NotAvailable : item.NodeName,
                                    NodeTierUtil.OsTypeCategoryToString(item.OSCategory),
                                    ( item.Agents == null || item.Agents.Length == 0 || string.IsNullOrEmpty( item.Agents[ 0 ] )) ? 
                                        WPFDashboard.NotAvailable : 
                                        string.Join( Environment.NewLine, item.Agents )
                                } 
                                );
                            }

                            this.alterNativeRowColoredListView.ItemsSource = datatable.DefaultView;
                        }
                    }
                    // This runs outside the success branch, so the portlet leaves its busy state
                    // after errors too.
                    this.portlet.IsLongWorkInProgressing = false;
                }
            );

            worker.RunWorkerAsync( new EArgument( this.NodeFilter, this.BranchParam ) );
        }

        private void UserControl_Loaded( object sender, RoutedEventArgs e )
        {
            if( this.IsLoaded && this.IsRefresh )
            {
                this.UpdateView();
                this.IsRefresh = false;
            }
        }

        private void OnContextMenuOpening( object sender, System.Windows.Controls.ContextMenuEventArgs e )
        {
            ListBoxItem item = sender as ListBoxItem;
            // Row values are read by the column names set in UpdateView. BranchID was stored as
            // long, which is the type the Int64 cast expects.
            DataRow dr = ( ( DataRowView ) item.Content ).Row;
            string nodeName = ( string ) dr[ "NodeName" ];
            Point screen = this.PointToScreen( new Point(e.CursorLeft, e.CursorTop) );
            Int64 branchID = ( Int64 ) dr[ "BranchID" ];
            NodeInfoDialog.ShowDialog(screen, nodeName, branchID) ;
        }
    }
}
