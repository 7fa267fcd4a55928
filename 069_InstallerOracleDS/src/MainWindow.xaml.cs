using System.Threading.Tasks;
using System.Windows;
using InstallerCommonUI.ViewModels;

namespace InstallerOracleDS
{
    /// <summary>
    /// The wizard frame: shows the registered steps one after another with Back and Next.
    /// </summary>
    public partial class MainWindow : Window
    {
        private readonly OracleDSInstallManager manager = new OracleDSInstallManager();
        private int step;

        public MainWindow()
        {
            InitializeComponent();
            // Steps must be registered before ShowStep(0) indexes Steps[0].
            manager.Initialize();
            Title = Properties.OracleDSStrings.ServiceDisplayName;
            ShowStep(0);
        }

        private void ShowStep(int index)
        {
            step = index;
            object view = manager.CreateView(manager.Steps[step]);
            stepHost.Content = view;
            // While installing no button works, and there is no going back to the install once it has run.
            InstallingViewModel installing = manager.Steps[step] as InstallingViewModel;
            // When step is 0 the && stops before Steps[step - 1] is read.
            btnBack.IsEnabled = step > 0 && installing == null && !(manager.Steps[step - 1] is InstallingViewModel);
            btnNext.IsEnabled = btnCancel.IsEnabled = installing == null;
            // On the last step Next shows the finished text, and clicking it closes the window.
            btnNext.Content = step == manager.Steps.Count - 1 ? Properties.OracleDSStrings.txtFinished : "Next >";
            IInstallerView installerView = view as IInstallerView;
            if (installerView != null)
                Dispatcher.BeginInvoke(new System.Action(() => installerView.GetDefaultControl()?.Focus()));
            if (installing != null)
                Task.Run(() => installing.Install()).ContinueWith(_ => ShowStep(index + 1), TaskScheduler.FromCurrentSynchronizationContext());
        }

        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            ShowStep(step - 1);
        }

        private void btnNext_Click(object sender, RoutedEventArgs e)
        {
            // While the licence is not accepted, Next does nothing.
            LicenseViewModel licence = manager.Steps[step] as LicenseViewModel;
            if (licence != null && !licence.Accepted)
                return;
            if (step == manager.Steps.Count - 1)
                Close();
            else
                ShowStep(step + 1);
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
