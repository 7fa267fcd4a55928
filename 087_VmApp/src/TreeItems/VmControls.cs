using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace VmApp.TreeItems
{
    /// <summary>
    /// The operation buttons shown under an expanded VM item. A click raises
    /// VmCommands.VmOpCommand for the VM item above, and the buttons follow its state and pending
    /// operation.
    /// </summary>
    public class VmControls : UserControl
    {
        private readonly StackPanel _panel = new StackPanel { Orientation = Orientation.Horizontal };
        private TreeViewItem _vmItem;

        public VmControls()
        {
            foreach (VmOperationEnum op in new[] { VmOperationEnum.Start, VmOperationEnum.Stop, VmOperationEnum.Suspend, VmOperationEnum.Resume, VmOperationEnum.Restart, VmOperationEnum.Snapshot })
            {
                var button = new Button { Content = op.ToString(), Tag = op, Margin = new Thickness(0, 0, 3, 0), Padding = new Thickness(4, 1, 4, 1) };
                button.Click += (o, e) => VmCommands.VmOpCommand.Execute(new VmOpCommandData((VmOperationEnum)((Button)o).Tag, VmProperties.GetVmServerName(_vmItem), VmProperties.GetVmKey(_vmItem), _vmItem), this);
                _panel.Children.Add(button);
            }
            Content = _panel;
            Loaded += (o, e) => AttachToVmItem();
        }

        private void AttachToVmItem()
        {
            if (_vmItem != null)
                return;
            DependencyObject parent = this;
            while (parent != null && !(parent is TreeViewItem && VmProperties.GetIsVirtualMachine(parent)))
                parent = LogicalTreeHelper.GetParent(parent) ?? System.Windows.Media.VisualTreeHelper.GetParent(parent);
            _vmItem = parent as TreeViewItem;
            if (_vmItem == null)
                return;
            EventHandler changed = (o, e) => UpdateButtons();
            DependencyPropertyDescriptor.FromProperty(VmProperties.VmStateProperty, typeof(TreeViewItem)).AddValueChanged(_vmItem, changed);
            DependencyPropertyDescriptor.FromProperty(VmProperties.PendingOperationProperty, typeof(TreeViewItem)).AddValueChanged(_vmItem, changed);
            UpdateButtons();
        }

        private void UpdateButtons()
        {
            var state = VmProperties.GetVmState(_vmItem);
            var idle = VmProperties.GetPendingOperation(_vmItem) == VmOperationEnum.None;
            foreach (Button button in _panel.Children)
            {
                bool allowed;
                switch ((VmOperationEnum)button.Tag)
                {
                    case VmOperationEnum.Start: allowed = state == VmObjectState.Red; break;
                    case VmOperationEnum.Stop: allowed = state == VmObjectState.Green || state == VmObjectState.Suspended; break;
                    case VmOperationEnum.Resume: allowed = state == VmObjectState.Suspended; break;
                    case VmOperationEnum.Snapshot: allowed = state != VmObjectState.Gray; break;
                    default: allowed = state == VmObjectState.Green; break;
                }
                button.IsEnabled = idle && allowed;
            }
        }
    }
}
