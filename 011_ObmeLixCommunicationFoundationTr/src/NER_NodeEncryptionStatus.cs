/*
 * Pairs an NER_EncyptionStatus value with the Count reported under it, as one serializable summary
 * row.
 */
namespace ObmeLix.CommunicationFoundation.TransferObject
{
    [System.Runtime.Serialization.DataContract()]
    public class NER_NodeEncryptionStatus
    {
        [System.Runtime.Serialization.DataMember()]
        public NER_EncyptionStatus EncryptionStatus
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember()]
        public int Count
        {
            get;
            set;
        }
    }
}
