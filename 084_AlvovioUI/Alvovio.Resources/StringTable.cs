using System.Globalization;
using System.Resources;

namespace Alvovio.Resources
{
    /// <summary>
    /// The localized strings shared by the Alvovio programs, looked up by their id.
    /// </summary>
    public static class StringTable
    {
        private static readonly ResourceManager resourceManager =
            new ResourceManager("Alvovio.Resources.StringTable", typeof(StringTable).Assembly);

        public static string GetString(string id)
        {
            return resourceManager.GetString(id, CultureInfo.CurrentUICulture);
        }

        public static string Format(string id, params object[] args)
        {
            return string.Format(CultureInfo.CurrentCulture, GetString(id), args);
        }
    }
}
