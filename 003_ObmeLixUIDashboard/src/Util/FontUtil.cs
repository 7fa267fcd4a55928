/*
 * Chooses the dashboard font family and text and title sizes once, from the dashboard's language,
 * in the static constructor. The properties stay settable and can be changed after that.
 */
using System.Windows.Media;
using Common.Utilities;


namespace ObmeLix.UI.Dashboard.Util
{
    public class FontUtil
    {
        public static FontFamily DashboardFontFamily
        {
            get;
            set;
        }

        public static double DashboardTextFontSize
        {
            get;
            set;
        }

        public static double DashboardTitleFontSize
        {
            get;
            set;
        }

        static FontUtil()
        {
            InitializeFontFamily();
            InitializeFontSize();
        }

        private static void InitializeFontFamily()
        {
            if (ASLanguage.GERMAN == DashboardCulture.AsLanguage)
            {
                // WPF treats the comma-separated names as an ordered fallback list; the German
                // list adds SimSun and the Japanese list adds MS UI Gothic.
                DashboardFontFamily = new FontFamily("MS Sans Serif,Verdana,Arial,Helvetica,SimSun,Sans Serif");
            }
            else if (ASLanguage.JPN == DashboardCulture.AsLanguage)
            {
                DashboardFontFamily = new FontFamily("MS Sans Serif,MS UI Gothic,Verdana,Arial,Helvetica,Sans Serif");
            }
            else
            {
                DashboardFontFamily = new FontFamily("MS Sans Serif,Verdana,Arial,Helvetica,Sans Serif");
            }
        }

        private static void InitializeFontSize()
        {
            // Japanese text gets sizes one point larger, 12 and 13 instead of 11 and 12.
            if (ASLanguage.JPN == DashboardCulture.AsLanguage)
            {
                DashboardTextFontSize = 12;
                DashboardTitleFontSize = 13;
            }
            else
            {
                DashboardTextFontSize = 11;
                DashboardTitleFontSize = 12;
            }
        }
    }
}
