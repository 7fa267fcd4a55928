/*
 * Main window that walks through an ordered list of pages sharing one interface. It keeps the
 * current index in currentPos and shows only that page in gridWizControls. The list is rebuilt
 * when the type selection page confirms a type, and when loading finds only a branch installed;
 * the shared selection page always stays first. Next asks the current page to GoNext before
 * moving, while Finish validates, runs the chosen installation tool and may remove edge
 * configuration. SetFinished records the outcome that locks the buttons.
 */
using System.Windows;
using ObmeLix.CentralDashboard.CentralInstallConfig.Utilities;
using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace ObmeLix.CentralDashboard.CentralInstallConfig
{
    public partial class MainWindow : Window
    {
        private List<Interfaces.IInstallConfigWizard> wizardSteps;
        private int currentPos  = 0;
        private Interfaces.IInstallTool installationTool;
        bool hasBeenInstalled = false;   // set to true if Central Config or Branch Config is finished Successfully
        bool errorOccurred = false;      // set to true if Central Config or Branch Config is failed.

        /// <summary>
        /// Created once and placed first in every page list, so its state and its ConfigTypeChanged
        /// callback survive list rebuilds.
        /// </summary>
        private Interfaces.IInstallConfigWizard typeSelectionPage;

        public MainWindow()
        {
            InitializeComponent();

            this.typeSelectionPage = new Controls.CtrlConfigTypeSelection()
            {
                ConfigTypeChanged = this.ConfigTypeConfirmed
            };

            SetReturnValue(0);

            wizardSteps = new List<Interfaces.IInstallConfigWizard>
            {
                this.typeSelectionPage,
                new Controls.CtrlWelcome(),
                new Controls.CtrlDBPathInput(),
                new Controls.CtrlWindowsUserInfo(),
                new Controls.CtrlSummary()
            };

            // Any earlier install, central or branch, counts as installed, which makes
            // Window_Loaded open on the last page.
            hasBeenInstalled = GlobalConfiguration.IsCentralInstalled || GlobalConfiguration.IsBranchInstalled;
        }

        /// <summary>
        /// Marks installation as done and stores whether it failed. On success it locks Prev and
        /// Cancel, relabels Finish to Close, and refreshes the shown page. Children[0] is the
        /// current page because UpdateStep leaves exactly one child, so a central summary gets a
        /// new header and a branch summary is re-read.
        /// </summary>
        public void SetFinished(bool errorOccurred)
        {
            hasBeenInstalled = true;
            this.errorOccurred = errorOccurred;

            if (errorOccurred == false)
            {
                this.btnPrev.IsEnabled = false;
                this.btnCancel.IsEnabled = false;
                this.btnFinish.Content = ALROREN.CentralManager.CentralInstallConfig.Resources.Installation.Button_Close;
                Controls.CtrlSummary ctrlSummary = gridWizControls.Children[0] as Controls.CtrlSummary;
                if (ctrlSummary != null)
                    ctrlSummary.SetHeaderText(ALROREN.CentralManager.CentralInstallConfig.Resources.Installation.Header_Summary_CentralServerInfo);
                else
                {
                    Controls.CtrlBranchSummary ctrlBranchSummary = gridWizControls.Children[0] as Controls.CtrlBranchSummary;
                    if (ctrlBranchSummary != null)
                    {
                        ctrlBranchSummary.ForceUpdate();    //update installed products list
                    }
                }
            }
        }

        /// <summary>
        /// An empty SqlServer sets exit value 3 and closes the window at once, before Window_Loaded
        /// builds any page.
        /// </summary>
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            if (string.IsNullOrEmpty(CentralConfiguration.Current.DBSetting.SqlServer))
            {
                this.SetReturnValue(3);
                this.Close();
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            Logger.Current.WriteLog("MainWindow.Window_Loaded() entered.", LogLevel.DEBUG);

            // Only when a branch is installed without a central is the default list swapped for
            // the branch pages, so the page opened last is the branch summary.
            if (hasBeenInstalled && (!GlobalConfiguration.IsCentralInstalled) && GlobalConfiguration.IsBranchInstalled)
            {
                this.wizardSteps = new List<Interfaces.IInstallConfigWizard>
                {
                    this.typeSelectionPage,
                    new Controls.CtrlBranchWelcome(),
                    new Controls.CtrlBranchCentralSiteInfo(),
                    new Controls.CtrlBranchBranchInfo(),
                    new Controls.CtrlBranchSummary()
                }; 
            }

            // An installed product opens the last page; with five pages, for example, currentPos
            // becomes 4, otherwise 0.
            this.currentPos = hasBeenInstalled ? this.wizardSteps.Count - 1 : 0;
            this.UpdateStep();
            this.UpdateButtons();

            Logger.Current.WriteLog("MainWindow.Window_Loaded() exit.", LogLevel.DEBUG);
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show(ALROREN.CentralManager.CentralInstallConfig.Resources.Installation.Message_QuestionCancelTheConfig,
                ALROREN.CentralManager.CentralInstallConfig.Resources.Installation.MessageBox_CaptionQuestion,
                MessageBoxButton.YesNo,
                MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                this.SetReturnValue(1);
                this.Close();
            }
        }

        private void btnPrev_Click(object sender, RoutedEventArgs e)
        {
            // Moves back at least one page and keeps going past pages whose NeedIgnore is true.
            // The loop has no lower bound, so the first page must not report NeedIgnore.
            do
            {
                this.currentPos--;
            }
            while (this.wizardSteps[this.currentPos].NeedIgnore()); // ignore command avialable step when go backward

            this.UpdateStep();
            this.UpdateButtons();
        }

        private void btnNext_Click(object sender, RoutedEventArgs e)
        {
            // Mouse wait cursor.
            var oldCursor = this.Cursor;
            this.Cursor = Cursors.Wait;

            if (!this.wizardSteps[this.currentPos].GoNext())
            {
                this.Cursor = oldCursor;
                return;
            }

            this.Cursor = oldCursor;                       // Roll back to the previous mouse cursor.

            // ignore command avialable step when go forward
            do
            {
                // Moves forward past ignored pages, for example from 1 over an ignored 2 to 3. The
                // loop has no upper bound, so the last page must not report NeedIgnore.
                this.currentPos++;
            }
            while (this.wizardSteps[this.currentPos].NeedIgnore()); 

            this.UpdateStep();
            this.UpdateButtons();
        }

        private void btnFinish_Click(object sender, RoutedEventArgs e)
        {
            // Finish closes at once for the keep-current choice and after a successful install;
            // neither path runs an installer again.
            if (GlobalConfiguration.ConfigServerType == ConfigType.NoChange)
            {
                this.Close();
                return;
            }

            if (hasBeenInstalled && errorOccurred == false)
            {
                this.Close();
                return ;
            }

            // Before the last page, every page's InputsValid must pass, and Finish stops at the
            // first one that fails. On the last page this check is skipped, and only that page's
            // GoNext gates the install.
            if (currentPos < (wizardSteps.Count - 1))
            {
                foreach (var step in wizardSteps)
                {
                    if (!step.InputsValid())
                    {
                        return;
                    }
                }
            }

            if (!this.wizardSteps[this.currentPos].GoNext())
            {
                return;
            }

            // Only the central and branch types assign a tool. For any other type installationTool
            // keeps its previous value, initially null, and Install is skipped only while it is
            // null.
            if (GlobalConfiguration.ConfigServerType == ConfigType.Central)
            {
                this.installationTool = new InstallationTool(this);

            }
            else if (GlobalConfiguration.ConfigServerType == ConfigType.Branch)
            {
                this.installationTool = new BranchInstallationTool(this);
            }

            if (this.installationTool != null)
            {
                this.installationTool.Install();
            }

            // Edge configuration removal runs after Install returns whenever GlobalConfiguration
            // asks for it.
            if (GlobalConfiguration.IsRemoveEdgeConfig)
            {
                EdgeConfig.GetEdgeConfigInstance().RemoveConfig();
            }
        }

        /// <summary>
        /// Callback from the type selection page that replaces the page list to match the chosen
        /// type, keeping the same selection page first. NoChange gets a two-page list ending in the
        /// keep-current summary, and an unlisted type leaves the list as it was.
        /// </summary>
        private void ConfigTypeConfirmed()
        {
            switch (GlobalConfiguration.ConfigServerType)
            {
                case ConfigType.Central:

                    this.wizardSteps = new List<Interfaces.IInstallConfigWizard>
                    {
                        this.typeSelectionPage,
                        new Controls.CtrlWelcome(),
                        new Controls.CtrlDBPathInput(),
                        new Controls.CtrlWindowsUserInfo(),
                        new Controls.CtrlSummary()
                    }; 
                    break;
                case ConfigType.Branch:
                    this.wizardSteps = new List<Interfaces.IInstallConfigWizard>
                    {
                        this.typeSelectionPage,
                        new Controls.CtrlBranchWelcome(),
                        new Controls.CtrlBranchCentralSiteInfo(),
                        new Controls.CtrlBranchBranchInfo(),
                        new Controls.CtrlBranchSummary()
                    }; 
                    break;
                case ConfigType.NoChange:
                    this.wizardSteps = new List<Interfaces.IInstallConfigWizard>
                    {
                        this.typeSelectionPage,
                        new Controls.CtrlKeeyCurrentConfigSummary()
                    };
                    break;
            }
        }

        /// <summary>
        /// Casts Application.Current, so the running application must be this App.
        /// </summary>
        private void SetReturnValue(int val)
        {
            App app = (App)Application.Current;
            app.ExitValue = val;
        }

        private bool ConfigurationFileExists()
        {
            return CentralConfiguration.Current.ConfigFileExist();
        }

        /// <summary>
        /// The grid is cleared before the page is added, so afterwards Children holds only the
        /// current page. The cast requires every page to be a UIElement.
        /// </summary>
        private void UpdateStep()
        {
            if (currentPos >= 0 && currentPos < this.wizardSteps.Count)
            {
                this.txtBlockStepDesc.Text = this.wizardSteps[currentPos].GetDescription();
                this.gridWizControls.Children.Clear();
                this.gridWizControls.Children.Add((UIElement)this.wizardSteps[currentPos]);
            }
        }

        /// <summary>
        /// Prev is enabled except on the first page, Next except on the last, and Finish only on
        /// the last. IsDefault follows, so Enter triggers Finish on the last page and Next
        /// elsewhere.
        /// </summary>
        private void UpdateButtons()
        {
            btnPrev.IsEnabled = (this.currentPos != 0);
            btnNext.IsEnabled = (this.currentPos < this.wizardSteps.Count - 1);
            btnFinish.IsEnabled = (this.currentPos == this.wizardSteps.Count - 1);

            // show IsDefault button only when finish button is visible
            if (btnFinish.IsEnabled)
            {
                btnNext.IsDefault = false;
                btnFinish.IsDefault = true;
            }
            else
            {
                btnNext.IsDefault = true;
                btnFinish.IsDefault = false;
            }

            if (hasBeenInstalled && errorOccurred == false)
            {
                this.btnPrev.IsEnabled = false;
                this.btnCancel.IsEnabled = false;
                this.btnFinish.Content = ALROREN.CentralManager.CentralInstallConfig.Resources.Installation.Button_Close;
            }
            

            // Cancel is off on the last page of a keep-current run and after a successful install;
            // this assignment has the final say over the value set just above.
            btnCancel.IsEnabled = !((GlobalConfiguration.ConfigServerType == ConfigType.NoChange
                && this.currentPos == this.wizardSteps.Count - 1)
                || (hasBeenInstalled && errorOccurred == false));

        }
    }
}
