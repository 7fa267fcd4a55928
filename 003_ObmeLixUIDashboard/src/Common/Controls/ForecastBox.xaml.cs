/*
 * Holds a forecast range as a two-way bindable integer and raises ForecastRangeChanged when the
 * user commits it, either by leaving the text box or by pressing Return. Each commit compares
 * Range with the last reported value kept in _oldRange, so repeated commits of the same number
 * raise the event only once.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using ObmeLix.UI.Dashboard.BranchNavigation;
using ObmeLix.CommunicationFoundation.Client;
using ObmeLix.UI.Dashboard.Util;

namespace ObmeLix.UI.Dashboard.Common.Controls
{
    public partial class ForecastBox : UserControl
    {
        #region Dependency Properties
        public static readonly DependencyProperty RangeProperty = DependencyProperty.Register(
            "Range", typeof(int), typeof(ForecastBox),
            new FrameworkPropertyMetadata(0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        #endregion

        #region Evnet
        public event EventHandler<ForecastRangeChangedEventArgs> ForecastRangeChanged;
        #endregion

        /// <summary>
        /// Last range reported through ForecastRangeChanged. It starts at -1, so the first commit
        /// of any non-negative range is reported.
        /// </summary>
        private int _oldRange;

        #region Constructor

        public ForecastBox()
        {
            InitializeComponent();

            _oldRange = -1;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets forecast range
        /// </summary>
        public int Range
        {
            get
            {
                return (int)GetValue(RangeProperty);
            }
            set
            {
                SetValue( RangeProperty, value );
            }
        }
        #endregion

        #region Event Handler Methods

        /// <summary>
        /// Has a side effect: when the range differs, it records the range as reported. Both
        /// callers test for subscribers first, so with no subscribers _oldRange is not updated.
        /// </summary>
        private bool IsValueChanged()
        {
            if (_oldRange == this.Range)
            {
                return false;
            }

            _oldRange = this.Range;
            return true;
        }

        private void TextBox_Forecast_LostFocus(object sender, RoutedEventArgs e)
        {
            if (ForecastRangeChanged != null && IsValueChanged())
            {
                OnForecastRangeChanged();
            }
        }

        private void TextBox_Forecast_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return && ForecastRangeChanged != null && IsValueChanged())
            {
                OnForecastRangeChanged();
            }
        }

        #endregion

        #region Private Methods

        private void OnForecastRangeChanged()
        {
            // ForecastItem is a value type here; it is filled field by field and carried in the
            // event args.
            ForecastItem item;
            item.Range = this.Range;

            ForecastRangeChangedEventArgs e = new ForecastRangeChangedEventArgs(item);
            ForecastRangeChanged( this, e);
        }

        #endregion
    }


    public class ForecastRangeChangedEventArgs : EventArgs
    {
        public ForecastItem Item
        {
            get;
            private set;
        }

        public ForecastRangeChangedEventArgs(ForecastItem item) : base()
        {
            Item = item;
        }
    }
}
