/*
 * WPF view for the installing step that holds an InstallingViewModel so ReactiveUI can attach it
 * and XAML bindings can read it.
 */
using System.Reactive;
using System.Reactive.Disposables;
using System.Windows;
using System.Windows.Controls;
using ReactiveUI;
using InstallerCommonUI.ViewModels;

namespace InstallerOracleDS.Views
{
    public partial class OracleDSInstalling : UserControl, IViewFor<InstallingViewModel>
    {
        public static readonly DependencyProperty ViewModelProperty = DependencyProperty.Register(
            "ViewModel", typeof (InstallingViewModel), typeof (OracleDSInstalling), new PropertyMetadata(default(InstallingViewModel)));

        public OracleDSInstalling()
        {
            InitializeComponent();
        }

        public InstallingViewModel ViewModel
        {
            get { return (InstallingViewModel)GetValue(ViewModelProperty); }
            set
            {
                SetValue(ViewModelProperty, value);
                // DataContext is only updated here; a value set straight on ViewModelProperty
                // skips this, because the metadata has no change callback.
                DataContext = value;
            }
        }
        object IViewFor.ViewModel
        {
            get { return ViewModel; }
            // Null passes through the cast, but any other type throws InvalidCastException.
            set { ViewModel = (InstallingViewModel)value; }
        }
    }
}
