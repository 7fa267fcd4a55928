/*
 * Code-behind for the install-location page. The assigned view model also becomes the DataContext,
 * and the path text box is copied into the view model on each key release. The browse button
 * defers to the view model, and each layout pass picks the description text from the installer's
 * upgrade flag.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using InstallerCommonUI.Installer;
using InstallerCommonUI.ViewModels;
using ReactiveUI;


namespace InstallerOracleDS.Views
{
    /// <summary>
    /// View to let a user specify where to install
    /// </summary>
    public partial class OracleDSLocation : UserControl, IViewFor<DSLocationViewModel>
    {
        public OracleDSLocation()
        {
            InitializeComponent();
        }

        public DSLocationViewModel ViewModel
        {
            get => (DSLocationViewModel) GetValue(ViewModelProperty);
            set
            {
                SetValue(ViewModelProperty, value);
                DataContext = value;
            }
        }

        object IViewFor.ViewModel
        {
            get => ViewModel;
            set => ViewModel = (DSLocationViewModel) value;
        }

        /// <summary>
        /// Runs on every measure pass before the base measures the children, so the description
        /// follows the current value of installer.DSIsUpgrade whenever the control is laid out.
        /// </summary>
        protected override Size MeasureOverride(Size constraint)
        {
            if (installer.DSIsUpgrade)
            {
                txtLocationDesc.Text = Properties.OracleDSStrings.labLocationDescForUpgrade;
            }
            else
            {
                txtLocationDesc.Text = Properties.OracleDSStrings.labLocationDesc;
            }

            return base.MeasureOverride(constraint);
        }

        /// <summary>
        /// Copies the whole box text, so the view model's Path matches what is shown after each key
        /// release.
        /// </summary>
        private void TextBox_KeyUp(object sender, KeyEventArgs e)
        {
            ViewModel.Path = txtPath.Text;
        }

        private void btnBrowse_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.btnBrowseClick();
        }

        public static readonly DependencyProperty ViewModelProperty = DependencyProperty.Register(
            "ViewModel", typeof(DSLocationViewModel), typeof(OracleDSLocation), new PropertyMetadata(default(OracleDSLocation)));
    }
}
