using System;
using System.Runtime.Serialization;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;

    /// <summary>
    /// DataModel class for ASR Storage SAN resource
    /// </summary>
    [DataContract]
    public class Topo_SAN
    {
        [DataMember]
        public String Servers;//  string containing ; delimited host books (currently each hostbook is a comma delimited list of I/O ports or NICs
        [DataMember]
        public String[] DeviceIDs;//  string containing ; delimited device ids. which are ordered the same was as the ServerCollection
    }
}
