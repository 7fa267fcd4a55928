/*
 * WPF binding converter that turns an AgentType flags value into one string. Each name returned by
 * AgentDistributionUtil.AgentTypesToStrings goes on its own line. ConvertBack ignores its input
 * and always returns AgentType.NONE.
 */
using System;
using System.Windows.Data;
using ObmeLix.CommunicationFoundation.TransferObject;
using Common.Utilities;
namespace ObmeLix.UI.Visualization.Graph.Impl.Visuals
{
    /// <summary>
    /// convert AgentType to string
    /// </summary>
    [ValueConversion(typeof(AgentType), typeof(String))]
    public class AgentTypeFlagsToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Unboxing a null value or an unrelated type throws here.
            var agentType = (AgentType)value;

            string[] allAgentTypes = AgentDistributionUtil.AgentTypesToStrings(agentType);
            return String.Join(Environment.NewLine, allAgentTypes);
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return AgentType.NONE;
        }
    }
}
