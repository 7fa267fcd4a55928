using System.Runtime.Serialization;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
    /// <summary>
    /// Summary of protected machines
    /// </summary>
    [DataContract]
    public class CPUReport_SummaryByOS
    {
        /// <summary>
        /// Gets or sets os name
        /// </summary>
        [DataMember]
        public string OSName { get; set; }

        /// <summary>
        /// Gets or sets service pack details
        /// </summary>
        [DataMember]
        public string ServicePack { get; set; }

        /// <summary>
        /// Gets or sets machine count
        /// </summary>
        [DataMember]
        public int Count { get; set; }
    }
}
