/*
 * Named string parameters, added by name and read back with a caller-supplied default.
 */
namespace ObmeLix.UI.Dashboard.Common.ParamString
{
    public interface IParamList
    {
        void Add(string paramName, string paramValue);

        string GetValue(string paramName, string defaultValue);

        int Count { get; }

        string[] ParamNames { get; }
    }
}
