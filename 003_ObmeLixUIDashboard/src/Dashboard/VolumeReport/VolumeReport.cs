/*
 * Supplies WPF value converters that turn bound values into display text, plus a small holder for
 * a node filter and a branch parameter. None of the converters supports two-way binding: each
 * ConvertBack throws NotSupportedException.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

using ObmeLix.UI.Dashboard;
using System.Globalization;
using ObmeLix.UI.Dashboard.BranchNavigation;
using ObmeLix.CommunicationFoundation.TransferObject;

namespace ObmeLix.UI.Dashboard.Dashboard.VolumeReport
{
    public class UsageToStringConverter:IMultiValueConverter
    {
        /// <summary>
        /// Expects at least two values; with 120 and 45 it returns "120(45%)". A null value
        /// converts to empty text, so null and 45 give "(45%)".
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            return System.Convert.ToString(values[0]) + "(" +System.Convert.ToString(values[1])+ "%)";
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
    /// <summary>
    /// Shows a percentage value with its sign, e.g. 45 as "45%"; null or DBNull as empty text.
    /// </summary>
    public class PercentageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string text = System.Convert.ToString(value, culture ?? CultureInfo.CurrentCulture);
            return text.Length == 0 ? text : text + "%";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
    public class BitToStringConverter : IValueConverter
    {
        /// <summary>
        /// The value must be a boxed bool, since null or any other type throws on the cast. False
        /// maps to the No resource string and true maps to Yes.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool res =(bool)value;
            return res == false ? Resource.WPFDashboard.No : Resource.WPFDashboard.Yes;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    public class VolumeTypeToStringConverter : IValueConverter
    {
        /// <summary>
        /// The value must be a boxed int, because an unboxing cast from null or another numeric
        /// type throws. The returned text comes from VolumeReport.GetVolumeTypeById.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            int valueOfVolType = (int)value;
            return VolumeReport.GetVolumeTypeById(valueOfVolType);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Carries a NodeFilter and a UIBranchParameter together as one object; nothing here sets or
    /// checks either field.
    /// </summary>
    class BkWorkerParam
    {
        public NodeFilter filter;
        public UIBranchParameter branchParameter;
    }
}
