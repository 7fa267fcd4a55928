namespace ObmeLix.UI.Visualization.Graph.Impl.Visuals
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Threading;

    using ObmeLix.CommunicationFoundation.Impl;
    using ObmeLix.CommunicationFoundation.TransferObject;
    using ObmeLix.UI.Visualization.Duplication.Common.Shared.Context;
    using ObmeLix.UI.Visualization.Graph.Interface;
    using ObmeLix.UI.Visualization.Graph.Interface.ItemBase;
    using ObmeLix.UI.Visualization.Util;
    using ObmeLix.UI.Visualization.Work.BasicData;
    using ObmeLix.UI.Visualization.Common;

    /// <summary>
    /// Interaction logic for HyperVServerControl.xaml
    /// </summary>
    public partial class HyperVServerControl : UserControl
    {
        /// <summary>
        /// Holds no data of its own. The domain name text block is left empty by this constructor.
        /// </summary>
        public HyperVServerControl()
        {
            InitializeComponent();
        }
    }
}
