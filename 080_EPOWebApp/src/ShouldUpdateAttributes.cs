/*
 * Holds the tree id and revision number that ShouldUpdate forwards to the service.
 */
using System;
using System.Web;
using EPO.Interfaces.WCF;

namespace EPOWebApp
{
    public class ShouldUpdateAttributes
    {
        public int treeId;
        public Int64 revisionNumber;

        public ShouldUpdateAttributes()
        {

        }
    }
}
