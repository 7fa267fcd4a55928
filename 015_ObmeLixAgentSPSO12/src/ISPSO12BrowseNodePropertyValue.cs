/*
 * Tagged value holding a string, a string list or a nested property list; the three Is flags tell
 * which value property applies.
 */
using System.Runtime.InteropServices;

namespace ObmeLix.Agent.SPSO12
{
    [Guid("0C787EA2-5F7D-43d5-AB94-8D29BF563FED")]
    public interface ISPSO12BrowseNodePropertyValue
    {
        bool IsString { get; }
        bool IsStringArrayList { get; }
        bool IsISPSO12BrowseNodePropertyList { get; }
        
        string StringValue { get; }
        ISPSO12StringArrayList StringArrayListValue { get; }
        ISPSO12BrowseNodePropertyList ISPSO12BrowseNodePropertyListValue { get; }
    }
}
