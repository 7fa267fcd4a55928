/*
 * Describes one memory entry as an int Size, a Manufacturer string and an int Speed, for data
 * contract serialization.
 */
using System.Runtime.Serialization;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
    [DataContract]
    public class MemR_MemoryInfo
    {
        [DataMember]
        public int Size
        {
            get;
            set;
        }

        [DataMember]
        public string Manufacturer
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
    }
}
