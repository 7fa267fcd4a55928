using System;
using System.Windows.Data;
using System.Globalization;
using ObmeLix.CommunicationFoundation.TransferObject;

namespace ObmeLix.UI.CentralManager.Converters
{
    /// <summary>
    /// The converter returns "N/A" string if the branch status is not a valid one.
    /// </summary>
    public class BranchConfigItemConverter : IMultiValueConverter
    {
        // 'N/A' is supposed to be shown if the status belongs to one of the below enums
        public bool IsValidBranchStatus(BranchSiteStatus status)
        {
            // Returns false for states where the branch's configuration is not meaningful; Normal,
            // and any status not listed, count as valid.
            switch (status)
            {
                case BranchSiteStatus.NoSynchronized:
                case BranchSiteStatus.Synchronizing:
                case BranchSiteStatus.Suspend:
                case BranchSiteStatus.Unregister:
                case BranchSiteStatus.Error:
                    return false;

                case BranchSiteStatus.Normal:
                default:
                    return true;
            }
        }

        /// <summary>
        /// values[0] must be a BranchSiteStatus and values[1] the value to show. Any failure, such
        /// as too few values or a wrong type, yields null instead of throwing into the binding.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                BranchSiteStatus status = (BranchSiteStatus)values[0];

                if (!IsValidBranchStatus(status))
                    return Resource.WPFCentralManager.String_NA;

                // parameter represents a format for date type output.
                if (parameter != null && values[1] is DateTime)
                    return ((DateTime)values[1]).ToString(parameter.ToString());

                // -1 in an integer field is displayed as the Unlimited text.
                if (values[1] is Int32 && (Int32)values[1] == -1)
                    return Resource.WPFCentralManager.String_Unlimited;

                return values[1].ToString();
            }
            catch (Exception)
            {
                return null;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
