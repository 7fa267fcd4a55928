/*
 * Turns a parameter list into a single parameter string.
 */
namespace ObmeLix.UI.Dashboard.Common.ParamString
{
    public interface IParamStringGenerator
    {
        string Generate(IParamList paramList);
    }
}
