/*
 * Holds a named group of reports and exposes a tooltip built from a base text followed by the
 * titles of the reports it holds. The tooltip is computed on each read, so the group listens to
 * its report collection and raises PropertyChanged for Tooltip whenever reports are added, removed
 * or replaced.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.ComponentModel;

namespace ObmeLix.UI.Dashboard.Dashboard.DashboardGrouping
{
    public class ReportGroup : INotifyPropertyChanged
    {
        /// <summary>
        /// Uses the user-defined grouping text as the base tooltip; a null reports collection
        /// throws when CollectionChanged is subscribed.
        /// </summary>
        public ReportGroup(string groupName, ObservableCollection<ReportInfo> reports)
        {
            GroupName = groupName;
            Reports = reports;
            Tooltip = Resource.WPFDashboard.Grouping_Tooltip_UserDefined;
            Reports.CollectionChanged += Reports_CollectionChanged;
        }

        private void Reports_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            OnPropertyChange("Tooltip");
        }

        public ReportGroup(string groupName,ObservableCollection<ReportInfo> reports, string tooltip)
        {
            GroupName = groupName;
            Reports = reports;
            Tooltip = tooltip;
            Reports.CollectionChanged += Reports_CollectionChanged;
        }

        public string GroupName { get; set; } 
        public ObservableCollection<ReportInfo> Reports { get; set; }
        private string _tooltip;

        public string Tooltip 
        { 
            get
            {
                // Example: base text "Group" with reports titled A and B gives "Group", "A" and
                // "B" on three lines; with no reports the base text ends in one trailing newline.
                string sub = string.Join(Environment.NewLine, Reports.Select(item => item.ReportTitle).ToArray());
                return _tooltip + Environment.NewLine + sub; 
            }
            set
            {
                _tooltip = value; 
            }
        }

        /// <summary>
        /// Base tooltip alone, without the appended report titles.
        /// </summary>
        public string TooltipOri
        {
            get
            {
                return _tooltip; 
            }
        }

        private bool _isDefault;
        public bool IsDefault 
        {
            get
            {
                return _isDefault;
            }
            set
            {
                // Notifies only on a real change, so assigning the current value raises nothing.
                if (_isDefault != value)
                {
                    _isDefault = value;
                    OnPropertyChange("IsDefault"); 
                }
                
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        void OnPropertyChange(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
         }
    }
}
