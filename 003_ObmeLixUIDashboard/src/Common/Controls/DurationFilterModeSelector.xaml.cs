/*
 * A user control whose mode TextBlocks each carry a DurationFilterMode in Tag. A left click, Enter
 * or Space on one writes that mode to the DurationMode dependency property. Only when the mode
 * actually changes, and someone is subscribed, does it raise DurationFilterChanged with the new
 * mode.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using ObmeLix.CommunicationFoundation.TransferObject;

namespace ObmeLix.UI.Dashboard.Common.Controls
{
    public class DurationFilterChangedEventArgs : EventArgs
    {
        public DurationFilterMode Item { get; private set; }

        public DurationFilterChangedEventArgs(DurationFilterMode item)
        {
            Item = item;
        }
    }

    public partial class DurationFilterModeSelector : UserControl
    {
        public event EventHandler<DurationFilterChangedEventArgs> DurationFilterChanged;
        /// <summary>
        /// Registered with BindsTwoWayByDefault, so a binding on DurationMode writes the user's
        /// choice back to its source without stating Mode=TwoWay.
        /// </summary>
        public static readonly DependencyProperty DurationModeProperty = DependencyProperty.Register("DurationMode", typeof(DurationFilterMode), typeof(DurationFilterModeSelector), new FrameworkPropertyMetadata(default(DurationFilterMode), FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public DurationFilterModeSelector()
        {
            InitializeComponent();
            DurationMode = default(DurationFilterMode);
        }

        public DurationFilterMode DurationMode
        {
            get { return (DurationFilterMode)GetValue(DurationModeProperty); }
            set { SetValue(DurationModeProperty, value); }
        }

        /// <summary>
        /// Invokes the event without a null check; the only caller checks for subscribers first.
        /// </summary>
        private void OnModeChanged()
        {
            // Raise to outside the selected item
            this.DurationFilterChanged(this, new DurationFilterChangedEventArgs(this.DurationMode));
        }

        private void OnModeSelectionChanged(TextBlock modeTextBlock)
        {
            // Ignores senders that are not TextBlocks, or whose Tag is not a DurationFilterMode.
            if (modeTextBlock == null || !(modeTextBlock.Tag is DurationFilterMode))
            {
                return;
            }

            DurationFilterMode selectedMode = (DurationFilterMode)modeTextBlock.Tag;
            // Reselecting the current mode neither sets the property nor raises the event.
            if (selectedMode == this.DurationMode)
            {
                return; // Dashboard setting doesn't changed
            }

            this.DurationMode = selectedMode;

            if (this.DurationFilterChanged != null)
            {
                this.OnModeChanged();
            }
        }

        private void OnModeMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.OnModeSelectionChanged(sender as TextBlock);
            // Marking the click handled stops it bubbling to parent elements.
            e.Handled = true;
        }

        private void OnModeKeyDown(object sender, KeyEventArgs e)
        {
            // Other keys are left unhandled and keep bubbling.
            if (e.Key == Key.Return || e.Key == Key.Space)
            {
                this.OnModeSelectionChanged(sender as TextBlock);
            }
        }
    }
}
