/*
 * Pairs an int NodeCount with a bool IsBenefitFromDedupe as one serializable result; the flag
 * defaults to false.
 */
namespace ObmeLix.CommunicationFoundation.TransferObject
{
    [System.Runtime.Serialization.DataContract()]
    public class DedupeStatus
    {
        [System.Runtime.Serialization.DataMember()]
        public int NodeCount
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember()]
        public bool IsBenefitFromDedupe
        {
            get;
            set;
        }
    }
}
