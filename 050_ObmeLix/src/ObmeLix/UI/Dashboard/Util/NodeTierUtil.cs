/*
 * Turns node tier numbers and operating-system categories into localized labels. It also renders a
 * node filter's group and name pattern either as HTML-escaped print text or as one CSV line.
 * Unlike DashboardFilterUtil's node-filter text, both of these renderings leave the tier out.
 */
using System.Text;

using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.CommunicationFoundation.TransferObject;

namespace ObmeLix.UI.Dashboard.Util
{
    public static class NodeTierUtil
    {
        public static string NodeTierToString(int tier)
        {
            string name = string.Empty;
            // The int is compared against the NodeTierType values cast to int. Any other number
            // returns string.Empty rather than NotAvailable.
            switch (tier)
            {
                case (int)NodeTierType.AllTiers:
                    name = WPFDashboard.TierName_AllTiers;
                    break;
                case (int)NodeTierType.Tier0:
                    name = WPFDashboard.TierName_Tier0;
                    break;
                case (int)NodeTierType.Tier1:
                    name = WPFDashboard.TierName_Tier1;
                    break;
                case (int)NodeTierType.Tier2:
                    name = WPFDashboard.TierName_Tier2;
                    break;
                case (int)NodeTierType.Tier3:
                    name = WPFDashboard.TierName_Tier3;
                    break;
            }
            return name;
        }

        public static string OsTypeCategoryToString(OsTypeCategory type)
        {
            OsTypeCategory nodeTierType = type;
            switch (nodeTierType)
            {
                case OsTypeCategory.Mac:
                    return WPFDashboard.NodeTier_MAC;
                case OsTypeCategory.Unix:
                    return WPFDashboard.NodeTier_Unix;
                case OsTypeCategory.Windows:
                    // Windows maps to the label with the _Old suffix, while WindowsAgent maps to
                    // the plain label.
                    return WPFDashboard.NodeTier_WindowAgent_Old;
                case OsTypeCategory.WindowsAgent:
                    return WPFDashboard.NodeTier_WindowAgent;
                case OsTypeCategory.NetWare:
                    return WPFDashboard.NodeTier_NetWare;
                case OsTypeCategory.VMS:
                    return WPFDashboard.NodeTier_VMS;
                case OsTypeCategory.AS400:
                    return WPFDashboard.NodeTier_AS400;
                case OsTypeCategory.NAS:
                    return WPFDashboard.NodeTier_NAS;
                case OsTypeCategory.PSM:
                    return WPFDashboard.NodeTier_PSM;
                case OsTypeCategory.WANSync:
                    return WPFDashboard.NodeTier_WANSync;
                case OsTypeCategory.EvteTo:
                    return WPFDashboard.NodeTier_EvteTo;
                case OsTypeCategory.HyperV:
                    return WPFDashboard.NodeTier_HyperV;
                case OsTypeCategory.Network:
                    return WPFDashboard.NodeTier_Network;
                case OsTypeCategory.Exchange:
                    return WPFDashboard.NodeTier_Exchange;
                // UDP gets the D2D servers label, while UDPProxy and UDPLinux share the
                // proxy-servers label.
                case OsTypeCategory.UDP:
                    return WPFDashboard.D2DServers;
                case OsTypeCategory.UDPProxy:
                case OsTypeCategory.UDPLinux:
                    return WPFDashboard.D2DProxyServers;
                // Any category not listed above, including values cast from unknown numbers, falls
                // to NotAvailable.
                default:
                    return WPFDashboard.NotAvailable;
            }
        }

        public static string GetPrintTemplate(NodeFilter filter)
        {
            if (filter == null)
            {
                return string.Empty;
            }

            StringBuilder builder = new StringBuilder();

            if (!string.IsNullOrEmpty(filter.Group))
            {
                string group = string.Format("{0} {1}", WPFDashboard.Label_NodeGroup, filter.Group);
                // Each piece is HTML-escaped on its own before joining, so the &nbsp; separator
                // appended afterwards is not escaped itself.
                builder.Append(PrintTemplateUtil.MakeHtmlSafeText(group));
            }

            if (builder.Length != 0)
            {
                // Non-breaking space entities keep a visible gap, because HTML would collapse
                // ordinary spaces into one. The gap is added only when a group was written.
                builder.Append("&nbsp;&nbsp;&nbsp;&nbsp;");
            }

            string namePattern = string.Format("{0} {1}", WPFDashboard.Label_NodeNamePattern, filter.NamePattern);
            builder.Append(PrintTemplateUtil.MakeHtmlSafeText(namePattern));
            return builder.ToString();
        }

        public static string GetCSV(NodeFilter filter)
        {
            if (filter == null)
            {
                return string.Empty;
            }

            StringBuilder builder = new StringBuilder();

            if (!string.IsNullOrEmpty(filter.Group))
            {
                string group = string.Format("{0} {1}", WPFDashboard.Label_NodeGroup, filter.Group);
                // This builds the same CSV line as DashboardFilterUtil.GetNodeFilterString, minus
                // the tier field. The comma is added only after a group.
                builder.Append(CSVExporter.EscapeToCSV(group));
            }

            if (builder.Length != 0)
            {
                builder.Append(",");
            }

            string namePattern = string.Format("{0} {1}", WPFDashboard.Label_NodeNamePattern, filter.NamePattern);
            builder.Append(CSVExporter.EscapeToCSV(namePattern));
            return builder.ToString();
        }
    }
}
