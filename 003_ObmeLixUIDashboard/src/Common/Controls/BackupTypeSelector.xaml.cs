/*
 * Lets the user pick one backup type (all, normal or synthetic) from a combo box and exposes the
 * choice as a two-way bindable Value property. The constructor fills the combo box with items
 * whose Tag holds the enum value, then selects the item that matches Value. A change to Value,
 * from code or from a binding, goes through the property-changed callback, which reselects the
 * matching item and raises ValueChanged. Picking an item in the combo box writes its Tag back to
 * Value, which closes the loop.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UI.Dashboard.Common.Controls
{
    /// <summary>
    /// SSR-BackupType Selector
    /// </summary>
    public partial class BackupTypeSelector : UserControl
    {
        /// <summary>
        /// Default of the Value property, so a new selector starts on All.
        /// </summary>
        public static readonly BackupType DEFAULT_BACKUPTYPE = BackupType.All;

        #region Dependency Properties

        public static readonly DependencyProperty ValueProperty;

        /// <summary>
        /// Registers Value with BindsTwoWayByDefault, so a binding to it pushes user selections
        /// back to the source without an explicit Mode.
        /// </summary>
        static BackupTypeSelector()
        {
            FrameworkPropertyMetadata valuePropertyMetadata = new FrameworkPropertyMetadata();
            valuePropertyMetadata.DefaultValue = DEFAULT_BACKUPTYPE;
            valuePropertyMetadata.BindsTwoWayByDefault = true;
            valuePropertyMetadata.PropertyChangedCallback += ValueDPChangedCallback;
            valuePropertyMetadata.CoerceValueCallback += ValueDPCoerceCallback;

            ValueProperty = DependencyProperty.Register("Value", typeof(BackupType), typeof(BackupTypeSelector), valuePropertyMetadata);
        }

        #endregion

        #region Constructor

        public BackupTypeSelector()
        {
            InitializeComponent();

            AddComboBoxItem(BackupType.All, WPFDashboard.BackupType_All);
            AddComboBoxItem(BackupType.Normal, WPFDashboard.BackupType_NormalBackup);
            AddComboBoxItem(BackupType.Synthetic, WPFDashboard.BackupType_SyntheticBackup);

            // The items must exist before this call, because SetValueToUI only selects among items
            // already added. The handler is attached afterwards, so this initial selection does
            // not write back to Value.
            this.SetValueToUI(Value);
            comboBox_BackupType.SelectionChanged += new SelectionChangedEventHandler(comboBox_BackupType_SelectionChanged);
        }

        #endregion

        #region Event Handler Methods

        private void AddComboBoxItem(BackupType value, string label)
        {
            ComboBoxItem item = new ComboBoxItem();
            item.Content = label;
            item.Tag = value;
            comboBox_BackupType.Items.Add(item);
        }

        /// <summary>
        /// Selects the item whose Tag equals the value; if no item matches, the current selection
        /// is left as it is.
        /// </summary>
        private void SetValueToUI(BackupType value)
        {
            foreach (ComboBoxItem item in comboBox_BackupType.Items)
            {
                if ((BackupType)item.Tag == value)
                {
                    item.IsSelected = true;
                }
            }
        }

        #endregion

        #region Event Hendler Methods

        private void comboBox_BackupType_SelectionChanged(object eventSender, SelectionChangedEventArgs eventArgs)
        {
            ComboBoxItem item = (ComboBoxItem)comboBox_BackupType.SelectedItem;
            // When the selection came from SetValueToUI, this writes back the value already held.
            // The dependency property system raises no change callback for an equal value, so the
            // two paths do not recurse.
            this.Value = (BackupType)item.Tag;
        }

        #endregion

        #region Public Properties

        public bool IsLabelVisible
        {
            get { return this.label.Visibility == Visibility.Visible; }
            set { this.label.Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        }

        #endregion

        #region Dependency Property Value

        /// <summary>
        /// Runs only when Value actually changes. It syncs the combo box first, then notifies
        /// ValueChanged subscribers with the new value.
        /// </summary>
        private static void ValueDPChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
        {
            BackupTypeSelector backupTypeSelector = dependencyObject as BackupTypeSelector;
            if (backupTypeSelector != null)
            {
                BackupType newValue = (BackupType)eventArgs.NewValue;
                backupTypeSelector.SetValueToUI(newValue);
                backupTypeSelector.OnValueChanged(newValue);
            }
        }

        private static object ValueDPCoerceCallback(DependencyObject dependencyObject, object value)
        {
            return value;
        }

        /// <summary>
        /// Gets or sets selected value
        /// </summary>
        public BackupType Value
        {
            get { return (BackupType)GetValue(ValueProperty); }
            set { this.SetValue(ValueProperty, value); }
        }

        #endregion

        #region ValueChanged Event

        public class ValueChangedEventArgs : EventArgs
        {
            public BackupType NewValue { get; private set; }

            public ValueChangedEventArgs(BackupType newValue)
            {
                NewValue = newValue;
            }
        }

        public event EventHandler<ValueChangedEventArgs> ValueChanged;

        protected void OnValueChanged(BackupType newValue)
        {
            // Copied to a local so that a handler removed between the null check and the call
            // cannot leave a null delegate to invoke.
            EventHandler<ValueChangedEventArgs> valueChanged = this.ValueChanged;
            if (valueChanged != null)
            {
                valueChanged(this, new ValueChangedEventArgs(newValue));
            }
        }
        #endregion
    }
}
