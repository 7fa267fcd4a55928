/*
 * A WPF user control for picking a date view mode, with a custom range box and a unit combo box
 * for the custom mode. Dependency properties hold the captions, tooltips and enabled flags, with
 * defaults taken from the WPFDashboard resources. ViewMode, CustomViewUnit and CustomViewRange
 * bind two-way by default, so choices made in the control flow back to the bound source. Clicking
 * a mode, pressing a key on it, committing a valid new range or changing the unit raises
 * ViewModeChanged with a ViewModeItem built from the current values. Range commits are
 * de-duplicated against _oldRange, but unit changes are not.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UI.Dashboard.Common.Controls
{
    /// <summary>
    /// Interaction logic for ViewModeSelector.xaml
    /// </summary>
    public partial class ViewModeSelector : UserControl
    {
        /// <summary>
        /// Dependency property identifiers, all registered once in the static constructor. Each
        /// mode has a caption, a tooltip and an enabled flag, which the XAML is expected to bind
        /// to.
        /// </summary>
        public static readonly DependencyProperty LabelProperty;
        public static readonly DependencyProperty DayLabelPropery;
        public static readonly DependencyProperty DayTooltipProperty;
        public static readonly DependencyProperty IsDayModeEnabledProperty;
        public static readonly DependencyProperty WeekLabelPropery;
        public static readonly DependencyProperty WeekTooltipProperty;
        public static readonly DependencyProperty IsWeekModeEnabledProperty;
        public static readonly DependencyProperty MonthLabelProperty;
        public static readonly DependencyProperty MonthTooltipProperty;
        public static readonly DependencyProperty IsMonthModeEnabledProperty;
        public static readonly DependencyProperty YearLabelProperty;
        public static readonly DependencyProperty YearTooltipProperty;
        public static readonly DependencyProperty IsYearModeEnabledProperty;
        public static readonly DependencyProperty AllLabelProperty;
        public static readonly DependencyProperty AllTooltipProperty;
        public static readonly DependencyProperty IsAllModeEnabledProperty;
        public static readonly DependencyProperty CustomLabelProperty;
        public static readonly DependencyProperty CustomTooltipProperty;
        public static readonly DependencyProperty IsCustomModeEnabledProperty;
        /// <summary>
        /// These three identifiers hold the selection state itself; they are the values copied into
        /// every ViewModeItem that OnModeChanged raises.
        /// </summary>
        public static readonly DependencyProperty ViewModeProperty;
        public static readonly DependencyProperty CustomViewUnitProperty;
        public static readonly DependencyProperty CustomViewRangeProperty;

        /// <summary>
        /// Each CLR wrapper below only forwards to GetValue/SetValue. WPF bindings and XAML set
        /// dependency properties directly and skip these setters, so logic added here would not run
        /// in those cases.
        /// </summary>
        public string Label
        {
            get
            {
                return (string)this.GetValue(LabelProperty);
            }
            set
            {
                this.SetValue(LabelProperty, value);
            }
        }

        public string DayLabel
        {
            get
            {
                return (string)this.GetValue(DayLabelPropery);
            }
            set
            {
                this.SetValue(DayLabelPropery, value);
            }
        }

        public string DayTooltip
        {
            get
            {
                return (string)this.GetValue(DayTooltipProperty);
            }
            set
            {
                this.SetValue(DayTooltipProperty, value);
            }
        }

        /// <summary>
        /// Defaults to true, as do the other mode flags, so every mode is offered unless a consumer
        /// turns it off.
        /// </summary>
        public bool IsDayModeEnabled
        {
            get
            {
                return (bool)this.GetValue(IsDayModeEnabledProperty);
            }
            set
            {
                this.SetValue(IsDayModeEnabledProperty, value);
            }
        }

        public string WeekLabel
        {
            get
            {
                return (string)this.GetValue(WeekLabelPropery);
            }
            set
            {
                this.SetValue(WeekLabelPropery, value);
            }
        }

        public string WeekTooltip
        {
            get
            {
                return (string)this.GetValue(WeekTooltipProperty);
            }
            set
            {
                this.SetValue(WeekTooltipProperty, value);
            }
        }

        public bool IsWeekModeEnabled
        {
            get
            {
                return (bool)this.GetValue(IsWeekModeEnabledProperty);
            }
            set
            {
                this.SetValue(IsWeekModeEnabledProperty, value);
            }
        }

        public string MonthLabel
        {
            get
            {
                return (string)this.GetValue(MonthLabelProperty);
            }
            set
            {
                this.SetValue(MonthLabelProperty, value);
            }
        }

        public string MonthTooltip
        {
            get
            {
                return (string)this.GetValue(MonthTooltipProperty);
            }
            set
            {
                this.SetValue(MonthTooltipProperty, value);
            }
        }

        public bool IsMonthModeEnabled
        {
            get
            {
                return (bool)this.GetValue(IsMonthModeEnabledProperty);
            }
            set
            {
                this.SetValue(IsMonthModeEnabledProperty, value);
            }
        }

        public string YearLabel
        {
            get
            {
                return (string)this.GetValue(YearLabelProperty);
            }
            set
            {
                this.SetValue(YearLabelProperty, value);
            }
        }

        public string YearTooltip
        {
            get
            {
                return (string)this.GetValue(YearTooltipProperty);
            }
            set
            {
                this.SetValue(YearTooltipProperty, value);
            }
        }

        public bool IsYearModeEnabled
        {
            get
            {
                return (bool)this.GetValue(IsYearModeEnabledProperty);
            }
            set
            {
                this.SetValue(IsYearModeEnabledProperty, value);
            }
        }

        public string AllLabel
        {
            get
            {
                return (string)this.GetValue(AllLabelProperty);
            }
            set
            {
                this.SetValue(AllLabelProperty, value);
            }
        }

        public string AllTooltip
        {
            get
            {
                return (string)this.GetValue(AllTooltipProperty);
            }
            set
            {
                this.SetValue(AllTooltipProperty, value);
            }
        }

        public bool IsAllModeEnabled
        {
            get
            {
                return (bool)this.GetValue(IsAllModeEnabledProperty);
            }
            set
            {
                this.SetValue(IsAllModeEnabledProperty, value);
            }
        }

        public string CustomLabel
        {
            get
            {
                return (string)this.GetValue(CustomLabelProperty);
            }
            set
            {
                this.SetValue(CustomLabelProperty, value);
            }
        }

        public string CustomTooltip
        {
            get
            {
                return (string)this.GetValue(CustomTooltipProperty);
            }
            set
            {
                this.SetValue(CustomTooltipProperty, value);
            }
        }

        public bool IsCustomModeEnabled
        {
            get
            {
                return (bool)this.GetValue(IsCustomModeEnabledProperty);
            }
            set
            {
                this.SetValue(IsCustomModeEnabledProperty, value);
            }
        }

        /// <summary>
        /// Defaults to DateViewMode.All. Setting it from code does not raise ViewModeChanged; only
        /// the user interaction handlers in this class do.
        /// </summary>
        public DateViewMode ViewMode
        {
            get
            {
                return (DateViewMode)this.GetValue(ViewModeProperty);
            }
            set
            {
                this.SetValue(ViewModeProperty, value);
            }
        }

        public CustomViewUnit CustomViewUnit
        {
            get
            {
                return (CustomViewUnit)this.GetValue(CustomViewUnitProperty);
            }
            set
            {
                this.SetValue(CustomViewUnitProperty, value);
            }
        }

        /// <summary>
        /// Defaults to 10. A committed range is reported only when it differs from _oldRange.
        /// </summary>
        public int CustomViewRange
        {
            get
            {
                return (int)this.GetValue(CustomViewRangeProperty);
            }
            set
            {
                this.SetValue(CustomViewRangeProperty, value);
            }
        }

        /// <summary>
        /// The last range value that was treated as committed. IsValueChanged compares
        /// CustomViewRange against it so that Return followed by LostFocus raises the event once,
        /// not twice.
        /// </summary>
        private int _oldRange;
        /// <summary>
        /// Callers check this for null before calling OnModeChanged, which invokes it directly and
        /// would throw with no subscribers.
        /// </summary>
        public event EventHandler<ViewModeChangedEventArgs> ViewModeChanged;

        /// <summary>
        /// Runs once per AppDomain, so the resource strings are read a single time and become
        /// shared metadata defaults for all instances.
        /// </summary>
        static ViewModeSelector()
        {
            LabelProperty = DependencyProperty.Register("Label", typeof(string),
                typeof(ViewModeSelector), new PropertyMetadata(WPFDashboard.Label_DateMode));
            DayLabelPropery = DependencyProperty.Register("DayLabel", typeof(string),
                typeof(ViewModeSelector), new PropertyMetadata(WPFDashboard.DateMode_Day));
            DayTooltipProperty = DependencyProperty.Register("DayTooltip", typeof(string),
                typeof(ViewModeSelector), new PropertyMetadata(WPFDashboard.Tooltips_Viewmode_Day));
            IsDayModeEnabledProperty = DependencyProperty.Register("IsDayModeEnabled", typeof(bool),
                typeof(ViewModeSelector), new PropertyMetadata(true));
            WeekLabelPropery = DependencyProperty.Register("WeekLabel", typeof(string),
                typeof(ViewModeSelector), new PropertyMetadata(WPFDashboard.DateMode_Week));
            WeekTooltipProperty = DependencyProperty.Register("WeekTooltip", typeof(string),
                typeof(ViewModeSelector), new PropertyMetadata(WPFDashboard.Tooltips_Viewmode_Week));
            IsWeekModeEnabledProperty = DependencyProperty.Register("IsWeekModeEnabled", typeof(bool),
                typeof(ViewModeSelector), new PropertyMetadata(true));
            MonthLabelProperty = DependencyProperty.Register("MonthLabel", typeof(string),
                typeof(ViewModeSelector), new PropertyMetadata(WPFDashboard.DateMode_Month));
            MonthTooltipProperty = DependencyProperty.Register("MonthTooltip", typeof(string),
                typeof(ViewModeSelector), new PropertyMetadata(WPFDashboard.Tooltips_Viewmode_Month));
            IsMonthModeEnabledProperty = DependencyProperty.Register("IsMonthModeEnabled", typeof(bool),
                typeof(ViewModeSelector), new PropertyMetadata(true));
            YearLabelProperty = DependencyProperty.Register("YearLabel", typeof(string),
                typeof(ViewModeSelector), new PropertyMetadata(WPFDashboard.DateMode_Year));
            YearTooltipProperty = DependencyProperty.Register("YearTooltip", typeof(string),
                typeof(ViewModeSelector), new PropertyMetadata(WPFDashboard.Tooltips_Viewmode_Year));
            IsYearModeEnabledProperty = DependencyProperty.Register("IsYearModeEnabled", typeof(bool),
                typeof(ViewModeSelector), new PropertyMetadata(true));
            AllLabelProperty = DependencyProperty.Register("AllLabel", typeof(string),
                typeof(ViewModeSelector), new PropertyMetadata(WPFDashboard.DateMode_All));
            AllTooltipProperty = DependencyProperty.Register("AllTooltip", typeof(string),
                typeof(ViewModeSelector), new PropertyMetadata(WPFDashboard.Tooltips_Viewmode_All));
            IsAllModeEnabledProperty = DependencyProperty.Register("IsAllModeEnabled", typeof(bool),
                typeof(ViewModeSelector), new PropertyMetadata(true));
            CustomLabelProperty = DependencyProperty.Register("CustomLabel", typeof(string),
                typeof(ViewModeSelector), new PropertyMetadata(WPFDashboard.DateMode_Custom));
            CustomTooltipProperty = DependencyProperty.Register("CustomTooltip", typeof(string),
                typeof(ViewModeSelector), new PropertyMetadata(WPFDashboard.Tooltips_Viewmode_Custom));
            IsCustomModeEnabledProperty = DependencyProperty.Register("IsCustomModeEnabled", typeof(bool),
                 typeof(ViewModeSelector), new PropertyMetadata(true));
            // BindsTwoWayByDefault lets a plain {Binding} on ViewMode receive the user's choice
            // without Mode=TwoWay being written in XAML.
            ViewModeProperty = DependencyProperty.Register("ViewMode", typeof(DateViewMode),
                 typeof(ViewModeSelector), new FrameworkPropertyMetadata(DateViewMode.All, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
            CustomViewUnitProperty = DependencyProperty.Register("CustomViewUnit", typeof(CustomViewUnit),
                 typeof(ViewModeSelector), new FrameworkPropertyMetadata(CustomViewUnit.Day, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
            // The default must be a boxed Int32 to match typeof(Int32); a default of another
            // numeric type would make Register throw.
            CustomViewRangeProperty = DependencyProperty.Register("CustomViewRange", typeof(Int32),
                 typeof(ViewModeSelector), new FrameworkPropertyMetadata(10, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        }

        /// <summary>
        /// InitializeComponent must run first because it creates TextBox_Range and rangeRule, both
        /// used below.
        /// </summary>
        public ViewModeSelector()
        {
            this.InitializeComponent();

            // Captures the range at construction time, normally the default 10 or a XAML-set
            // value. The first committed edit is compared against this value.
            _oldRange = CustomViewRange;

            // Shows the valid range on the text box, passing rangeRule.Min and rangeRule.Max as
            // the first and second format arguments.
            this.TextBox_Range.ToolTip = string.Format(
                WPFDashboard.ToolTip_Format_IntegerRange, this.rangeRule.Min, this.rangeRule.Max);
        }

        /// <summary>
        /// Packs the current mode, range and unit into a ViewModeItem and raises ViewModeChanged.
        /// Callers must ensure the event has subscribers, and must update ViewMode first so the
        /// snapshot carries the new mode.
        /// </summary>
        private void OnModeChanged()
        {
            ViewModeItem item = new ViewModeItem();
            item.ViewMode = this.ViewMode;
            item.CustomRange = this.CustomViewRange;
            item.CustomUnit = this.CustomViewUnit;

            this.ViewModeChanged(this, new ViewModeChangedEventArgs(item));
        }

        /// <summary>
        /// Shared by the mouse and keyboard handlers. The mode comes from the TextBlock's Tag, so
        /// each mode TextBlock in XAML must carry a DateViewMode Tag.
        /// </summary>
        private void OnModeSelectionChanged(TextBlock modeTextBlock)
        {
            // Senders that are not TextBlocks, or whose Tag is missing or of another type, are
            // ignored silently.
            if (modeTextBlock == null || !(modeTextBlock.Tag is DateViewMode))
            {
                return;
            }

            DateViewMode mode = (DateViewMode)modeTextBlock.Tag;
            // Re-selecting the active mode is a no-op, so no event is raised for it.
            if (mode == this.ViewMode)
            {
                return;
            }

            // Assigned before raising, so OnModeChanged reads the new value. Through the default
            // two-way binding this also updates the bound source.
            this.ViewMode = mode;

            if (ViewModeChanged != null)
            {
                this.OnModeChanged();
            }
        }

        /// <summary>
        /// Mouse entry point for mode selection.
        /// </summary>
        private void OnModeMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.OnModeSelectionChanged(sender as TextBlock);

            // Marks the event handled even when the mode did not change, which stops
            // MouseLeftButtonDown from bubbling to parent elements.
            e.Handled = true;
        }

        /// <summary>
        /// Has a side effect: when the range differs it updates _oldRange before returning true.
        /// For example, with _oldRange 10 and CustomViewRange 15 the first call returns true and
        /// stores 15, and a second call returns false.
        /// </summary>
        private bool IsValueChanged()
        {
            if (_oldRange == CustomViewRange)
            {
                return false;
            }

            _oldRange = CustomViewRange;

            return true;
        }

        /// <summary>
        /// Commits a range edit. The raw text in TextBox_Range is validated with rangeRule, passing
        /// a null culture; invalid text returns early and leaves _oldRange untouched. Only valid
        /// text goes on to the change check against the bound property.
        /// </summary>
        private void OnCustomRangeChanged()
        {
            if (!this.rangeRule.Validate(this.TextBox_Range.Text, null).IsValid)
            {
                return;
            }

            // IsValueChanged runs before the subscriber check, so _oldRange advances even when
            // nobody listens to ViewModeChanged.
            if (this.IsValueChanged())
            {
                if (ViewModeChanged != null)
                {
                    this.OnModeChanged();
                }
            }
        }

        /// <summary>
        /// Leaving the text box commits the range. If Return already committed the same value,
        /// IsValueChanged returns false here.
        /// </summary>
        private void TextBox_Range_LostFocus(object sender, RoutedEventArgs e)
        {
            this.OnCustomRangeChanged();
        }

        /// <summary>
        /// Return commits without leaving the box; other keys are ignored and let normal typing
        /// continue.
        /// </summary>
        private void TextBox_Range_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                this.OnCustomRangeChanged();
            }
        }

        /// <summary>
        /// Raises the event on every unit selection change, with no comparison against a previous
        /// unit as there is for the range.
        /// </summary>
        private void ComboBox_Unit_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (ViewModeChanged != null)
            {
                this.OnModeChanged();
            }

            // SelectionChanged is a routed event that bubbles; marking it handled keeps an
            // enclosing selector or list from reacting to the combo box's change.
            e.Handled = true;
        }

        /// <summary>
        /// Keyboard entry point for mode selection: Return or Space acts like a click. Unlike the
        /// mouse handler it leaves e.Handled unset.
        /// </summary>
        private void OnModeKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return || e.Key == Key.Space)
            {
                this.OnModeSelectionChanged(sender as TextBlock);
            }
        }
    }

    /// <summary>
    /// Event data for ViewModeChanged. It wraps the ViewModeItem built by OnModeChanged.
    /// </summary>
    public class ViewModeChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The setter is private, so the item is fixed at construction.
        /// </summary>
        public ViewModeItem Item { get; private set; }

        public ViewModeChangedEventArgs(ViewModeItem item)
        {
            this.Item = item;
        }
    }
}
