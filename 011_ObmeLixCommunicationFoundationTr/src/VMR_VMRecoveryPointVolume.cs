/*
 * Records a volume name, a long data size and an execution time for one recovery point volume.
 */
using System.Runtime.Serialization;
using System;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
    [DataContract]
    public class VMR_VMRecoveryPointVolume
    {
        [DataMember]
        public string Volume { get; set; }

        [DataMember]
        public long DataSize { get; set; }

        [DataMember]
        public DateTime ExecutionTime { get; set; }
    }
}
