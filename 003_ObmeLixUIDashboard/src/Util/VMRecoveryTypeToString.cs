/*
 * Turns a VMRecoveryType value into display text by passing it to VMUtil.RecoveryTypeToString. The
 * bound value must be a VMRecoveryType, and ConvertBack throws, so the binding can only be
 * one-way.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using ObmeLix.CommunicationFoundation.TransferObject;
using Common.Utilities;
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UI.Dashboard.Util
{
    class VMRecoveryTypeToString : System.Windows.Data.IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            VMRecoveryType type = (VMRecoveryType)value;
            return VMUtil.RecoveryTypeToString(type);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
