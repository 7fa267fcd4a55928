/*
 * Pairs a MediaAssuranceStatusType with the Count of items in that state, as one serializable
 * summary row.
 */
namespace ObmeLix.CommunicationFoundation.TransferObject
{
    [System.Runtime.Serialization.DataContract()]
    public class MediaAssuranceStatusItem
    {
        [System.Runtime.Serialization.DataMember()]
        public MediaAssuranceStatusType StatusType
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
