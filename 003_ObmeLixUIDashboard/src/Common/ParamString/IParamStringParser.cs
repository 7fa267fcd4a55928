/*
 * Reads a parameter string and returns its parameters as a list.
 */
namespace ObmeLix.UI.Dashboard.Common.ParamString
{
    public interface IParamStringParser
    {
        IParamList Parse(string paramString);
    }
}
