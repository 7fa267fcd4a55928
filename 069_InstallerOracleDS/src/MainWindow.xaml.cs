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
            manager.Initialize();
            Title = Properties.OracleDSStrings.ServiceDisplayName;
            ShowStep(0);
        }

        private void ShowStep(int index)
        {
            step = index;
            object view = manager.CreateView(manager.Steps[step]);
            stepHost.Content = view;
            btnBack.IsEnabled = step > 0;
            btnNext.Content = step == manager.Steps.Count - 1 ? Properties.OracleDSStrings.txtFinished : "Next >";
            IInstallerView installerView = view as IInstallerView;
            if (installerView != null)
                Dispatcher.BeginInvoke(new System.Action(() => installerView.GetDefaultControl()?.Focus()));
        }

        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            ShowStep(step - 1);
        }

        private void btnNext_Click(object sender, RoutedEventArgs e)
        {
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
