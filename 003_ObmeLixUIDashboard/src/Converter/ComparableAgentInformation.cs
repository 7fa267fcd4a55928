using System;
using System.Globalization;
using ObmeLix.CommunicationFoundation.TransferObject;

namespace ObmeLix.UI.Dashboard.Converter
{
    /// <summary>
    /// An application's agent that sorts by the text the agent column shows (agent name and
    /// version); a list view can then sort that column.
    /// </summary>
    public class ComparableAgentInformation : AgentInformation, IComparable
    {
        public ComparableAgentInformation(AgentInformation agent)
        {
            Agents = agent.Agents;
            NodeName = agent.NodeName;
            LastUpdatedTime = agent.LastUpdatedTime;
            BuildVersion = agent.BuildVersion;
            ServicePack = agent.ServicePack;
            MajorVersion = agent.MajorVersion;
            MinorVersion = agent.MinorVersion;
        }

        public int CompareTo(object obj)
        {
            AgentInfoToStringConverter converter = new AgentInfoToStringConverter();
            return string.Compare((string)converter.Convert(this, typeof(string), null, CultureInfo.CurrentCulture),
                (string)converter.Convert(obj, typeof(string), null, CultureInfo.CurrentCulture), StringComparison.CurrentCultureIgnoreCase);
        }
    }
}
