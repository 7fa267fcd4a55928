using System.Windows;

namespace VmApp.TreeItems
{
    /// <summary>
    /// Attached properties that mark what a tree item stands for. VmServerName is inherited, so
    /// every item below a server item knows its server.
    /// </summary>
    public static class VmProperties
    {
        public static readonly DependencyProperty IsServerProperty = DependencyProperty.RegisterAttached("IsServer", typeof(bool), typeof(VmProperties), new PropertyMetadata(false));
        public static readonly DependencyProperty IsDatacenterProperty = DependencyProperty.RegisterAttached("IsDatacenter", typeof(bool), typeof(VmProperties), new PropertyMetadata(false));
        public static readonly DependencyProperty IsVmHostProperty = DependencyProperty.RegisterAttached("IsVmHost", typeof(bool), typeof(VmProperties), new PropertyMetadata(false));
        public static readonly DependencyProperty IsVirtualMachineProperty = DependencyProperty.RegisterAttached("IsVirtualMachine", typeof(bool), typeof(VmProperties), new PropertyMetadata(false));
        public static readonly DependencyProperty VmServerNameProperty = DependencyProperty.RegisterAttached("VmServerName", typeof(string), typeof(VmProperties), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.Inherits));
        public static readonly DependencyProperty VmKeyProperty = DependencyProperty.RegisterAttached("VmKey", typeof(string), typeof(VmProperties), new PropertyMetadata(string.Empty));
        public static readonly DependencyProperty VmSortKeyProperty = DependencyProperty.RegisterAttached("VmSortKey", typeof(string), typeof(VmProperties), new PropertyMetadata(string.Empty));
        public static readonly DependencyProperty VmStateProperty = DependencyProperty.RegisterAttached("VmState", typeof(VmObjectState), typeof(VmProperties), new PropertyMetadata(VmObjectState.Gray));
        public static readonly DependencyProperty VmErrorMessageProperty = DependencyProperty.RegisterAttached("VmErrorMessage", typeof(string), typeof(VmProperties), new PropertyMetadata(string.Empty));
        public static readonly DependencyProperty PendingOperationProperty = DependencyProperty.RegisterAttached("PendingOperation", typeof(VmOperationEnum), typeof(VmProperties), new PropertyMetadata(VmOperationEnum.None));

        public static bool GetIsServer(DependencyObject d) { return (bool)d.GetValue(IsServerProperty); }
        public static void SetIsServer(DependencyObject d, bool value) { d.SetValue(IsServerProperty, value); }
        public static bool GetIsDatacenter(DependencyObject d) { return (bool)d.GetValue(IsDatacenterProperty); }
        public static void SetIsDatacenter(DependencyObject d, bool value) { d.SetValue(IsDatacenterProperty, value); }
        public static bool GetIsVmHost(DependencyObject d) { return (bool)d.GetValue(IsVmHostProperty); }
        public static void SetIsVmHost(DependencyObject d, bool value) { d.SetValue(IsVmHostProperty, value); }
        public static bool GetIsVirtualMachine(DependencyObject d) { return (bool)d.GetValue(IsVirtualMachineProperty); }
        public static void SetIsVirtualMachine(DependencyObject d, bool value) { d.SetValue(IsVirtualMachineProperty, value); }
        public static string GetVmServerName(DependencyObject d) { return (string)d.GetValue(VmServerNameProperty); }
        public static void SetVmServerName(DependencyObject d, string value) { d.SetValue(VmServerNameProperty, value); }
        public static string GetVmKey(DependencyObject d) { return (string)d.GetValue(VmKeyProperty); }
        public static void SetVmKey(DependencyObject d, string value) { d.SetValue(VmKeyProperty, value); }
        public static string GetVmSortKey(DependencyObject d) { return (string)d.GetValue(VmSortKeyProperty); }
        public static void SetVmSortKey(DependencyObject d, string value) { d.SetValue(VmSortKeyProperty, value); }
        public static VmObjectState GetVmState(DependencyObject d) { return (VmObjectState)d.GetValue(VmStateProperty); }
        public static void SetVmState(DependencyObject d, VmObjectState value) { d.SetValue(VmStateProperty, value); }
        public static string GetVmErrorMessage(DependencyObject d) { return (string)d.GetValue(VmErrorMessageProperty); }
        public static void SetVmErrorMessage(DependencyObject d, string value) { d.SetValue(VmErrorMessageProperty, value); }
        public static VmOperationEnum GetPendingOperation(DependencyObject d) { return (VmOperationEnum)d.GetValue(PendingOperationProperty); }
        public static void SetPendingOperation(DependencyObject d, VmOperationEnum value) { d.SetValue(PendingOperationProperty, value); }
    }
}
