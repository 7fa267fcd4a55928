using System.Windows;
using System.Windows.Controls;

using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Visualization.DashboardAgent.Interfaces.Data;

namespace ObmeLix.UI.Visualization.DetailsWindow.PropertyPages
{
    /// <summary>
    /// Interaction logic for PropPage_VMInformation.xaml: the type, host, proxy and virtual center
    /// of a virtual machine.
    /// </summary>
    public partial class PropPage_VMInformation : UserControl
    {
        public PropPage_VMInformation(VMInfo vmInfo)
        {
            InitializeComponent();

            textBlock_HostingMachine.Text = vmInfo.PhysicalMachine;
            // VMType 0 is an EvteTo VM (proxy and virtual center), 1 a Hyper-V VM (as in the VM view).
            if (vmInfo.VMType == 1)
            {
                textBlock_Type.Text = WPFDashboard.Visualization_VMView_FilterValue_VMType_HyperV;
                rowDef_VCBProxy.Height = new GridLength(0);
                rowDef_VirtualCenter.Height = new GridLength(0);
            }
            else
            {
                textBlock_Type.Text = WPFDashboard.Visualization_VMView_FilterValue_VMType_EvteTo;
                textBlock_VCBProxy.Text = vmInfo.VCBProxy;
                textBlock_VirtualCenter.Text = vmInfo.VirtualCenter;
            }
        }
    }
}
