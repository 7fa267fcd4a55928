/*
 * Holds an agent's node name, build and version numbers, branch details and a last-updated time as
 * one mutable record with no validation or logic. Any property never set keeps its default: null
 * strings, zero numbers and DateTime.MinValue.
 */
using System;
using ObmeLix.CommunicationFoundation.TransferObject;

namespace ObmeLix.CommunicationFoundation.Impl
{
    internal class AgentInformationInternal
    {
        public AgentType Agents
        {
            get;
            set;
        }

        public string NodeName
        {
            get;
            set;
        }

        /// <summary>
        /// Whatever DateTime the caller assigns is stored as given, Kind included, so local and UTC
        /// times are not told apart here.
        /// </summary>
        public DateTime LastUpdatedTime
        {
            get;
            set;
        }

        public int BuildVersion
        {
            get;
            set;
        }

        public int ServicePack
        {
            get;
            set;
        }

        public string BranchName
        {
            get;
            set;
        }

        public long BranchID
        {
            get;
            set;
        }

        public int MajorVersion
        {
            get;
            set;
        }

        public int MinorVersion
        {
            get;
            set;
        }
    }
}
