/*
 * Graph node that stands for a group of agents of one AgentType rather than a single machine. It
 * marks itself grouped when built and always reports itself expandable.
 */
using System.Windows;
using System.Windows.Controls;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Visualization.Graph.Impl.Nodes;
using ObmeLix.UI.Visualization.Graph.Impl.Visuals;
using ObmeLix.UI.Dashboard.Resource;
using static ObmeLix.UI.Visualization.MainViewModel;

namespace ObmeLix.UI.Visualization.Graph.Impl.Nodes
{
    public partial class AgentGroupGraphNode : IGraphNode
    {
        /// <summary>
        /// The agent type this group stands for, set by the constructor.
        /// </summary>
        public AgentType data;

        public AgentGroupGraphNode(AgentType type)
        {
            data = type;
            IsGrouped = true;
        }

        #region IGraphNode Members

        public bool IsExpandable()
        {
            return true;
        }
        #endregion

        /// <summary>
        /// Static, so callers can get an agent type's display text from AgentDistributionUtil
        /// without a node instance.
        /// </summary>
        public static string AgentTypeToString(AgentType agentType)
        {
            return Common.Utilities.AgentDistributionUtil.AgentTypeToString(agentType);
        }
    }
}
