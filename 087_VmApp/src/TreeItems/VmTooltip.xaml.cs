using System.Windows.Controls;

namespace VmApp.TreeItems
{
    /// <summary>
    /// Interaction logic for VmTooltip.xaml
    /// </summary>
    public partial class VmTooltip : UserControl
    {
        public VmTooltip()
        {
            // Builds the six text blocks that display the machine's details.
            this.InitializeComponent();
        }
    }
}
