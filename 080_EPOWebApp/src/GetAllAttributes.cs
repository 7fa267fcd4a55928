/*
 * Bundles the start-node attributes and view config that getAll sends to UpdateNodes.
 */
using System.Web;
using EPO.Interfaces.WCF;

namespace EPOWebApp
{
    public class GetAllAttributes
    {
        public GetChildrenAttributes gca;
        public WSWVConfig config;

        public GetAllAttributes()
        {

        }
    }
}
