/*
 * Holds the node key and flag that SetPropagate passes to ToggleNodePropagation.
 */
using System.Web;
using EPO.Interfaces.WCF;

namespace EPOWebApp
{
    public class TogglePropagateAttributes
    {
        public string combinedNode { get; set; }
        public bool propagateValue { get; set; }

        public TogglePropagateAttributes()
        {

        }
    }
}
