/*
 * Lets the user pick a node tier from a combo box holding all tiers (-1) or tiers 1 to 3, exposed
 * as the two-way bindable TierValue. Any write to TierValue, whether from code, a binding or the
 * combo box, is first coerced to a listed value. The change callback then selects the matching
 * combo item and raises ValueChanged. A combo pick writes back through TierValue, so both
 * directions share one path.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace ObmeLix.UI.Dashboard.Common.Controls
{
    public partial class NodeTierBox : UserControl
    {
        /// <summary>
        /// Shared by all instances; these four values are the only ones TierValue accepts.
        /// </summary>
        private static UIDataItem[] dataItems = new UIDataItem[]
        {
            new UIDataItem(-1, Resource.WPFDashboard.TierName_AllTiers),
            new UIDataItem(1, Resource.WPFDashboard.TierName_Tier1),
            new UIDataItem(2, Resource.WPFDashboard.TierName_Tier2),
            new UIDataItem(3, Resource.WPFDashboard.TierName_Tier3)
        };
             
        public class ValueChangedEventArgs: EventArgs
        {
            private int newValue;
            public int NewValue
            {
                get { return newValue; }
            }

            public ValueChangedEventArgs(int newValue)
            {
                this.newValue = newValue;
            }
        }

        public NodeTierBox()
        {
            InitializeComponent();

            foreach (UIDataItem item in dataItems)
            {
                comboBox_Tier.Items.Add(item);
            }

            SetTierValueToUI(this.TierValue);

            // Subscribed after the initial sync, so filling and preselecting the combo box does
            // not run the handler.
            comboBox_Tier.SelectionChanged += new SelectionChangedEventHandler(comboBox_Tier_SelectionChanged);
        }

        public bool IsLabelVisible
        {
            get { return this.label.Visibility == Visibility.Visible; }
            // Collapsed rather than Hidden, so a hidden label takes no layout space.
            set { this.label.Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        }

        /// <summary>
        /// Any value outside dataItems is coerced to this. For example, setting 7 stores -1, and if
        /// -1 is already current, no change callback or ValueChanged follows.
        /// </summary>
        private static readonly int defaultValue = -1;
        public static readonly DependencyProperty TierValueProperty =
            DependencyProperty.Register("TierValue", typeof(int), typeof(NodeTierBox),
                new FrameworkPropertyMetadata
                {
                    DefaultValue = defaultValue,
                    BindsTwoWayByDefault = true,
                    PropertyChangedCallback = 
                        new PropertyChangedCallback(TierValueDPChangedCallback),
                    CoerceValueCallback = 
                        new CoerceValueCallback(TierValueDPCoerceCallback)
                }
            );

        private static void TierValueDPChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
        {
            NodeTierBox thisControl = dependencyObject as NodeTierBox;

            if (thisControl != null)
            {
                int newValue = (int)eventArgs.NewValue;

                thisControl.SetTierValueToUI(newValue);

                thisControl.OnValueChanged(newValue);
            }
        }

        private static object TierValueDPCoerceCallback(DependencyObject dependencyObject, object value)
        {
            int valueToValidate = (int)value;

            if (!IsValidValue(valueToValidate))
            {
                return defaultValue;
            }

            return value;
        }

        public int TierValue
        {
            get { return (int)GetValue(TierValueProperty); }
            set { SetValue(TierValueProperty, value); }
        }

        /// <summary>
        /// Setting SelectedItem raises SelectionChanged, which writes the same value back. An
        /// unchanged dependency property value triggers no callback, so this does not loop. A value
        /// with no matching item leaves the selection as it was.
        /// </summary>
        private void SetTierValueToUI(int value)
        {
            foreach (UIDataItem item in dataItems)
            {
                if ((int)item.Data == value)
                {
                    this.comboBox_Tier.SelectedItem = item;
                }
            }
        }

        private static bool IsValidValue(int value)
        {
            foreach (UIDataItem item in dataItems)
            {
                if ((int)item.Data == value)
                    return true;
            }

            return false;
        }

        private void comboBox_Tier_SelectionChanged(object eventSender, SelectionChangedEventArgs eventArgs)
        {
            UIDataItem selectedItem = this.comboBox_Tier.SelectedItem as UIDataItem;

            // Routes the user's pick through the dependency property so coercion, the UI sync and
            // ValueChanged all run.
            this.SetValue(TierValueProperty, (int)selectedItem.Data);
        }

        public event EventHandler<ValueChangedEventArgs> ValueChanged;
        protected void OnValueChanged(int newValue)
        {
            // Copying to a local keeps a handler removed between the check and the call from
            // causing a null invocation.
            EventHandler<ValueChangedEventArgs> handler = ValueChanged;

            if (handler != null)
            {
                handler(this, new ValueChangedEventArgs(newValue));
            }
        }
    }
}
