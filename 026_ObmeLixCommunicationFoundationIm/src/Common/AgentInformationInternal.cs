using ObmeLix.CommunicationFoundation.TransferObject;
using System;

namespace ObmeLix.CommunicationFoundation.Impl.Common
{
    /// <summary>
    /// Internal use of AgentInformation
    /// </summary>
    internal class AgentInformationInternal
    {
        /// <summary>
        /// The type of agents from the server. The value could be any combine of Agent types.
        /// </summary>
        public AgentType Agents
        {
            // Holds a combination of AgentType values, so compare with flag tests rather than
            // equality.
            get;
            set;
        }

        /// <summary>
        /// The node name of the server that the agents install on it.
        /// </summary>
        public string NodeName
        {
            get;
            set;
        }

        /// <summary>
        /// The last update time of the agent information from the server
        /// </summary>
        public DateTime LastUpdatedTime
        {
            get;
            set;
        }

        /// <summary>
        /// The build version of the agent on the server
        /// </summary>
        public int BuildVersion
        {
            // BuildVersion, ServicePack, MajorVersion and MinorVersion are plain ints with no
            // range check; zero is what an unset property reads as.
            get;
            set;
        }

        /// <summary>
        /// The service pack of the agent on the sever
        /// </summary>
        public int ServicePack
        {
            get;
            set;
        }

        /// <summary>
        /// The major version of the agent on the server
        /// </summary>
        public int MajorVersion
        {
            get;
            set;
        }

        /// <summary>
        /// The minor version of the agent on the server
        /// </summary>
        public int MinorVersion
        {
            get;
            set;
        }
    }
}
