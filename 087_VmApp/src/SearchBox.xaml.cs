/*
 * Implements a search field with two states. In the edit state, the text box and search button
 * show, and an empty box holds a placeholder. In the search state, the trimmed text is committed
 * to SearchText, the box collapses and a clear button shows. Focus, command and click handlers
 * pick the state: SetSearchMode commits, and ClearSearch resets the property, the placeholder and
 * _keepText. Any change to SearchText raises SearchTextChanged.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace VmApp
{
    /// <summary>
    /// Interaction logic for SearchBox.xaml
    /// </summary>
    public partial class SearchBox : UserControl
    {
        #region attrributes

        /// <summary>
        /// Placeholder that ClearSearch writes into the box; the focus-loss and search-button
        /// checks treat it like empty input.
        /// </summary>
        const string DEFAULT_TEXT = "Search name or IP";

        /// <summary>
        /// Set when focus leaves the box with real text, so refocusing selects that text instead of
        /// clearing it; ClearSearch sets it back to false.
        /// </summary>
        bool _keepText;

        public static readonly DependencyProperty SearchTextProperty =
            DependencyProperty.Register("SearchText", typeof(string), typeof(SearchBox),
            new UIPropertyMetadata(string.Empty));

        public string SearchText
        {
            get { return (string)GetValue(SearchTextProperty); }
            set { SetValue(SearchTextProperty, value); }
        }

        /// <summary>
        /// Starts with an empty handler, so raising it needs no null check.
        /// </summary>
        public event EventHandler SearchTextChanged = delegate { };

        #endregion

        public SearchBox()
        {
            InitializeComponent();
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            // WPF reports a change only when the effective value differs, so setting the same text
            // twice raises the event once.
            if (e.Property == SearchTextProperty)
                this.SearchTextChanged(this, EventArgs.Empty);
        }

        private void txtSearch_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // When going back to Edit mode
            if (string.IsNullOrEmpty(this.SearchText) && !_keepText)
            {
                txtSearch.Clear();

            }
            else
            {
                txtSearch.Focus();
                txtSearch.SelectAll();
            }
        }

        private void txtSearch_GotFocus(object sender, RoutedEventArgs e)
        {
            txtSearch.SelectAll();
        }


        private void txtSearch_GotMouseCapture(object sender, MouseEventArgs e)
        {
            txtSearch.SelectAll();
        }

        private void txtSearch_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // Null, whitespace-only or placeholder text resets the control; any other text is kept
            // for the next focus.
            if (string.IsNullOrEmpty((txtSearch.Text ?? string.Empty).Trim()) ||
                string.Equals(DEFAULT_TEXT, txtSearch.Text))
            {
                ClearSearch();

            }
            else
            {
                _keepText = true;
            }
        }

        private void cmdFinishEdit_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (txtSearch.Text.Trim().Length > 0)
            {
                SetSearchMode();
            }
            else
            {
                ClearSearch();
            }
        }

        private void cmdCancelEdit_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            ClearSearch();
        }

        private void SetSearchMode()
        {
            btnSearch.Visibility = Visibility.Collapsed;
            btnClear.Visibility = Visibility.Visible;

            this.SearchText = txtSearch.Text.Trim();

            txtSearch.Visibility = Visibility.Collapsed;
        }

        private void ClearSearch()
        {
            btnSearch.Visibility = Visibility.Visible;
            btnClear.Visibility = Visibility.Collapsed;

            // Returns the property to its empty-string default, which raises SearchTextChanged if
            // a search was set.
            this.ClearValue(SearchTextProperty);

            txtSearch.Text = DEFAULT_TEXT;
            txtSearch.Visibility = Visibility.Visible;

            _keepText = false;
        }

        private void btnSearch_Click(object sender, RoutedEventArgs e)
        {

            // Neither blank input nor the untouched placeholder is committed as a search.
            if (string.IsNullOrEmpty(txtSearch.Text.Trim()))
            {
                return;
            }
            if (string.Equals(txtSearch.Text.Trim(), DEFAULT_TEXT ))
            {
                return;
            }
            SetSearchMode();


        }

        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            ClearSearch();
        }
    }
}
