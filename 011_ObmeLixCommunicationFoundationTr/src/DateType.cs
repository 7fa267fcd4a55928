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
        Month = 2,

        // Other names the callers use: an alias has the value of the member it names.
        // Weekly is the week view's data: one archive day of hourly points per week, which the service returns for Month.
        Weekly = Month,
    }
}
