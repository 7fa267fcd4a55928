/*
 * Turns job-status enum values into localized dashboard labels, and wraps a native library so
 * product names and agent types can be looked up by numeric id. The status mapping and the native
 * calls do not depend on each other, and neither class keeps any state.
 */
using System.Text;
using System.Runtime.InteropServices;

namespace Common.Utilities
{
    public static class JSStatusExtentionUtil
    {
        /// <summary>
        /// Missed shares the Failed label with Failed, Finished is shown as Successful, and None is
        /// shown as NotAttempted. Any value outside the listed cases falls to NotAvailable, so this
        /// method never returns null from its own code.
        /// </summary>
        public static string ToString(ObmeLix.CommunicationFoundation.TransferObject.JSStatusExtention status)
        {
            switch (status)
            {
                case ObmeLix.CommunicationFoundation.TransferObject.JSStatusExtention.Cancelled:
                    return ObmeLix.UI.Dashboard.Resource.WPFDashboard.Cancelled;
                case ObmeLix.CommunicationFoundation.TransferObject.JSStatusExtention.Failed:
                    return ObmeLix.UI.Dashboard.Resource.WPFDashboard.Failed;
                case ObmeLix.CommunicationFoundation.TransferObject.JSStatusExtention.Finished:
                    return ObmeLix.UI.Dashboard.Resource.WPFDashboard.Successful;
                case ObmeLix.CommunicationFoundation.TransferObject.JSStatusExtention.Incomplete:
                    return ObmeLix.UI.Dashboard.Resource.WPFDashboard.Incomplete;
                case ObmeLix.CommunicationFoundation.TransferObject.JSStatusExtention.Missed:
                    return ObmeLix.UI.Dashboard.Resource.WPFDashboard.Failed;
                case ObmeLix.CommunicationFoundation.TransferObject.JSStatusExtention.None:
                    return ObmeLix.UI.Dashboard.Resource.WPFDashboard.NotAttempted;
                case ObmeLix.CommunicationFoundation.TransferObject.JSStatusExtention.Running:
                    return ObmeLix.UI.Dashboard.Resource.WPFDashboard.Active;
                default:
                    return ObmeLix.UI.Dashboard.Resource.WPFDashboard.NotAvailable;
            }
        }
    }

    public static class AgentLicensingUtil
    {
        /// <summary>
        /// CharSet.Unicode marshals the StringBuilder as a wide-character buffer that the native
        /// function writes the name into. The ushort it returns is not read by
        /// GetComponentNameById.
        /// </summary>
        [DllImport("cheyprod.dll", CharSet = CharSet.Unicode)]
        static extern ushort CPGetProductNameW(uint prodID, StringBuilder name);

        [DllImport("cheyprod.dll", CharSet = CharSet.Unicode)]
        public static extern int CPGetAgentType(uint prodID, ref int agentType);

        public static string GetComponentNameById(int compId)
        {
            // The builder's capacity of 256 characters sets the size of the buffer handed to the
            // native call. Its status code is ignored, so whatever text the buffer holds
            // afterwards is returned as the name.
            StringBuilder product_name = new StringBuilder(256);
            CPGetProductNameW((uint)compId, product_name);
            return product_name.ToString();
        }
    }
}
