/*
 * Holds a named group of displayable nodes, with a name and a node array that can be set freely.
 */
namespace ObmeLix.UI.Dashboard.NodeTierConfiguration
{
    public class Category
    {
        private IDisplayableNode[] nodes;
        private string name;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public IDisplayableNode[] Nodes
        {
            get { return nodes; }
            set { nodes = value; }
        }
    }
}
