/*
 * Shows a details window for one graph node. When the window loads, it checks the node's runtime
 * type, fills the header name, type text and icon, and builds a list of named property pages in
 * the left list box. Each list entry holds its page control in its Tag. Selecting an entry moves
 * that control into the content border. GraphNode must be set before the window loads, because the
 * pages are built once from it during Loaded.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using vruCoreInterface = ObmeLix.CommunicationFoundation.TransferObject;
using vruCommonUtils = ObmeLix.UI.Visualization.Util;
using vruDashboardInterface = ObmeLix.UI.Visualization.DashboardAgent.Interfaces;
using vruDashboardData = ObmeLix.UI.Visualization.DashboardAgent.Interfaces.Data;
using vruGraph = ObmeLix.UI.Visualization.Graph;
using vruGraphImpl = ObmeLix.UI.Visualization.Graph.Impl;
using vruGraphNodes = ObmeLix.UI.Visualization.Graph.Impl.Nodes;
using vruPageControls = ObmeLix.UI.Visualization.DetailsWindow.PropertyPages;
using VisualizationResource = ObmeLix.UI.Dashboard.Resource;


/// <summary>
/// DetailsWindow.xaml 的交互逻辑
/// </summary>
namespace ObmeLix.UI.Visualization.DetailsWindow
{
    public partial class DetailsWindow : Window
    {
        /// <summary>
        /// Read only by InitWindowForNode during Loaded, so assigning it after the window has
        /// loaded does not rebuild the header or pages. If it is null or of an unhandled type, no
        /// branch matches and the list stays empty.
        /// </summary>
        public vruGraph.IGraphNode GraphNode { get; set; }


        public DetailsWindow()
        {
            InitializeComponent();
        }


        /// <summary>
        /// The pages must be built before the first entry is selected. Focusing the first item lets
        /// keyboard navigation of the page list start there. With an empty list, no page is
        /// selected and the content border stays empty.
        /// </summary>
        private void This_Loaded(object sender, RoutedEventArgs e)
        {
            this.InitWindowForNode();

            if (this.listBox_PageList.Items.Count > 0)
            {
                this.listBox_PageList.SelectedIndex = 0;

                // The as-cast skips focusing when entry 0 is not a ListBoxItem, as happens when it
                // is a separator.
                ListBoxItem firstItem = this.listBox_PageList.Items[0] as ListBoxItem;
                if (firstItem != null)
                {
                    firstItem.Focus();
                }
            }
        }


        /// <summary>
        /// An if/else chain on the node's runtime type; the first matching branch wins. Each branch
        /// sets the header text and icon, makes the icon border visible, and adds that type's pages
        /// in display order. itemType only selects which related reports are fetched. Nodes of
        /// other types leave it Unknown and add nothing.
        /// </summary>
        private void InitWindowForNode()
        {
            vruGraph.IGraphNode node = this.GraphNode;
            vruDashboardInterface.VisualizationItemType itemType = vruDashboardInterface.VisualizationItemType.Unknown;

            if (node is vruGraphNodes.DomainGraphNode)
            {
                itemType = vruDashboardInterface.VisualizationItemType.Domain;

                this.textBlock_ItemName.Text = MainViewModel.DomainName;
                this.textBlock_ItemTypeName.Text = VisualizationResource.WPFDashboard.Visualization_DomainControl_Domain;

                this.image_ItemIcon.Source = this.GetItemIconImageSource(vruCommonUtils.BitmapResourceNames.Domain);
                this.border_ItemIcon.Visibility = Visibility.Visible;

                // A domain passes null as the report parameter, while other item types pass their
                // own name.
                this.AddPropertyPage(VisualizationResource.WPFDashboard.Visualization_DetailsWindow_RelatedReports, this.CreateRelatedReportPage(itemType, null));
            }
            else if (node is vruGraphNodes.ServerGraphNode)
            {
                itemType = vruDashboardInterface.VisualizationItemType.BackupServer;

                vruCoreInterface.Topo_BackupServer serverInfo = (node as vruGraphNodes.ServerGraphNode).data;
                this.textBlock_ItemName.Text = serverInfo.ServerName;
                this.textBlock_ItemTypeName.Text = vruGraphImpl.Visuals.ServerControl.GetServerTypeName(serverInfo);

                this.image_ItemIcon.Source = this.GetItemIconImageSource(vruGraphImpl.Visuals.ServerControl.GetServerIcon(serverInfo));
                this.border_ItemIcon.Visibility = Visibility.Visible;

                // Servers, VCB proxies and virtual centers pass false and -1 here, while physical
                // nodes and VMs pass true and their NodeTier.
                this.AddPropertyPage(VisualizationResource.WPFDashboard.Visualization_DetailsWindow_ServerInformation, new vruPageControls.PropPage_SRMInformation(serverInfo.ServerName, false, -1));
                // "-" is the separator marker understood by AddPropertyPage; the null control is
                // ignored for it.
                this.AddPropertyPage("-", null);
                this.AddPropertyPage(VisualizationResource.WPFDashboard.Visualization_DetailsWindow_RelatedReports, this.CreateRelatedReportPage(itemType, serverInfo.ServerName));
            }
            else if (node is vruGraphNodes.NodeGraphNode)
            {
                itemType = vruDashboardInterface.VisualizationItemType.PhysicalNode;

                vruCoreInterface.Topo_SubnetNode nodeInfo = (node as vruGraphNodes.NodeGraphNode).data;
                string nodeName = nodeInfo.NodeName;
                this.textBlock_ItemName.Text = nodeName;
                this.textBlock_ItemTypeName.Text = VisualizationResource.WPFDashboard.Visualization_ItemType_Node;

                this.image_ItemIcon.Source = this.GetItemIconImageSource(vruCommonUtils.BitmapResourceNames.Node);
                this.border_ItemIcon.Visibility = Visibility.Visible;

                this.AddPropertyPage(VisualizationResource.WPFDashboard.Visualization_DetailsWindow_NodeInformation, new vruPageControls.PropPage_SRMInformation(nodeName, true, nodeInfo.NodeTier));
                this.AddPropertyPage(VisualizationResource.WPFDashboard.Visualization_DetailsWindow_BackupInformation, new vruPageControls.PropPage_BackupInformation(nodeInfo));
                this.AddPropertyPage("-", null);
                this.AddPropertyPage(VisualizationResource.WPFDashboard.Visualization_DetailsWindow_RelatedReports, this.CreateRelatedReportPage(itemType, nodeName));
            }
            else if (this.GraphNode is vruGraphNodes.VMNode)
            {
                itemType = vruDashboardInterface.VisualizationItemType.VirtualMachine;

                vruDashboardData.VMInfo vmInfo = (node as vruGraphNodes.VMNode).data;
                string vmName = vmInfo.VMName;
                this.textBlock_ItemName.Text = vmName;
                this.textBlock_ItemTypeName.Text = VisualizationResource.WPFDashboard.Visualization_ItemType_VMNode;

                this.image_ItemIcon.Source = this.GetItemIconImageSource(vruCommonUtils.BitmapResourceNames.VirtualMachine);
                this.border_ItemIcon.Visibility = Visibility.Visible;

                // The VM gets the same node and backup pages as a physical node, built from
                // VMInfo, plus a VM-specific page.
                this.AddPropertyPage(VisualizationResource.WPFDashboard.Visualization_DetailsWindow_NodeInformation, new vruPageControls.PropPage_SRMInformation(vmName, true, vmInfo.NodeTier));
                this.AddPropertyPage(VisualizationResource.WPFDashboard.Visualization_DetailsWindow_BackupInformation, new vruPageControls.PropPage_BackupInformation(vmInfo));
                this.AddPropertyPage(VisualizationResource.WPFDashboard.Visualization_DetailsWindow_VMInformation, new vruPageControls.PropPage_VMInformation(vmInfo));
                this.AddPropertyPage("-", null);
                this.AddPropertyPage(VisualizationResource.WPFDashboard.Visualization_DetailsWindow_RelatedReports, this.CreateRelatedReportPage(itemType, vmName));
            }
            else if (node is vruGraphNodes.DeviceGraphNode)
            {
                itemType = vruDashboardInterface.VisualizationItemType.Device;

                vruDashboardData.DeviceInfo devInfo = (node as vruGraphNodes.DeviceGraphNode).data;
                // Name, type text and icon come from the DeviceControl helpers, keyed on the
                // device info and its DeviceType.
                this.textBlock_ItemName.Text = vruGraphImpl.Visuals.DeviceControl.GetDeviceName(devInfo);
                this.textBlock_ItemTypeName.Text = vruGraphImpl.Visuals.DeviceControl.GetDeviceTypeName(devInfo.DeviceType);

                this.image_ItemIcon.Source = this.GetItemIconImageSource(vruGraphImpl.Visuals.DeviceControl.GetDeviceIcon(devInfo.DeviceType));
                this.border_ItemIcon.Visibility = Visibility.Visible;

                this.AddPropertyPage(VisualizationResource.WPFDashboard.Visualization_DetailsWindow_DeviceInformation, new vruPageControls.PropPage_DeviceInformation(devInfo));
            }
            else if (node is vruGraphNodes.VCBProxyNode)
            {
                itemType = vruDashboardInterface.VisualizationItemType.VcbProxy;

                // For a VCB proxy node, the data is the proxy name string itself.
                string proxyName = (node as vruGraphNodes.VCBProxyNode).data;
                this.textBlock_ItemName.Text = proxyName;
                this.textBlock_ItemTypeName.Text = VisualizationResource.WPFDashboard.Visualization_VCBProxyControl_VCBProxyServer;

                this.image_ItemIcon.Source = this.GetItemIconImageSource(vruCommonUtils.BitmapResourceNames.VCBProxyServer);
                this.border_ItemIcon.Visibility = Visibility.Visible;

                this.AddPropertyPage(VisualizationResource.WPFDashboard.Visualization_DetailsWindow_ServerInformation, new vruPageControls.PropPage_SRMInformation(proxyName, false, -1));
            }
            else if (node is vruGraphNodes.VirtualCenterNode)
            {
                itemType = vruDashboardInterface.VisualizationItemType.VirtualCenter;

                // A virtual center node supplies its name through VirtualCenterName rather than a
                // data field.
                string vcName = (node as vruGraphNodes.VirtualCenterNode).VirtualCenterName;
                this.textBlock_ItemName.Text = vcName;
                this.textBlock_ItemTypeName.Text = VisualizationResource.WPFDashboard.Visualization_VirtualCenterControl_VirtualCenter;

                this.image_ItemIcon.Source = this.GetItemIconImageSource(vruCommonUtils.BitmapResourceNames.VirtualCenter);
                this.border_ItemIcon.Visibility = Visibility.Visible;

                this.AddPropertyPage(VisualizationResource.WPFDashboard.Visualization_DetailsWindow_ServerInformation, new vruPageControls.PropPage_SRMInformation(vcName, false, -1));
            }
        }


        /// <summary>
        /// A new converter is created on each call and given a null parameter and culture. The
        /// result is cast directly, so a converter result that is not an ImageSource throws
        /// InvalidCastException here.
        /// </summary>
        private ImageSource GetItemIconImageSource(string bitmapName)
        {
            vruCommonUtils.BitmapResourceNameToBitmapSourceConverter converter = new vruCommonUtils.BitmapResourceNameToBitmapSourceConverter();
            return (ImageSource)converter.Convert(bitmapName, typeof(ImageSource), null, null);
        }


        /// <summary>
        /// Asks the dashboard agent for the reports tied to itemType and wraps each one in a
        /// ReportItem. That item carries the report, the item type and reportParam, which is the
        /// item's name or null for a domain. The page's OwnerWindow is set to this window. An empty
        /// report array gives a page with an empty list.
        /// </summary>
        private vruPageControls.PropPage_RelatedReports CreateRelatedReportPage(vruDashboardInterface.VisualizationItemType itemType, object reportParam)
        {
            vruDashboardInterface.ReportInfo[] reportInfoArray = MainViewModel.DashboardAgent.GetRelatedReports(itemType);

            vruPageControls.PropPage_RelatedReports retPage = new vruPageControls.PropPage_RelatedReports();
            retPage.OwnerWindow = this;

            foreach (vruDashboardInterface.ReportInfo reportInfo in reportInfoArray)
            {
                vruPageControls.PropPage_RelatedReports.ReportItem item = new vruPageControls.PropPage_RelatedReports.ReportItem();
                item.ReportInfo = reportInfo;
                item.RelatedItemType = itemType;
                item.ReportParam = reportParam;
                retPage.ReportList.Add(item);
            }

            return retPage;
        }


        /// <summary>
        /// Returns -1 and adds nothing when the name is null or only whitespace, and returns 0
        /// otherwise. For example, the server branch adds three entries: the information page at
        /// index 0, a separator at index 1, and related reports at index 2.
        /// </summary>
        public int AddPropertyPage(string pageName, UIElement pageControl)
        {
            #region Check args.

            // A name such as "   " trims to empty and is rejected.
            if (pageName == null || pageName.Trim() == String.Empty)
            {
                return -1;
            }

            #endregion

            // Any other name adds a selectable entry. Its control is stored in Tag and shown by
            // the selection handler.
            if (pageName != "-")
            {
                ListBoxItem lbiPage = new ListBoxItem();
                lbiPage.Content = pageName;
                lbiPage.Tag = pageControl;

                this.listBox_PageList.Items.Add(lbiPage);
                // Auto-selecting the first entry raises SelectionChanged, so its page appears as
                // soon as it is added.
                if (this.listBox_PageList.Items.Count == 1)
                {
                    this.listBox_PageList.SelectedItem = lbiPage;
                }
            }
            else
            {
                // The Separator is not a ListBoxItem, so selecting it makes the handler return
                // early, and the previously shown page stays visible.
                Separator separator = new Separator();
                this.listBox_PageList.Items.Add(separator);
            }

            return 0;
        }


        private void listBox_PageList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectedItem is the added object itself, so a separator or a cleared selection casts
            // to null here.
            ListBoxItem lbiPage = this.listBox_PageList.SelectedItem as ListBoxItem;
            if (lbiPage == null)
            {
                return;
            }
            else
            {
                // A page added with a null control, or a Tag that is not a UIElement, clears the
                // content border.
                UIElement element = lbiPage.Tag as System.Windows.UIElement;
                this.border_PageContent.Child = element;
            }
        }

    }


}
