/*
 * Carries GetDataFor's range as text for DateTime.Parse, plus the node key.
 */
using System.Web;
using System.Linq;
using EPO.Interfaces.WCF;

namespace EPOWebApp
{
    public class GetDataForAttributes
    {
        public string from;
        public string to;
        public string combinedNode;
    }
}
