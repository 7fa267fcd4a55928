/*
 * Bundles a node filter and a branch navigation parameter in one object, so both can travel
 * together as a single argument; its two public fields are plain references with no checks and
 * default to null.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Resources;
using System.Xml.Serialization;
using ObmeLix.UIControl;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.CommunicationFoundation.Client;
using System.Windows.Threading;
using ObmeLix.UI.Dashboard.BranchNavigation;
using ObmeLix.UI.Dashboard.Common.Controls;
using ObmeLix.CommunicationFoundation.TransferObject;

namespace ObmeLix.UI.Dashboard.Dashboard.NodeTierReport
{
    class WorkerParam
    {
        public ObmeLix.CommunicationFoundation.TransferObject.NodeFilter filter;
        public ObmeLix.UI.Dashboard.BranchNavigation.UIBranchParameter branchParameter;
    }
} // End of namespace ObmeLix.UI.Dashboard.Dashboard.NodeTierReport
