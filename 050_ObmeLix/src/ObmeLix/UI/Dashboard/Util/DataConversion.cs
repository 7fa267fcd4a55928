/*
 * Parses integer text and returns a caller-supplied default instead of throwing.
 */
namespace ObmeLix.UI.Dashboard.Util
{
    public class DataConversion
    {
        public static int StringToInt(string theString, int defaultValue)
        {
            try
            {
                // Every failure returns defaultValue, whether the text is null, non-numeric or out
                // of range such as "3000000000". Parsing uses the current culture.
                return int.Parse(theString);
            }
            catch
            {
                return defaultValue;
            }
        }

        public static uint StringToUint(string theString, uint defaultValue)
        {
            try
            {
                // Negative text such as "-1" is out of range for uint, so it also falls back to
                // defaultValue.
                return uint.Parse(theString);
            }
            catch
            {
                return defaultValue;
            }
        }
    }
}
