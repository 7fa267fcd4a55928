/*
 * Holds one volume row for the volume trend report, storing size and used space as strings and
 * computing free space and usage percent from them on every read. Setting either stored value
 * calls Notify for that value and for both computed properties, so anything watching them updates
 * too. The computed getters parse both strings with double.TryParse and return the not-available
 * text when either parse fails, including while a value is still null.
 */
using System;
using ObmeLix.UIControl;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UI.Dashboard.Dashboard.VolumeTrendReport
{
    internal class UIVolumeItem : UINodeItem
    {
        private string _volumeSize;
        private string _usedSpace;

        public string MountPoint
        {
            get;
            set;
        }
        public string VolumeSize
        {
            get
            {
                return _volumeSize;
            }
            set
            {
                // An assignment of the same value returns early, so no notification is sent when
                // nothing changed.
                if (_volumeSize != value)
                {
                    _volumeSize = value;
                    Notify("VolumeSize");
                    Notify("UsedSpacePercent");
                    Notify("FreeSpace");
                }
            }
        }
        public string UsedSpace
        {
            get
            {
                return _usedSpace;
            }
            set
            {
                if (_usedSpace != value)
                {
                    _usedSpace = value;
                    Notify("UsedSpace");
                    Notify("UsedSpacePercent");
                    Notify("FreeSpace");
                }
            }
        }
        public string FreeSpace
        {
            get
            {
                double volumeSize;
                double usedSpace;
                if (!double.TryParse(_volumeSize, out volumeSize)
                    || !double.TryParse(_usedSpace, out usedSpace))
                {
                    return WPFDashboard.NotAvailable;
                }
                // There is no range check here: "100" and "40" give 60, which is passed to
                // DataSizeUtil.Precision, and used space larger than the size gives a negative
                // number.
                double freeSpace = volumeSize - usedSpace;
                return DataSizeUtil.Precision(freeSpace).ToString();
            }
        }
        public string UsedSpacePercent
        {
            get
            {
                double volumeSize;
                double usedSpace;
                if (!double.TryParse(_volumeSize, out volumeSize)
                    || !double.TryParse(_usedSpace, out usedSpace))
                {
                    return WPFDashboard.NotAvailable;
                }
                // A zero or negative size, or negative usage, returns not available instead of
                // dividing.
                if (volumeSize <= 0 || usedSpace < 0)
                {
                    return WPFDashboard.NotAvailable;
                }
                // The value is floored, not rounded: 33.7 used of 100 gives 33.7, shown as "33%",
                // and usage above the size can go past 100%.
                double usedSpacePercent = Math.Floor(usedSpace / volumeSize * 100);
                return string.Format("{0}%", usedSpacePercent);
            }
        }
    }
}
