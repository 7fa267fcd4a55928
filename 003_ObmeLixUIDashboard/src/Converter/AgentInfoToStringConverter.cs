/*
 * Binding converter that turns an AgentInformation into localized display text made of the agent's
 * type name and its major.minor version. It works one way only.
 */
using System;
using ObmeLix.CommunicationFoundation.TransferObject;
using System.Windows.Data;

namespace ObmeLix.UI.Dashboard.Converter
{
    [ValueConversion(typeof(AgentInformation), typeof(String))]
    public class AgentInfoToStringConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            AgentInformation ai = value as AgentInformation;
            // Covers null and any value of another type, because the `as` cast yields null for
            // both.
            if (ai == null)
            {
                return Resource.WPFDashboard.NotAvailable;
            }
            // Stays empty for agent types not handled by the switch, so the result then starts
            // with a space, e.g. " 3.1".
            String agentName = "";

            switch (ai.Agents)
            {
                case AgentType.SQLAgent:
                    agentName = Resource.WPFDashboard.AgentType_SQL;
                    break;
                case AgentType.SharePointAgent:
                    agentName = Resource.WPFDashboard.AgentType_SHAREPOINT;
                    break;
                case AgentType.ExchangeAgent:
                    agentName = Resource.WPFDashboard.AgentType_EXCHANGE;
                    break;
                case AgentType.OracleAgent:
                    agentName = Resource.WPFDashboard.AgentType_ORACLE;
                    break;
                case AgentType.InformixAgent:
                    agentName = Resource.WPFDashboard.AgentType_INFORMIX;
                    break;
                case AgentType.SybaseAgent:
                    agentName = Resource.WPFDashboard.AgentType_SYBASE;
                    break;
                case AgentType.LotusNotesAgent:
                    agentName = Resource.WPFDashboard.AgentType_LOTUS_DOMINO;
                    break;
                case AgentType.VMAgent:
                    agentName = Resource.WPFDashboard.AgentType_VMAGENT;
                    break;
                case AgentType.ClientAgent:
                    agentName = Resource.WPFDashboard.AgentType_CLIENT;
                    break;
                default:
                    break;
            }

            // Example: a SQLAgent with MajorVersion 12 and MinorVersion 0 gives the AgentType_SQL
            // text followed by " 12.0".
            return String.Format("{0} {1}.{2}", agentName, ai.MajorVersion, ai.MinorVersion);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Binding.DoNothing leaves the source untouched when the target changes, so edits to
            // the text are not written back.
            return Binding.DoNothing;
        }

        #endregion
    }
}
