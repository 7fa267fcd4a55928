/*
 * Identifies a start node by id, tree and revision for getAll and getChildren.
 */
using System.Web;
using EPO.Interfaces.WCF;

namespace EPOWebApp
{
    public class GetChildrenAttributes
    {
        public int id;

        public int revisionId;

        public int treeId;

        public GetChildrenAttributes()
        {

        }
    }
}
