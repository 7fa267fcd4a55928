/*
 * Loads the nodes of one agent version without blocking the UI and binds them to the list view.
 * The constructor marks the portlet busy, then starts a BackgroundWorker that queries agent
 * information with the pie's agent name, node filter and branches. On completion it binds a
 * projection of node name, agent text, build and service pack. The busy flag is cleared whether or
 * not the query succeeded.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;
using Common.Utilities;
using ObmeLix.CommunicationFoundation.Client;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UIControl;

namespace ObmeLix.UI.Dashboard.Dashboard.AgentDistributionReport
{
    /// <summary>
    /// The nodes running one agent version (major.minor) of the agent distribution pie.
    /// </summary>
    public partial class AgentDistributionDrillin : UserControl
    {
        public AgentDistributionDrillin(Portlet portlet, AgentDistributionReport.AgentDistributionParams p, int majorVersion, int minorVersion)
        {
            InitializeComponent();

            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (sender, e) =>
            {
                e.Result = ServiceManager.ASDB.GetAgentInformation(minorVersion, majorVersion, AgentDistributionUtil.StringToAgentType(p.AgentName), p.NodeFilter, p.BranchParameters);
            };
            worker.RunWorkerCompleted += (sender, e) =>
            {
                // An error or cancellation gives null, so the list is left unbound instead of
                // failing on a missing result.
                AgentInformation[] agents = e.Error == null && !e.Cancelled ? e.Result as AgentInformation[] : null;
                if (agents != null)
                {
                    alterNativeRowColoredListView.ItemsSource = agents.Select(agent => new
                    {
                        agent.NodeName,
                        AgentName = AgentDistributionUtil.AgentTypeToString(agent.Agents),
                        agent.BuildVersion,
                        agent.ServicePack
                    }).ToList();
                }
                // Cleared on every outcome, so a failed query does not leave the portlet stuck in
                // its busy state.
                portlet.IsLongWorkInProgressing = false;
            };
            // Set before RunWorkerAsync, so the busy state is already on when the worker starts.
            portlet.IsLongWorkInProgressing = true;
            worker.RunWorkerAsync();
        }
    }
}
