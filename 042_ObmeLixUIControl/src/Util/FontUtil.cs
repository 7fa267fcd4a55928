/*
 * Chooses the shared font family and the text and title sizes once, from
 * DashboardCulture.AsLanguage, when the class is first used; the public setters let callers change
 * them later.
 */
using System.Windows.Controls;
using System.Windows.Media;
using Common.Utilities;

namespace ObmeLix.UIControl.Util
{
    public class FontUtil
    {
        public static FontFamily DashboardFontFamily { get; set; }
        public static double DashboardTextFontSize { get; set; }
        public static double DashboardTitleFontSize { get; set; }

        static FontUtil()
        {
            InitializeFontFamily();

            InitializeFontSize();
        }

        private static void InitializeFontFamily()
        {
            if (ASLanguage.SchineseLanguage == DashboardCulture.AsLanguage)
            {
                // Each string is a comma-separated fallback list; the Chinese and Japanese lists
                // add a font covering their script.
                DashboardFontFamily = new FontFamily("MS Sans Serif,Verdana,Arial,Helvetica,SimSun,Sans Serif");
            }
            else if (ASLanguage.JapaneseLanguage == DashboardCulture.AsLanguage)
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
            // Japanese gets sizes one unit larger: 12 and 13 instead of 11 and 12.
            if (ASLanguage.JapaneseLanguage == DashboardCulture.AsLanguage)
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
