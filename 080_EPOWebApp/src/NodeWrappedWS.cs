/*
 * Page-method result holding converted nodes and a revision; defaults are an empty array and -1.
 */
using System;
using System.Web;
using EPO.Interfaces.WCF;

namespace EPOWebApp
{
    public class NodeWrappedWS
    {
        public NodesWS[] node = new NodesWS[0];
        public Int64 revisionid = -1L;

        public NodeWrappedWS()
        {

        }
    }
}
