using System.Windows.Input;

namespace VmApp
{
    public static class VmCommands
    {
        /// <summary>
        /// Its parameter is a VmOpCommandData; MainWindow carries out the operation.
        /// </summary>
        public static readonly RoutedCommand VmOpCommand = new RoutedCommand("VmOpCommand", typeof(VmCommands));
    }
}
