/*
 * A graph node whose only data is a string. The constructor starts an empty ParentList, so parents
 * can be added, and marks the node as grouped.
 */
using System.Collections.Generic;
using ObmeLix.UI.Visualization.DashboardAgent.Interfaces.Data;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UI.Visualization.DashboardAgent.Interfaces;

namespace ObmeLix.UI.Visualization.Graph.Impl.Nodes
{
    public class HyperVServerNode : IGraphNode
    {
        /// <summary>
        /// Node data
        /// </summary>
        public string data;

        public HyperVServerNode(string data)
        {
            this.ParentList = new List<IGraphNode>();
            this.IsGrouped = true;

            this.data = data;
        }
    }
}
