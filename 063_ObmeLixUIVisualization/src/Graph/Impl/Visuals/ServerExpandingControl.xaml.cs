/*
 * Draws the plus/minus toggle of a ServerExpandingGraphNode and switches which of its children the
 * graph shows. Each click flips IsExpanded. Expanding hides summary and device group children and
 * shows the rest; collapsing does the opposite, so a group appears either as its individual nodes
 * or as its summary. AdjustExpandingSign then makes the sign and tooltip match the new state.
 */
using System.Windows;
using System.Windows.Controls;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Visualization.Graph.Impl.Nodes;

namespace ObmeLix.UI.Visualization.Graph.Impl.Visuals
{
    /// <summary>
    /// Interaction logic for ServerExpandingControl.xaml
    /// </summary>
    public partial class ServerExpandingControl : UserControl
    {
        #region Properties

        public ServerExpandingGraphNode GraphNode { get; private set; }

        #endregion

        #region Constructor

        /// <summary>
        /// With a null node the constructor stops before AdjustExpandingSign, which dereferences
        /// GraphNode, so the sign keeps its XAML state.
        /// </summary>
        public ServerExpandingControl(ServerExpandingGraphNode graphNode)
        {
            InitializeComponent();
            if (graphNode == null)
            {
                return;
            }
            GraphNode = graphNode;
            AdjustExpandingSign();
        }

        #endregion

        #region Event handlers

        private void grid_VisibleArea_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (GraphNode == null)
            {
                return;
            }

            // isVisible is the expanded state after this click. Example: starting collapsed,
            // isVisible is true, so NodesSummaryGraphNode and DeviceGroupGraphNode children get
            // ShowNode(..., false, true) and all other children get ShowNode(..., true, true).
            bool isVisible = !GraphNode.IsExpanded;
            foreach (IGraphNode childGraphNode in GraphNode.Children)
            {
                if (childGraphNode is NodesSummaryGraphNode || childGraphNode is DeviceGroupGraphNode)
                {
                    GraphNode.GraphControl.ShowNode(childGraphNode, !isVisible, true);
                }
                else
                {
                    GraphNode.GraphControl.ShowNode(childGraphNode, isVisible, true);
                }                
            }

            // The flag changes only after every child has been shown or hidden, and the sign is
            // redrawn from the new value.
            GraphNode.IsExpanded = !GraphNode.IsExpanded;
            AdjustExpandingSign();
        }

        #endregion

        /// <summary>
        /// Requires a non-null GraphNode. Hidden rather than Collapsed keeps both signs' layout
        /// space, so switching between them does not shift the control.
        /// </summary>
        private void AdjustExpandingSign()
        {
            if (GraphNode.IsExpanded)
            {
                grid_PlusSign.Visibility = Visibility.Hidden;
                grid_MinusSign.Visibility = Visibility.Visible;
                grid_VisibleArea.ToolTip = WPFDashboard.Visualization_ServerExpandingControl_Tooptip_Collapse;
            }
            else
            {
                grid_PlusSign.Visibility = Visibility.Visible;
                grid_MinusSign.Visibility = Visibility.Hidden;
                grid_VisibleArea.ToolTip = WPFDashboard.Visualization_ServerExpandingControl_Tooptip_Expand;    
            }            
        }
    }
}
