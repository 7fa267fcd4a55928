/*
 * A dialog that sorts nodes into three tiers and saves changed tier numbers. On load it fetches
 * the nodes' tier info from ServiceManager.ASDB, caches each record by node name and lists the
 * names in three TierBox controls, while three ListBoxTransfer controls move names between each
 * pair of boxes. OK compares every box with the cached tiers, sends back only records whose tier
 * changed, then closes the window.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ObmeLix.CommunicationFoundation.Client;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UI.CentralManager.Util;

namespace ObmeLix.UI.Dashboard.NodeTierConfiguration
{
    /// <summary>
    /// Interaction logic for NodeTierConfigurationWindow.xaml
    /// </summary>
    public partial class NodeTierConfigurationWindow : Window
    {
        #region fields & properties

        /// <summary>
        /// Created in the constructor and used by the Help button.
        /// </summary>
        private WindowHelpHandler windowHelpHandler;
        // This cache is used for save.
        private Dictionary<string, NodeTierInfo> _nodeTierCache = new Dictionary<string, NodeTierInfo>();

        #endregion

        #region constructors & detructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public NodeTierConfigurationWindow()
        {
            InitializeComponent();

            ShowInTaskbar = false;
            ServiceManager.SetDialogBoxOwner(this);

            // Each pair of boxes gets its own transfer control, so TierBox_2.Box is shared by two
            // of them and a name can move directly between any two tiers.
            ListBoxTransfer_Tier12.LeftListBox = TierBox_1.Box;
            ListBoxTransfer_Tier12.RightListBox = TierBox_2.Box;

            ListBoxTransfer_Tier23.LeftListBox = TierBox_2.Box;
            ListBoxTransfer_Tier23.RightListBox = TierBox_3.Box;

            ListBoxTransfer_Tier13.LeftListBox = TierBox_1.Box;
            ListBoxTransfer_Tier13.RightListBox = TierBox_3.Box;

            windowHelpHandler = new WindowHelpHandler(this, HelpUtil.HelpTopic_NodeTierConfigurationWindow);
        }

        #endregion

        #region private methods

        /// <summary>
        /// Load the node tier.
        /// </summary>
        private void LoadNodeTier()
        {
            // Load node tier.
            NodeTierInfo[] infos = ServiceManager.ASDB.GetNodeTierInfo();
            List<string> Tier1Nodes = new List<string>();
            List<string> Tier2Nodes = new List<string>();
            List<string> Tier3Nodes = new List<string>();

            foreach (NodeTierInfo info in infos)
            {
                // When two records share a node name the first one wins, and later ones are
                // neither cached nor shown.
                if (!_nodeTierCache.ContainsKey(info.NodeName))
                {
                    _nodeTierCache.Add(info.NodeName, info);
                    switch (info.Tier)
                    {
                        case 1:
                            Tier1Nodes.Add(info.NodeName);
                            break;
                        case 2:
                            Tier2Nodes.Add(info.NodeName);
                            break;
                        // Any tier other than 1 or 2, such as 0 or 5, lands in the third box.
                        default:
                            Tier3Nodes.Add(info.NodeName);
                            break;
                    }
                }
            }

            // There is no need to sort here. Because ListBox will do it itself.
            TierBox_1.Items = Tier1Nodes;
            TierBox_2.Items = Tier2Nodes;
            TierBox_3.Items = Tier3Nodes;
        }

        #endregion

        #region event handlers

        /// <summary>
        /// OK button click.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_Ok_Click(object sender, RoutedEventArgs e)
        {
            this.IsEnabled = false;
            this.Cursor = Cursors.Wait;

            // Only tiers 1 and 2 are keys; the third box is handled on its own first.
            Dictionary<int, TierBox> boxDictionary = new Dictionary<int, TierBox>();
            boxDictionary.Add(1, TierBox_1);
            boxDictionary.Add(2, TierBox_2);

            // Solve tier3 nodes first. Because tier1/tier2 target can be impacted by tier3 targets.
            foreach (string name in TierBox_3.Items)
            {
                // A name in box 3 is saved only if its cached tier is 1 or 2; a node cached with
                // tier 5 and shown in box 3 is left at 5.
                if (_nodeTierCache.ContainsKey(name) && (boxDictionary.ContainsKey(_nodeTierCache[name].Tier)))
                {
                    _nodeTierCache[name].Tier = 3;
                    ServiceManager.ASDB.SetNodeTierInfo(_nodeTierCache[name]);
                }
            }

            foreach (KeyValuePair<int, TierBox> pair in boxDictionary)
            {
                foreach (string name in pair.Value.Items)
                {
                    // Example: a node cached as tier 3 and moved into box 1 gets Tier 1 and one
                    // SetNodeTierInfo call; names whose tier already matches their box cause no
                    // call.
                    if (_nodeTierCache.ContainsKey(name) && _nodeTierCache[name].Tier != pair.Key)
                    {
                        _nodeTierCache[name].Tier = pair.Key;
                        ServiceManager.ASDB.SetNodeTierInfo(_nodeTierCache[name]);
                    }
                }
            }

            // Reached only after every save call returns; an exception from one of them skips
            // these lines.
            this.Cursor = Cursors.Arrow;
            this.IsEnabled = true;

            Close();
        }

        /// <summary>
        /// When the window is loaded.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The cache and boxes are filled here, on Loaded, not in the constructor.
            LoadNodeTier();
        }

        private void button_Help_Click(object sender, RoutedEventArgs e)
        {
            windowHelpHandler.ShowHelp();
        }

        #endregion
    }
}
