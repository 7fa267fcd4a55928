/*
 * Describes one entry of a node as NodeName, OS, Name, an int Speed and MACAddress, all data
 * contract members. The four strings stay null unless set.
 */
using System.Runtime.Serialization;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
    [DataContract]
    public class NicReportData
    {
        [DataMember]
        public string NodeName
        {
            get;
            set;
        }

        [DataMember]
        public string OS
        {
            get;
            set;
        }

        [DataMember]
        public string Name
        {
            get;
            set;
        }

        [DataMember]
        public int Speed
        {
            get;
            set;
        }

        [DataMember]
        public string MACAddress
        {
            get;
            set;
        }
    }
}
