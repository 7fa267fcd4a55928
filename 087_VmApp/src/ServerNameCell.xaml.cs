/*
 * Shows a server name as a clickable link that can be swapped for a text box to rename it, next to
 * a status icon that shows a spinner, an OK mark or a failure mark. The status icon is driven by
 * ShowSpinner and ConnectivityFailMessage. Every rename goes through TryChangeName, which raises a
 * tunnelling PreviewNameChanged event and then a bubbling NameChanged event before storing the new
 * value. A handler that marks either event handled cancels the rename, and RenameCancelReason
 * supplies the text of the failure tooltip. Changes to the dependency properties reach the visuals
 * through OnPropertyChanged and UpdateUI, but only after the control is initialized.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace VmApp
{
    /// <summary>
    /// Interaction logic for ServerNameCell.xaml
    /// </summary>
    public partial class ServerNameCell : UserControl
    {
        /// <summary>
        /// Registered without metadata, so the default is null.
        /// </summary>
        public static readonly DependencyProperty ServerNameProperty
            = DependencyProperty.Register(
                    "ServerName",
                    typeof(string),
                    typeof(ServerNameCell));

        /// <summary>
        /// Inherits lets an ancestor set the value once for every cell beneath it.
        /// </summary>
        public static readonly DependencyProperty ShowSpinnerProperty
            = DependencyProperty.Register(
                    "ShowSpinner",
                    typeof(bool),
                    typeof(ServerNameCell),
                    new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits));

        public static readonly DependencyProperty ConnectivityFailMessageProperty
            = DependencyProperty.Register(
                    "ConnectivityFailMessage",
                    typeof(string),
                    typeof(ServerNameCell),
                    new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.Inherits));

        public static readonly RoutedEvent NameChangedEvent
            = EventManager.RegisterRoutedEvent("NameChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ServerNameCell));

        /// <summary>
        /// Tunnels from the root down to this control and is raised before the bubbling
        /// NameChanged, so outer elements get the first chance to cancel.
        /// </summary>
        public static readonly RoutedEvent PreviewNameChangedEvent
            = EventManager.RegisterRoutedEvent("PreviewNameChanged", RoutingStrategy.Tunnel, typeof(RoutedEventHandler), typeof(ServerNameCell));

        public event RoutedEventHandler PreviewNameChanged
        {
            add { AddHandler(PreviewNameChangedEvent, value); }
            remove { RemoveHandler(PreviewNameChangedEvent, value); }
        }

        public event RoutedEventHandler NameChanged
        {
            add { AddHandler(NameChangedEvent, value); }
            remove { RemoveHandler(NameChangedEvent, value); }
        }

        /// <summary>
        /// Both name displays start empty and are filled once ServerName is applied.
        /// </summary>
        public ServerNameCell()
        {
            this.InitializeComponent();
            lnkText.Text = string.Empty;
            txtName.Text = string.Empty;
        }

        public string ServerName
        {
            get { return (string)GetValue(ServerNameProperty); }
            // Assigning through the CLR property goes through TryChangeName, so the change can be
            // cancelled by handlers. Bindings write the dependency property directly and arrive
            // through OnPropertyChanged instead.
            set
            {
                TryChangeName(value);
            }
        }

        public bool ShowSpinner
        {
            get { return (bool)GetValue(ShowSpinnerProperty); }
            set { SetValue(ShowSpinnerProperty, value); }
        }

        public string ConnectivityFailMessage
        {
            get { return (string)GetValue(ConnectivityFailMessageProperty); }
            set { SetValue(ConnectivityFailMessageProperty, value); }
        }

        /// <summary>
        /// While a rename typed in the edit box is being checked, this holds the proposed name and
        /// ServerName still holds the old one, so event handlers can compare the two.
        /// </summary>
        public string PendingServerName
        {
            get
            {
                return txtName.Text.Trim();
            }
        }

        /// <summary>
        /// A handler that cancels a rename can set this so the failure tooltip explains why. Null
        /// is stored as an empty string.
        /// </summary>
        public string RenameCancelReason
        {
            get
            {
                return tbkRenameFailReason.Text;
            }
            set
            {
                tbkRenameFailReason.Text = value ?? string.Empty;
            }
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            // Changes to any other property, such as layout or style properties, leave the visuals
            // alone.
            if (!new [] { ServerNameProperty, ShowSpinnerProperty, ConnectivityFailMessageProperty }.Contains(e.Property))
                return;

            // Change content after intialized.  Otherwise ignore, initialization will apply all properties.
            if (this.IsInitialized)
            {
                // Only a ServerName change asks for a name refresh. The value is already stored by
                // then, so TryChangeName finds it equal to itself and just refreshes the texts
                // without raising events.
                UpdateUI(e.Property == ServerNameProperty);
            }
        }

        private void UpdateUI(bool updateName)
        {
            if (updateName)
                TryChangeName(ServerName);
            // The spinner takes precedence over the failure message, and an empty message means
            // success. The failure text is only written when the failure icon is shown.
            if (ShowSpinner)
            {
                imgSpinny.Visibility = Visibility.Visible;
                imgFailed.Visibility = Visibility.Collapsed;
                imgOk.Visibility = Visibility.Collapsed;
            }
            else if (string.IsNullOrEmpty(ConnectivityFailMessage))
            {
                imgSpinny.Visibility = Visibility.Collapsed;
                imgFailed.Visibility = Visibility.Collapsed;
                imgOk.Visibility = Visibility.Visible;
            }
            else
            {
                imgSpinny.Visibility = Visibility.Collapsed;
                imgOk.Visibility = Visibility.Collapsed;
                imgFailed.Visibility = Visibility.Visible;
                tbkConnectFail.Text = ConnectivityFailMessage;
            }

            lnkText.Text = ServerName ?? string.Empty;
            // While the edit box is open, its text is left alone so a rename in progress is not
            // overwritten.
            if (txtName.Visibility != Visibility.Visible)
                txtName.Text = ServerName ?? string.Empty;
        }

        private bool TryChangeName(string newName)
        {
            // Same name, so nothing is raised. For example, null equals null, but null and ""
            // differ and would go on to raise the events. Only this path sets the spinner tooltip.
            if (string.Equals(ServerName, newName))
            {
                lnkText.Text = newName;
                txtName.Text = newName;
                tbkSpinnyTooltip.Text = @"Testing connectivity to """ + ServerName + @"""...";
                return true;
            }

            var previewRenameEvent = new RoutedEventArgs(PreviewNameChangedEvent, this);
            RaiseEvent(previewRenameEvent);
            // A handled preview stops the bubbling NameChanged from being raised at all.
            if (previewRenameEvent.Handled)
                return false;

            var renameEvent = new RoutedEventArgs(NameChangedEvent, this);
            RaiseEvent(renameEvent);
            if (renameEvent.Handled)
                return false;

            lnkText.Text = newName;
            txtName.Text = newName;
            // The value is stored only after both events pass. SetValue then re-enters through
            // OnPropertyChanged, UpdateUI and TryChangeName, which takes the equal branch above.
            SetValue(ServerNameProperty, newName);
            return true;
        }

        private void Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            // Swaps the read-only name for the edit box and selects its text so typing replaces
            // it.
            txtBlockName.Visibility = Visibility.Collapsed;
            txtName.Visibility = Visibility.Visible;
            txtName.Focus();
            txtName.SelectAll();
        }

        private void txtName_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Escape:
                    // Escape throws away the edit by copying back the displayed text and showing
                    // the read-only view again.
                    txtName.Text = txtBlockName.Text;
                    txtName.Visibility = Visibility.Collapsed;
                    txtBlockName.Visibility = Visibility.Visible;
                    e.Handled = true;
                    break;
                case Key.Enter:
                    TryNameChangeSwap();
                    e.Handled = true;
                    break;
            }
        }

        private void TryNameChangeSwap()
        {
            // The typed text is trimmed, so "  host1 " is proposed as "host1".
            if (TryChangeName(txtName.Text.Trim()))
            {
                txtName.Visibility = Visibility.Collapsed;
                txtBlockName.Visibility = Visibility.Visible;
                RenameCancelReason = string.Empty;
                ttRenameFail.IsEnabled = false;
            }
            else
            {
                // On a cancelled rename, the editor stays open with its text selected and the
                // tooltip opens to show RenameCancelReason.
                ttRenameFail.IsEnabled = true;
                ttRenameFail.IsOpen = true;
                txtName.Focus();
                txtName.SelectAll();
            }
        }

        /// <summary>
        /// Leaving the box commits like Enter. If the rename is cancelled, TryNameChangeSwap pulls
        /// focus back into the box.
        /// </summary>
        private void txtName_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            TryNameChangeSwap();
        }

        private void txtName_Unloaded(object sender, RoutedEventArgs e)
        {
            // Hides the failure tooltip so it does not linger once the edit box is unloaded.
            ttRenameFail.Visibility = Visibility.Hidden;
        }
    }
}
