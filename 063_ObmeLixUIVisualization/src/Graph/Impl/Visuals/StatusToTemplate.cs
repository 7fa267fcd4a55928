/*
 * WPF binding converter that turns a JSStatus into a named resource, which it looks up through
 * FindResource on the control stored in Data. Data must be set before any binding calls Convert;
 * the SubnetGroup constructor does this right after InitializeComponent. If Data is null or is not
 * one of the four recognised group controls, every status that reaches FindResource throws
 * NullReferenceException. Statuses that have no resource return null. Conversion runs one way
 * only.
 */
using System;
using System.Windows.Data;
using System.Windows.Controls;
using ObmeLix.CommunicationFoundation.TransferObject;

namespace ObmeLix.UI.Visualization.Graph.Impl.Visuals
{
    public class StatusToTemplate : IValueConverter
    {
        /// <summary>
        /// Holds the control whose resources are searched. Only SubnetGroup, AgentGroup,
        /// ESXGroupControl and HyperVGroupControl are recognised.
        /// </summary>
        public object Data { get; set; }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var status = (JSStatus)value;
            UserControl data = null;

            // Any other object in Data leaves data as null.
            if (this.Data is SubnetGroup) data = this.Data as SubnetGroup;
            else if (this.Data is AgentGroup) data = this.Data as AgentGroup;
            else if (this.Data is ESXGroupControl) data = this.Data as ESXGroupControl;
            else if (this.Data is HyperVGroupControl) data = this.Data as HyperVGroupControl;

            switch (status)
			{
                case JSStatus.NA:
                    return data.FindResource("GrayShinyButton");
                case JSStatus.NORMAL:
                    return data.FindResource("GreenShinyButton");
                case JSStatus.MINOR:
                    return data.FindResource("OrangeShinyButton");
                case JSStatus.CRITICAL:
                    return data.FindResource("RedShinyButton");
                case JSStatus.MAJOR:
                    return data.FindResource("YellowShinyButton");
                // WARNING and INACTIVE return null without a lookup, so they work even when data
                // is null.
                case JSStatus.WARNING:
                    return null;
                case JSStatus.INACTIVE:
                    return null;
                // UNAVAILABLE uses the same red resource as CRITICAL.
                case JSStatus.UNAVAILABLE:
                    return data.FindResource("RedShinyButton");
                case JSStatus.UNMANAGED:
                    return data.FindResource("BlueShinyButton");
            }
            // Reached by any status value that has no case above.
            return null;
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Conversion is one-way only.
            throw new NotSupportedException();
        }
    }
}
