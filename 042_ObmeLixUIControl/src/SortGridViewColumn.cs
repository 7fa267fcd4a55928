/*
 * Adds an optional tri-state check state to a grid view column and gives it a sort header template
 * from a theme dictionary. Setting IsChecked raises PropertyChanged and then, only when
 * IsCheckable is true, Checked for true or Unchecked for false; null raises neither. Both
 * properties skip notification when set to their current value.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace ObmeLix.UIControl
{
    /// <summary>
    /// a sortable GridViewColumn
    /// </summary>
    public class SortGridViewColumn : GridViewColumn
    {
        /// <summary>
        /// IsCheckable
        /// </summary>
        public bool IsCheckable 
        { 
            get
            {
                return _isCheckable;
            }
            set
            {
                if (_isCheckable != value)
                {
                    _isCheckable = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("IsCheckable"));
                }
            }
        }
        private bool _isCheckable = false;

        /// <summary>
        /// is all checked
        /// </summary>
        public bool? IsChecked 
        { 
            get
            {
                return _isChecked;
            }
            set
            {
                if (_isChecked != value)
                {
                    _isChecked = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("IsChecked"));

                    // Runs after PropertyChanged, so handlers of Checked and Unchecked already see
                    // the new value.
                    HandleEvent();
                }
            }
        }
        private bool? _isChecked = null;

        /// <summary>
        /// event
        /// </summary>
        private void HandleEvent()
        {
            if (!IsCheckable)
            {
                return;
            }

            // The two conditions exclude each other, so each setter call raises at most one of the
            // events.
            if (IsChecked != null && IsChecked.Value && Checked != null)
            {
                // fire the Checked event
                Checked(this, EventArgs.Empty);
            }

            if (IsChecked != null && !IsChecked.Value && Unchecked != null)
            {
                // fire the Unchecked event
                Unchecked(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Checked Event handler
        /// </summary>
        public event EventHandler Checked;

        /// <summary>
        /// Unchecked Event handler
        /// </summary>
        public event EventHandler Unchecked;

        /// <summary>
        /// constructor
        /// </summary>
        public SortGridViewColumn()
        {
            // get from the resources the default sort header template
            ResourceDictionary themeResources = new ResourceDictionary();
            // The dictionary is loaded from a relative component URI for each new column. The
            // header template is set only when the key exists and holds a DataTemplate; otherwise
            // the default header stays.
            themeResources.Source = new Uri(@"Dashboard.UIControl;component/Themes/Generic.xaml", UriKind.Relative);

            string sortHeaderTemplateName = "SortGVCHeaderTemplate";
            if (themeResources.Contains(sortHeaderTemplateName))
            {
                DataTemplate htmplate = themeResources[sortHeaderTemplateName] as DataTemplate;

                if (htmplate != null)
                {
                    this.HeaderTemplate = htmplate;
                }
            }
        }
    }
}
