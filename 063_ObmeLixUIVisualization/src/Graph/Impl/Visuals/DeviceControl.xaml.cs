/*
 * Maps numeric device types to an icon resource name and singular and plural display texts through
 * one static table. The parameterized constructor uses that table to draw a device tile, then
 * overrides the icon and shows tags from bits of DeviceFlag. Static helpers give other code the
 * same icon and type-name lookups without creating a control. Any type missing from the table
 * falls back to the unknown-device icon and text.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using ObmeLix.UI.Visualization.DashboardAgent.Interfaces.Data;
using ObmeLix.UI.Visualization.Util;

namespace ObmeLix.UI.Visualization.Graph.Impl.Visuals
{
    /// <summary>
    /// Interaction logic for DeviceControl.xaml
    /// </summary>
    public partial class DeviceControl : UserControl
    {

        /// <summary>
        /// One row of the type table, linking a device type code to its icon resource name and its
        /// display texts.
        /// </summary>
        public class DeviceResourceMapEntry
        {
            public int DeviceType;
            public string Icon;
            public string Text;
            public string TextInPlural;
        }


        /// <summary>
        /// Lookups scan this array in order and stop at the first match, so if a type code were
        /// listed twice, the later row would never be used.
        /// </summary>
        private static DeviceResourceMapEntry[] deviceResourceMap = new DeviceResourceMapEntry[]{
            new DeviceResourceMapEntry(){DeviceType=GraphChildrenProvider.TSI_DT_TAPE, Icon=BitmapResourceNames.Device_TapeDevice, Text=Dashboard.Resource.WPFDashboard.Visualization_DeviceType_TapeDevice, TextInPlural=Dashboard.Resource.WPFDashboard.Visualization_DeviceType_TapeDevice_Plural},
            new DeviceResourceMapEntry(){DeviceType=GraphChildrenProvider.TSI_DT_STACKER, Icon=BitmapResourceNames.Device_Stacker, Text=Dashboard.Resource.WPFDashboard.Visualization_DeviceType_Stacker, TextInPlural=Dashboard.Resource.WPFDashboard.Visualization_DeviceType_Stacker_Plural},
            new DeviceResourceMapEntry(){DeviceType=GraphChildrenProvider.TSI_DT_CHANGER, Icon=BitmapResourceNames.Device_TapeLibrary, Text=Dashboard.Resource.WPFDashboard.Visualization_DeviceType_TapeLibrary, TextInPlural=Dashboard.Resource.WPFDashboard.Visualization_DeviceType_TapeLibrary_Plural},
            new DeviceResourceMapEntry(){DeviceType=GraphChildrenProvider.TSI_DT_JUKEBOX, Icon=BitmapResourceNames.Device_OpticalLibrary, Text=Dashboard.Resource.WPFDashboard.Visualization_DeviceType_OpticalLibrary, TextInPlural=Dashboard.Resource.WPFDashboard.Visualization_DeviceType_OpticalLibrary_Plural},
            new DeviceResourceMapEntry(){DeviceType=GraphChildrenProvider.TSI_DT_FIXED, Icon=BitmapResourceNames.Device_FileSystemDevice, Text=Dashboard.Resource.WPFDashboard.Visualization_DeviceType_FileSystemDevice, TextInPlural=Dashboard.Resource.WPFDashboard.Visualization_DeviceType_FileSystemDevice_Plural},
            new DeviceResourceMapEntry(){DeviceType=GraphChildrenProvider.TSI_DT_CDROM, Icon=BitmapResourceNames.Device_OpticalDrive, Text=Dashboard.Resource.WPFDashboard.Visualization_DeviceType_OpticalDrive, TextInPlural=Dashboard.Resource.WPFDashboard.Visualization_DeviceType_OpticalDrive_Plural},
            new DeviceResourceMapEntry(){DeviceType=GraphChildrenProvider.TSI_DT_REMOVABLE, Icon=BitmapResourceNames.Device_Removable, Text=Dashboard.Resource.WPFDashboard.Visualization_DeviceType_Removable, TextInPlural=Dashboard.Resource.WPFDashboard.Visualization_DeviceType_Removable_Plural},
            new DeviceResourceMapEntry(){DeviceType=GraphChildrenProvider.TSI_DT_DEDUPE, Icon=BitmapResourceNames.Device_DeduplicationDevice, Text=Dashboard.Resource.WPFDashboard.Visualization_DeviceType_DeduplicationDevice, TextInPlural=Dashboard.Resource.WPFDashboard.Visualization_DeviceType_DeduplicationDevice_Plural},
            new DeviceResourceMapEntry(){DeviceType=GraphChildrenProvider.TSI_DT_UNKNOWN, Icon=BitmapResourceNames.Device_UnknownDevice, Text=Dashboard.Resource.WPFDashboard.Visualization_DeviceType_UnknownDevice, TextInPlural=Dashboard.Resource.WPFDashboard.Visualization_DeviceType_UnknownDevice_Plural},            
            new DeviceResourceMapEntry(){DeviceType=GraphChildrenProvider.TSI_DT_RAID, Icon=BitmapResourceNames.Device_RAID, Text=Dashboard.Resource.WPFDashboard.Visualization_DeviceType_RAID, TextInPlural=Dashboard.Resource.WPFDashboard.Visualization_DeviceType_RAID_Plural},
            new DeviceResourceMapEntry(){DeviceType=GraphChildrenProvider.TSI_DT_CLOUD, Icon=BitmapResourceNames.Device_CloudDevice, Text=Dashboard.Resource.WPFDashboard.Visualization_DeviceType_CloudDevice, TextInPlural=Dashboard.Resource.WPFDashboard.Visualization_DeviceType_CloudDevice_Plural},
        };

        /// <summary>
        /// Returns the shared static array itself, so any change a caller makes to its entries
        /// affects every later lookup.
        /// </summary>
        public static DeviceResourceMapEntry[] DeviceResourceMap { get { return deviceResourceMap; } }

        public DeviceControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets the device type name and icon.
        /// </summary>
        /// <param name="deviceInfo"></param>
        public DeviceControl(DeviceInfo deviceInfo)
        {
            InitializeComponent();

            // A null device leaves the tile with only its XAML content: no icon, texts or tags are
            // set.
            if (deviceInfo == null)
            {
                return;
            }

            BitmapResourceNameToBitmapSourceConverter converter = new BitmapResourceNameToBitmapSourceConverter();

            string deviceIcon;
            string deviceDesc;

            // A null result means the type is absent from the table and the unknown-device
            // defaults apply.
            DeviceResourceMapEntry deviceResource = FindDeviceResourceMap(deviceInfo.DeviceType);

            if (deviceResource != null)
            {
                deviceIcon = deviceResource.Icon;
                deviceDesc = deviceResource.Text;
            }
            else
            {
                deviceIcon = BitmapResourceNames.Device_UnknownDevice;
                deviceDesc = Dashboard.Resource.WPFDashboard.Visualization_DeviceType_UnknownDevice;
            }

            // Virtual tape library
            if ((deviceInfo.DeviceFlag & 64) != 0)
            {
                // This flag bit swaps only the icon; the description text keeps the name of the
                // mapped type.
                deviceIcon = BitmapResourceNames.Device_VirtualTapeLibrary;
            }

            // The converter turns the resource name into an image, and its parameter and culture
            // arguments are passed as null.
            this.ButtonImage.Source = (ImageSource)converter.Convert(
                deviceIcon, typeof(ImageSource), /*dummy*/null, /*dummy*/null);

            this.DescriptionTextBox.Text = deviceDesc;
            this.NameTextBox.Text = GetDeviceName(deviceInfo);

            // NAS
            if ((deviceInfo.DeviceFlag & 8) != 0)
            {
                // Flag bits are tested one at a time, so a single device can show the NAS tag, the
                // SAN tag and the offline text together.
                this.border_NASTag.Visibility = Visibility.Visible;
            }

            // SAN
            if ((deviceInfo.DeviceFlag & 16) != 0)
            {
                this.border_SANTag.Visibility = Visibility.Visible;
            }

            // Offline
            if ((deviceInfo.DeviceFlag & 2) != 0)
            {
                this.OfflineText.Visibility = Visibility.Visible;
            }
            else
            {
                // Set to Collapsed explicitly so the offline text is hidden whenever bit 2 is
                // clear.
                this.OfflineText.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Gets the device name from device information.
        /// </summary>
        /// <param name="deviceInfo">The device information object.</param>
        /// <returns>The name of the device.</returns>
        public static string GetDeviceName(DeviceInfo deviceInfo)
        {
            // deviceInfo must not be null, because its members are read without a check; null
            // names are treated as empty strings.
            string vendor = deviceInfo.VenderName == null ? "" : deviceInfo.VenderName.Trim();
            string product = deviceInfo.ProductName == null ? "" : deviceInfo.ProductName.Trim();

            // Trimming the joined string removes the space left by a missing part. For example,
            // vendor " V1 " and a null product give "V1 " and then "V1"; if both are null, the
            // result is an empty string.
            string strDeviceName = vendor + " " + product;
            return strDeviceName.Trim();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Linear search over the table, returning the first entry whose DeviceType equals the
        /// argument, or null when none does.
        /// </summary>
        private static DeviceResourceMapEntry FindDeviceResourceMap(int deviceType)
        {
            foreach (DeviceResourceMapEntry entry in deviceResourceMap)
            {
                if (entry.DeviceType == deviceType)
                {
                    return entry;
                }
            }

            return null;
        }

        /// <summary>
        /// Given a device type, return the matched device icon.
        /// </summary>
        public static string GetDeviceIcon(int deviceType)
        {
            DeviceResourceMapEntry entry = FindDeviceResourceMap(deviceType);

            if (entry != null)
            {
                return entry.Icon;
            }

            // Unmapped types get the same unknown icon used by the constructor.
            return BitmapResourceNames.Device_UnknownDevice;
        }

        /// <summary>
        /// Given a device type, return the matched device type name.
        /// </summary>
        public static string GetDeviceTypeName(int deviceType)
        {
            DeviceResourceMapEntry entry = FindDeviceResourceMap(deviceType);

            if (entry != null)
            {
                return entry.Text;
            }

            return Dashboard.Resource.WPFDashboard.Visualization_DeviceType_UnknownDevice;
        }
        /// <summary>
        /// Same lookup as GetDeviceTypeName, but returns the plural text.
        /// </summary>
        public static string GetDeviceTypeNameInPlural(int deviceType)
        {
            DeviceResourceMapEntry entry = FindDeviceResourceMap(deviceType);

            if (entry != null)
            {
                return entry.TextInPlural;
            }

            // For an unmapped type, this returns the same unknown-device text as
            // GetDeviceTypeName.
            return Dashboard.Resource.WPFDashboard.Visualization_DeviceType_UnknownDevice;
        }
    }
}
