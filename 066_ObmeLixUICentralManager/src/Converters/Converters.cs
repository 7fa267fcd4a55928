using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using System.Windows.Media;
using ObmeLix.UI.CentralManager.Util;
using ObmeLix.UI.CentralManager.Resource;
using ObmeLix.CommunicationFoundation.TransferObject;

namespace ObmeLix.UI.CentralManager.Converters {

    /// <summary>
    /// Converter for ProductionServers in UIBranchConsoleItem.
    /// </summary>    
    [ValueConversion(typeof(IEnumerable<UIBranchGroupItem>), typeof(IEnumerable<UIBranchGroupItem>))]
    public class GroupsToFilterConverter : IValueConverter {

        /// <summary>
        /// Converts the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            // The "All" entry with ID -1 always comes first, so the list is never empty, even for
            // a null or wrongly typed value.
            List<UIBranchGroupItem> _all = new List<UIBranchGroupItem>();
            _all.Add(new UIBranchGroupItem() { Name = WPFCentralManager.String_All, ID = Configuration.AllGroupID });

            IEnumerable<UIBranchGroupItem> _groups = value as IEnumerable<UIBranchGroupItem>;
            if (_groups != null) {
                // Groups are sorted by Name with the default string comparer; for example, groups
                // "B" and "A" give All, A, B.
                _groups = _groups.OrderBy(g => g.Name);
                _all.AddRange(_groups);
            }

            return _all;
        }

        /// <summary>
        /// Converts the back.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            // DoNothing leaves the source untouched when the selection changes.
            return Binding.DoNothing;
        }
    }

    /// <summary>
    /// Converter for LastUpdateTime in UIBranchConsoleItem.
    /// </summary>    
    public class TimeToForegroundConverter : IMultiValueConverter {

        /// <summary>
        /// Converts the specified values.
        /// </summary>
        /// <param name="values">The values.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns></returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture) {
            // Any missing, unset or wrongly typed entry in values throws in these casts and ends
            // in the catch, which falls back to black.
            try {
                DateTime _time = (DateTime)values[0];
                bool _lostLicense = (bool)values[1];
                bool _selected = (bool)values[2];
                BranchSiteStatus _status = (BranchSiteStatus)values[3];
                string _licenseStatus = (string)values[4];

                // Rules are checked in order and the first match wins. Selected lost-licence sites
                // are white, disabled states are dark grey, stale or licence-failed sites are red,
                // and the rest are black. A lost-licence site that is not selected falls through
                // to the later rules.
                if (_lostLicense) {
                    if (_selected) { //selected
                        return Brushes.White;
                    }
                }

                if (_status == BranchSiteStatus.NotAuthorized || _status == BranchSiteStatus.Overdue || _status == BranchSiteStatus.TryToBeDisabled) {
                    return Brushes.DarkGray;
                }

                // Staleness only counts outside Online and Unmanaged. The licence check is an
                // exact match against the localised resource text, so values[4] must come from the
                // same resource.
                if ((_status != BranchSiteStatus.Online && _status != BranchSiteStatus.Unmanaged && UIBranchSiteItem.IsLongTimeNoUpdate(_time)) || _licenseStatus == WPFCentralManager.LicenseCheck_Fail) {
                    return Brushes.Red;
                }

                return Brushes.Black;
            } catch (Exception) {
                return Brushes.Black;
            }
        }

        /// <summary>
        /// Converts the back.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetTypes">The target types.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns></returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) {
            // ConvertBack throws, so bindings using this converter must be one-way.
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Converter to decide whether "Resume" and "Suspend" should be enabled.
    /// </summary>
    public class ItemsToEnableConverter : IMultiValueConverter {

        /// <summary>
        /// Converts the specified values.
        /// </summary>
        /// <param name="values">The values.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">The parameter: true - "Resume"; false - "Suspend".</param>
        /// <param name="culture">The culture.</param>
        /// <returns></returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture) {
            // A null or non-list selection disables the action.
            IList _selectedItems = values[0] as IList;

            if (_selectedItems == null) {
                return false;
            }

            // Every selected item must be a UIBranchSiteItem; any other type throws from Cast when
            // the sequence is counted.
            IEnumerable<UIBranchSiteItem> _list = _selectedItems.Cast<UIBranchSiteItem>();
            IEnumerable<UIBranchSiteItem> _upgrading = _list.Where(bs => bs.Status == BranchSiteStatus.Upgrading || bs.Status == BranchSiteStatus.Downgrading);
            // Any site in Upgrading or Downgrading disables both actions.
            if (_upgrading.Count() > 0) {
                return false;
            }
            // The parameter must be text that bool.Parse accepts, "True" or "False"; a null
            // parameter throws. True enables the action when at least one selected site maps to
            // Suspend, and false enables it when at least one does not. For example, one suspended
            // and one running site enable both actions. An empty selection enables neither.
            bool hasSuspend = bool.Parse(parameter.ToString());
            return (_selectedItems.Cast<UIBranchSiteItem>().Where(item => hasSuspend ? UIBranchSiteItem.StatusToStatisticsStatus(item.Status, item.LastConnection) == StatisticsStatus.Suspend : UIBranchSiteItem.StatusToStatisticsStatus(item.Status, item.LastConnection) != StatisticsStatus.Suspend).Count() > 0);
        }

        /// <summary>
        /// Converts the back.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetTypes">The target types.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns></returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Converter used to generate result message.
    /// </summary>
    public class FiltersToStringConverter : IMultiValueConverter {

        /// <summary>
        /// Converts the specified values.
        /// </summary>
        /// <param name="values">The values.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns></returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture) {
            // values[0] must not be null; its text fills the first placeholder of Filter_Result.
            string _select = values[0].ToString();
            IEnumerable<UIBranchSiteItem> _result = values[1] as IEnumerable<UIBranchSiteItem>;
            string _count;
            // A null or non-site result counts as "0". Otherwise the whole sequence is enumerated
            // to count it.
            if (_result == null) {
                _count = "0";
            }
            else {
                _count = _result.Count().ToString();
            }
            return string.Format(WPFCentralManager.Filter_Result, _select, _count);
        }

        /// <summary>
        /// Converts the back.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetTypes">The target types.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns></returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) {
            throw new NotSupportedException();
        }
    }
}
