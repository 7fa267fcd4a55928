using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;

namespace ObmeLix.UI.Visualization.Graph
{
    /// <summary>
    /// Abstract class despite the interface-style name; subclasses must call the protected
    /// constructor.
    /// </summary>
    public abstract class IGraphNode
    {
        public const int REGULAR_LAYOUT = 0;
        public const int RADIAL_LAYOUT = 1;
        /// <summary>
        /// LayoutType takes one of these three values; nothing here rejects others.
        /// </summary>
        public const int FIVE_WIDE_LAYOUT = 2;   //used for loading volume stack for diaporama

        //these are in a one-to-one mapping between data model & line graph
        public IGraphNode Parent;               //only 1
        /// <summary>
        /// Used alongside Parent when a node has several parents; neither list is created here, so
        /// Children and ParentList start null.
        /// </summary>
        public List<IGraphNode> ParentList;     //for the case of a set of redundant volumes

        public List<IGraphNode> Children;

        public bool Visible = true;

        public bool IsGrouped;
        public bool IsRadialLayout;
        public bool IsHidden;

        public int LayoutType;

        public GenericTopology GraphControl;

        protected IGraphNode()
        {
        }
    }

    public class GraphConnection
    {
        public IGraphNode fromNode;
        public IGraphNode toNode;

        public GraphConnection(IGraphNode from, IGraphNode to)
        {
            this.fromNode = from;
            this.toNode = to;
        }

        public bool IsConnecting(IGraphNode node)
        {
            // Matches by reference on either end, so direction is ignored and a null node matches
            // a connection with a null end.
            return (node == this.fromNode || node == this.toNode);
        }
    }


    // Defines an interface for objects that can connect graph nodes together
    // i.e. the graph connector.
    public interface IGraphConnector
    {
        /// <summary>
        /// The connector receives all graph nodes in one hashtable and links them from it.
        /// </summary>
        void Connect(System.Collections.Hashtable graphNodesHash);
    }

    public interface IViewController
    {
        List<IGraphNode> GetChildren(IGraphNode node);
        FrameworkElement GetVisualElement(IGraphNode node);
        void AddGraphNodesToGroupNode(FrameworkElement visual, IGraphNode parent, List<IGraphNode> childNodes);

        void ShowDetails(IGraphNode node);
        void RightClickNode(MouseButtonEventArgs e, UserControl ctrl);
    }    
}
