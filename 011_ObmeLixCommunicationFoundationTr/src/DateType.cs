using System.Runtime.Serialization;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
    /// <summary>
    /// Granularity of each trend point: day, week or month.
    /// </summary>
    [DataContract]
    public enum DateType
    {
        [EnumMember]
        Day = 0, 
        [EnumMember]
        Week = 1, 
        [EnumMember]
        Month = 2
    }
}
