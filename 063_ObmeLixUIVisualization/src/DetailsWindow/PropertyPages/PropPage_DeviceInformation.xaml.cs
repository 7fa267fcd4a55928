/*
 * Fills a device-details property page from one DeviceInfo record the first time the control
 * loads. The constructor only stores the record. The Loaded handler copies vendor, product,
 * firmware, serial number and a SCSI compliance label into text blocks. It shows drive and slot
 * counts only for the two library device types, and lists the servers that DataProvider reports
 * for the device id.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using ObmeLix.UI.Visualization.Data;
using ObmeLix.UI.Visualization.DashboardAgent.Interfaces.Data;

namespace ObmeLix.UI.Visualization.DetailsWindow.PropertyPages
{
    /// <summary>
    /// Interaction logic for PropPage_DeviceInformation.xaml
    /// </summary>
    public partial class PropPage_DeviceInformation : UserControl
    {
        /// <summary>
        /// WPF can raise Loaded again each time the control re-enters the visual tree, and this
        /// flag limits the filling to the first time.
        /// </summary>
        private bool m_everLoaded = false;
        /// <summary>
        /// May be null, in which case the page keeps its XAML defaults.
        /// </summary>
        private DeviceInfo m_deviceInfo = null;

        public PropPage_DeviceInformation(DeviceInfo deviceInfo)
        {
            InitializeComponent();

            m_deviceInfo = deviceInfo;
        }

        private void This_Loaded(object sender, RoutedEventArgs e)
        {
            if (m_everLoaded)
            {
                return;
            }

            // Set before the null check, so a page built with no device is also marked loaded and
            // is never filled later.
            m_everLoaded = true;

            if (m_deviceInfo == null)
            {
                return;
            }

            this.textBlock_Vendor.Text = m_deviceInfo.VenderName;
            this.textBlock_ProductName.Text = m_deviceInfo.ProductName;
            this.textBlock_FirmwareVersion.Text = m_deviceInfo.FirmwareVersion;
            this.textBlock_SCSICompliance.Text = SCSIComplianceToString(m_deviceInfo.SCSICompliance);
            this.textBlock_SerialNo.Text = m_deviceInfo.SerialNo;

            // Tape library or optical library
            if ((m_deviceInfo.DeviceType == Graph.Impl.GraphChildrenProvider.TSI_DT_CHANGER)
                || (m_deviceInfo.DeviceType == Graph.Impl.GraphChildrenProvider.TSI_DT_JUKEBOX))
            {
                // Both counts are only filled for changer or jukebox types, and the library grid
                // is made visible only on this path.
                this.textBlock_NumberOfDrives.Text = m_deviceInfo.NumOfDrives.ToString();
                this.textBlock_NumberOfSlots.Text = m_deviceInfo.NumOfSlots.ToString();

                this.grid_LibraryInfo.Visibility = Visibility.Visible;
            }

            // The returned server names are joined with the localized separator; an empty list
            // yields an empty string.
            this.textBlock_ConnectedServers.Text = String.Join(Dashboard.Resource.WPFDashboard.Visualization_DeviceDetails_ItemSeparator,
                DataProvider.GetDeviceConnectedServers(m_deviceInfo.DeviceId));
        }
        /// <summary>
        /// Convert the SCSI compliance value to string.
        /// </summary>
        /// <param name="scsiCompliance">SCSI compliance value.</param>
        /// <returns>The text for SCSI compliance.</returns>
        private string SCSIComplianceToString(int scsiCompliance)
        {
            // Codes 1, 2 and 3 map to SCSI I, II and III; any other value, such as 0 or 4, falls
            // to the not-applicable text.
            switch (scsiCompliance)
            {
                case 0x01:
                    return Dashboard.Resource.WPFDashboard.Visualization_DeviceDetails_SCSICompliance_SCSI_I;

                case 0x02:
                    return Dashboard.Resource.WPFDashboard.Visualization_DeviceDetails_SCSICompliance_SCSI_II;

                case 0x03:
                    return Dashboard.Resource.WPFDashboard.Visualization_DeviceDetails_SCSICompliance_SCSI_III;

                default:
                    return Dashboard.Resource.WPFDashboard.Visualization_DeviceDetails_SCSICompliance_NA;
            }
        }
    }
}
