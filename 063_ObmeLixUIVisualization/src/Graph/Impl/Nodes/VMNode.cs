using ObmeLix.UI.Visualization.DashboardAgent.Interfaces.Data;

namespace ObmeLix.UI.Visualization.Graph.Impl.Nodes
{
    /// <summary>
    /// Implementation of IGraphNode for VirtualMachine
    /// </summary>
    public class VMNode : IGraphNode
    {
        /// <summary>
        /// Data of the VirtualMachine
        /// </summary>
        public VMInfo data;

        /// <summary>
        /// Keeps the given VMInfo as the node data without copying it and does not initialise
        /// ParentList.
        /// </summary>
        public VMNode(VMInfo data)
        {
            this.data = data;
        }
    }
}
