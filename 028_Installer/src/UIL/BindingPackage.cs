/*
 * One bindable row of package data: selection flag, name, product ID, version, status and tag.
 * Each setter stores the value and then raises PropertyChanged with the property's name, so any
 * control bound to the row refreshes.
 */
namespace Installer.UIL {
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    // Data binding helper class
    public class BindingPackage : INotifyPropertyChanged {
        private bool _select;
        private string _displayname;
        private string _displayversion;
        private string _displaystatus;
        private string _id;
        private string _tag;

        public bool Select {
            get { return _select; }
            // The event fires on every assignment, even when the new value equals the old one.
            set { _select = value; NotifyPropertyChanged("Select"); }
        }

        public string DisplayName {
            get { return _displayname; }
            set { _displayname = value; NotifyPropertyChanged("DisplayName"); }
        }

        public string ProductID {
            get { return _id; }
            // The event uses the public property name, not the field name _id, so binding can
            // match it.
            set { _id = value; NotifyPropertyChanged("ProductID"); }
        }

        public string DisplayVersion {
            get { return _displayversion; }
            set { _displayversion = value; NotifyPropertyChanged("DisplayVersion"); }
        }

        public string DisplayStatus {
            get { return _displaystatus; }
            set { _displaystatus = value; NotifyPropertyChanged("DisplayStatus"); }
        }

        public string Tag {
            get { return _tag; }
            set { _tag = value; NotifyPropertyChanged("Tag"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing when there are no subscribers, so setting properties on an unbound row only
        /// stores the values.
        /// </summary>
        private void NotifyPropertyChanged(String p) {
            if (PropertyChanged != null) {
                PropertyChanged(this, new PropertyChangedEventArgs(p));
            }
        }
    }
}
