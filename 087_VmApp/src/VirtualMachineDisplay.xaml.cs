/*
 * Code-behind for a user control whose layout lives in its XAML, and the constructor only loads
 * that markup.
 */
namespace VmApp
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for VirtualMachineDisplay.xaml
    /// </summary>
    public partial class VirtualMachineDisplay : UserControl
    {
        public VirtualMachineDisplay()
        {
            this.InitializeComponent();
        }
    }
}
