/*
 * Wraps a settable list of graph nodes in a single object.
 */
using System.Collections.Generic;
using System.Windows.Controls;

namespace ObmeLix.UI.Visualization.Graph
{
    class PopulateWorkerArgs
    {
        /// <summary>
        /// Stays null until a caller assigns a list.
        /// </summary>
        public List<IGraphNode> nodes { get; set; }
    }
}
