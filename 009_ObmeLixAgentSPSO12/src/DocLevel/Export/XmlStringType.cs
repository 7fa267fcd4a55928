/*
 * Names three forms for writing a string as XML, numbered 0 to 2.
 */
namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    internal enum XmlStringType
    {
        Element = 0,
        Fragment,
        CData
    }
}
