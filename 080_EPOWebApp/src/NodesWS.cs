/*
 * Converts a service status-tree node, and recursively any children the service included, into a
 * plain object that the page methods return to client script. The constructor picks which status
 * to show, maps that status to a color name and derives IsBad from it. shouldCombine applies fixed
 * depth and sibling-count thresholds to a node's depth.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Linq;
using EPO.Interfaces.WCF;

namespace EPOWebApp
{
    public class NodesWS
    {
        private const int combineDepth = 2;
        private const int combineNumber = 3;

        public String nodePath;

        public int id = -1;
        public String name = "";
        public NodesWS[] children = null;
        public bool hasChildren = false;
        public String status = "";
        public String color = "";
        public int depth = 0;
        public int size = 0;
        public int treeId = -1;
        int parentId = -1;

        public string nodeType = string.Empty;

        public bool isCombineNode = false;

        public bool IsBad = false;

        public NodesWS()
        {

        }

        public NodesWS(WSStatusTreeNodesTransport node)
        {
            id = node.CalulatedLiveNodeId;
            name = node.Caption;
            hasChildren = node.HasChildren;
            
            // A node whose ParentId is -1 shows its own Status, and every other node shows
            // PropagatedStatus, so color and status always come from the same value.
            if (node.ParentId == -1)
            {
                color = StatusToColor(node.Status.ToString());
                status = node.Status.ToString();
            }
            else
            {
                color = StatusToColor(node.PropagatedStatus.ToString());
                status = node.PropagatedStatus.ToString();
            }

            depth = node.Depth;

            treeId = node.TreeId;

            parentId = node.CalulatedParentNodeId;

            nodePath = node.nodePath;

            nodeType = node.NodeSourceProbeType;

            // children stays null unless the service included the children, even when hasChildren
            // is true. Each child goes through this same constructor, so the whole included
            // subtree is converted.
            if (node.ChildrenInResult())
            {
                List<NodesWS> childrenlist = new List<NodesWS>();
                foreach (WSStatusTreeNodesTransport child in node.Children)
                {
                    NodesWS childws = new NodesWS(child);
                    childrenlist.Add(childws);
                }
                children = childrenlist.ToArray();
            }

            isCombineNode = node.IsCombinedNode;

            // This relies on status having been set above. "Unknown" counts as bad, while
            // StatusToColor maps it to Blue.
            IsBad = (status == "Critical" || status == "Warning" || status == "Down" || status == "Unknown");
            
        }

        /// <summary>
        /// Returns true only when depth exceeds requiredDepth, depth is at least 2 and there are
        /// more than 3 siblings. For example, depth 3, requiredDepth 1 and 4 siblings gives true,
        /// but 3 siblings gives false.
        /// </summary>
        public bool shouldCombine(int requiredDepth, int currentSiblingsCount)
        {
            return (requiredDepth < depth && depth >= combineDepth && currentSiblingsCount > combineNumber);
        }

        public int ParentId
        {
            get { return parentId; }
            set { parentId = value; }
        }
        
        /// <summary>
        /// Matches status names exactly and case-sensitively; any name not listed maps to Blue.
        /// </summary>
        private String StatusToColor(String status)
        {
            String color = "Blue";

            switch (status)
            {
                case "Normal":
                    color = "Lime";
                    break;
                case "Critical":
                    color = "Red";
                    break;
                case "Warning":
                    color = "Yellow";
                    break;
                case "Down":
                    color = "Black";
                    break;
                case "OutOfServiceWindow":
                    color = "LightGray";
                    break;
                case "None":
                    color = "White";
                    break;
                case "Disabled":
                    color = "LightSeaGreen";
                    break;
                default:
                    color = "Blue";
                    break;
            }

            return color;
        }
    }

}
