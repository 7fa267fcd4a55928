/*
 * A day-count picker control that shows a prefix label, the current LastDays value and a suffix
 * label, and opens a context menu when the left mouse button is pressed on it. The menu lists
 * preset day counts built from Values, above the items declared in XAML, which include a preview
 * text box and an Apply item. A preset click, Apply, or Return in the preview box all go through
 * OnLastDaysChanged. That method sets LastDays and raises LastDaysChanged only when the value
 * really changes. MinLastDays and MaxLastDays keep each other consistent and bound what the
 * preview box accepts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Data;
using System.Windows.Media;

using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UI.Dashboard.Common.Controls
{
    /// <summary>
    /// Interaction logic for LastDaysBox.xaml
    /// </summary>
    public partial class LastDaysBox : UserControl
    {
        #region Field
        /// <summary>
        /// Defaults applied by the static and instance constructors: LastDays 7, an allowed range
        /// of 1 to 999, and presets 1, 3, 7 and 30.
        /// </summary>
        public static readonly int DefaultLastDays;
        public static readonly int DefaultMinLastDays;
        public static readonly int DefaultMaxLastDays;
        public static readonly IEnumerable<int> DefaultValues;

        public static readonly DependencyProperty PrefixLabelProperty;
        public static readonly DependencyProperty LastDaysProperty;
        public static readonly DependencyProperty SuffixLabelProperty;
        public static readonly DependencyProperty LastDaysTooltipProperty;

        private int _minLastDays;
        private int _maxLastDays;
        private Int32Collection _values;
        /// <summary>
        /// Number of menu items present right after InitializeComponent; ResetValues removes items
        /// only above this count, so the XAML-declared items survive every rebuild.
        /// </summary>
        private int _defaultContextMenuItemCount;
        /// <summary>
        /// Backing delegate for the explicit event accessors; it is invoked only from
        /// OnLastDaysChanged.
        /// </summary>
        private EventHandler<TextChangedEventArgs> _lastDaysChanged;
        #endregion

        #region Constructor
        static LastDaysBox()
        { 
            DefaultLastDays = 7; 
            DefaultMinLastDays = 1; 
            DefaultMaxLastDays = 999;
            DefaultValues = new int[] { 1, 3, 7, 30 };

            // Label and tooltip defaults come from localized resource strings.
            PrefixLabelProperty = DependencyProperty.Register("PrefixLabel", typeof(string), typeof(LastDaysBox), new PropertyMetadata(ObmeLix.UI.Dashboard.Resource.WPFDashboard.Last));
            // BindsTwoWayByDefault lets a binding on LastDays write a picked value back to its
            // source without Mode=TwoWay.
            LastDaysProperty = DependencyProperty.Register("LastDays", typeof(int), typeof(LastDaysBox), new FrameworkPropertyMetadata(LastDaysBox.DefaultLastDays, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
            SuffixLabelProperty = DependencyProperty.Register("SuffixLabel", typeof(string), typeof(LastDaysBox), new PropertyMetadata(ObmeLix.UI.Dashboard.Resource.WPFDashboard.days));
            LastDaysTooltipProperty = DependencyProperty.Register("LastDaysTooltip", typeof(string), typeof(LastDaysBox), new PropertyMetadata(ObmeLix.UI.Dashboard.Resource.WPFDashboard.NumberAllowedOnly));
        }

        /// <summary>
        /// Initialize a new instance of LastDaysBox
        /// </summary>
        public LastDaysBox()
        {
            InitializeComponent();
            
            // LastDaysBox requires focus 
            this.Focusable = true;

            this.ContextMenu_LastDays.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            this.ContextMenu_LastDays.PlacementTarget = this.StackPanel_LastDays;
            // Recorded before Values is assigned, so the count excludes the preset items added
            // below.
            _defaultContextMenuItemCount = this.ContextMenu_LastDays.Items.Count;

            // Order matters: _maxLastDays is still 0 here, so setting Min to 1 first pushes Max up
            // to 1, and the next line then raises it to 999 and sets MaxLength to 3.
            this.MinLastDays = DefaultMinLastDays;
            this.MaxLastDays = DefaultMaxLastDays;

            // Joins DefaultValues into "1,3,7,30" and parses it back with
            // Int32CollectionConverter; assigning Values builds the preset menu items.
            string defaultValuesString = string.Join(",", (from item in DefaultValues select item.ToString()).ToArray());
            var converter = new Int32CollectionConverter();
            this.Values = converter.ConvertFrom(defaultValuesString) as Int32Collection;
        }
        #endregion

        #region Property
        public string PrefixLabel
        {
            get { return (string)GetValue(PrefixLabelProperty); }
            set { SetValue(PrefixLabelProperty, value); }
        }

        public int LastDays
        {
            get { return (int)GetValue(LastDaysProperty); }
            set { SetValue(LastDaysProperty, value); }
        }

        public string SuffixLabel
        {
            get { return (string)GetValue(SuffixLabelProperty); }
            set { SetValue(SuffixLabelProperty, value); }
        }

        public string LastDaysTooltip
        {
            get { return (string)GetValue(LastDaysTooltipProperty); }
            set { SetValue(LastDaysTooltipProperty, value); }
        }

        public int MinLastDays
        {
            get { return _minLastDays; }
            set 
            {
                // A negative value is ignored and the previous minimum is kept.
                if (value < 0)
                {
                    return;
                }

                _minLastDays = value; 

                // Raising Min above Max drags Max up with it; the MaxLastDays setter then sees Max
                // equal to Min and does not call back here.
                if (_minLastDays > this.MaxLastDays)
                {
                    this.MaxLastDays = _minLastDays;
                }
            }
        }

        public int MaxLastDays
        {
            get { return _maxLastDays; }
            set 
            {
                if (value < 0)
                {
                    return;
                }

                _maxLastDays = value; 

                // Lowering Max below Min drags Min down to match, so Min never exceeds Max.
                if (_maxLastDays < this.MinLastDays)
                {
                    this.MinLastDays = _maxLastDays;
                }

                // Limits typing to the digit count of the maximum, e.g. 999 gives 3 characters; a
                // value of that length above the maximum, such as 99 with a maximum of 50, is
                // still rejected by IsValidPreviewValue.
                TextBox_PreviewLastDays.MaxLength = this.MaxLastDays.ToString().Length;
            }
        }

        public Int32Collection Values
        {
            get { return _values; }
            set
            {
                _values = value;
                // Every assignment rebuilds the preset menu items at once.
                this.ResetValues();
            }
        }

        #endregion

        #region Event
        /// <summary>
        /// Occurs when last days changed.
        /// </summary>
        public event EventHandler<TextChangedEventArgs> LastDaysChanged
        {
            add
            {
                _lastDaysChanged += value;
            }
            remove
            {
                _lastDaysChanged -= value;
            }
        }
        #endregion

        private void ResetValues()
        {
            // A null or empty collection leaves the presets already in the menu unchanged.
            if (this.Values == null || this.Values.Count == 0)
            {
                return;
            }

            // Presets always sit at the top of the menu, so removing from index 0 clears them and
            // leaves the XAML-declared items.
            while (this.ContextMenu_LastDays.Items.Count > _defaultContextMenuItemCount)
            {
                this.ContextMenu_LastDays.Items.RemoveAt(0);
            }

            // Each item is inserted at index 0 in descending order, so 30, 7, 3, 1 ends up as 1,
            // 3, 7, 30 from the top.
            foreach (int value in this.Values.OrderByDescending(item => item))
            {
                var menuItem = new MenuItem();
                menuItem.Header = value;
                // The Header holds the boxed int, which the handler unboxes to pass as the new day
                // count.
                menuItem.Click += new RoutedEventHandler((sender, e) => { this.OnLastDaysChanged((int)((MenuItem)sender).Header); });
                this.ContextMenu_LastDays.Items.Insert(0, menuItem);
            }
        }

        #region LastDays
        /// <summary>
        ///  Fires when press mouse left button on stack panel 
        /// </summary>
        private void StackPanel_LastDays_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.Focus();

            // Each opening starts with an empty preview box and a disabled Apply item.
            TextBox_PreviewLastDays.Text = null;
            MenuItem_Apply.IsEnabled = false;

            this.ContextMenu_LastDays.IsOpen = true;
            TextBox_PreviewLastDays.Focus();

            // Marking the press handled keeps it from reaching the children of the stack panel.
            e.Handled = true;
        }

        /// <summary>
        /// Prervent context menu show up when right button up.
        /// </summary>
        private void StackPanel_LastDays_PreviewMouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Close context menu and set new days
        /// </summary>
        private void OnLastDaysChanged(int days)
        {
            // The menu closes even when the chosen value equals the current one.
            this.ContextMenu_LastDays.IsOpen = false;

            // Choosing the current value neither sets LastDays nor raises the event.
            if (days != this.LastDays)
            {
                //set new value to text box
                this.LastDays = days;

                // Invoke event
                if (_lastDaysChanged != null)
                {
                    // The arguments are built here to fit the event's TextChangedEventArgs
                    // signature, with UndoAction.None because no text edit took place.
                    _lastDaysChanged(this, new TextChangedEventArgs(TextBox.TextChangedEvent, System.Windows.Controls.UndoAction.None));
                }
            }
        }

        /// <summary>
        /// Handle KeyDown event of Preview Last Days Text Box
        /// </summary>
        private void TextBox_PreviewLastDays_KeyDown(object sender, KeyEventArgs e)
        {
            // Backspace is let through so digits can be erased.
            if (e.Key == Key.Back)
            {
                return;
            }

            // Shifted digit keys are rejected because they type symbols rather than digits on
            // common layouts.
            bool isShiftPressed = (Keyboard.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift;

            // Key: D0 - D9
            if (!isShiftPressed && (((int)e.Key >= (int)Key.D0 && (int)e.Key <= (int)Key.D9) ||
                ((int)e.Key >= (int)Key.NumPad0 && (int)e.Key <= (int)Key.NumPad9)))
            {
                return;
            }

            // Return applies only a value within range; an invalid entry is swallowed and the menu
            // stays open.
            if (e.Key == Key.Return && this.IsValidPreviewValue)
            {
                this.OnLastDaysChanged(int.Parse(TextBox_PreviewLastDays.Text.Trim()));
            }

            // Every other key, including Delete, arrows and Tab, is blocked from reaching the text
            // box.
            e.Handled = true;
        }

        /// <summary>
        /// Apply preview last days
        /// </summary>
        private void MenuItem_Apply_Click(object sender, RoutedEventArgs e)
        {
            // Apply is enabled only while the preview text passes IsValidPreviewValue, which
            // TextChanged re-checks on each edit.
            this.OnLastDaysChanged(int.Parse(TextBox_PreviewLastDays.Text.Trim()));

            e.Handled = true;
        }

        private bool IsValidPreviewValue
        {
            get
            {
                int val;
                // Trims before parsing; with the default range " 45 " is valid, while "0" and
                // "abc" are not.
                if (!int.TryParse(TextBox_PreviewLastDays.Text.Trim(), out val))
                {
                    return false;
                }

                // Both bounds are inclusive.
                return (val >= this.MinLastDays && val <= this.MaxLastDays);
            }
        }

        private void TextBox_PreviewLastDays_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Keeps Apply in step with the current preview text.
            MenuItem_Apply.IsEnabled = this.IsValidPreviewValue;
        }
        #endregion
    }

    /// <summary>
    /// Collapses a label element when its bound text is null or empty; a value that is not a string
    /// is treated as empty.
    /// </summary>
    internal class LabelContentToVisibilityConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Show if string not null or empty, otherwise hide
            return string.IsNullOrEmpty(value as string) ? Visibility.Collapsed : Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // DoNothing leaves the binding source unchanged.
            return System.Windows.Data.Binding.DoNothing;
        }
    }

    
}
