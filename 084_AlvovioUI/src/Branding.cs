using System.Drawing;
using FlavorNS;
using System.Drawing.Imaging;

namespace Alvovio.UI
{
    /// <summary>
    /// Branding is used to add MSI's to the default release which allow a custom theme to be applied.
    /// This theme will include: Logo's Images Color Schemes, etc
    /// This class will allow you to specify any custom branding from code rather than using the MSI version.
    /// </summary>
    public class Branding
    {
        /// <summary>
        /// Applying branding from a resource file is not supported; the file is not read.
        /// </summary>
        /// <param name="pathToResourceFile">Path to a valid resource file</param>
        /// <returns>Always false.</returns>
        public bool ApplyBranding(string pathToResourceFile)
        {
            // Always returns false whatever the path, including null or empty; callers must set
            // the static branding properties instead.
            return false;
        }

        /// <summary>
        /// AboutBox class.  This class provides the individual elements for the AboutBox Form
        /// </summary>
        public class AboutBox
        {
            /// <summary>
            /// Static storage: one value per process, shared by every about box, and null until a
            /// caller assigns it.
            /// </summary>
            private static Image m_productIcon;
            private static string m_productInformation;

            /// <summary>
            /// Gets or sets the product about box icon
            /// </summary>
            public static Image ProductIcon
            {
                get { return m_productIcon; }
                set { m_productIcon = value; }
            }

            /// <summary>
            /// Gets or sets the product information. This should be a text file containg all of the product information.
            /// This should be in the MgSoft:ProductInformation format.
            /// </summary>
            public static string ProductInformation
            {
                get { return m_productInformation; }
                set { m_productInformation = value; }
            }

            /// <summary>
            /// Private constructor so the class is only a holder for static settings and is never
            /// instantiated.
            /// </summary>
            private AboutBox()
            {
            }
        }

        /// <summary>
        /// Class provides access to main form branding
        /// </summary>
        public class MainForm
        {
            /// <summary>
            /// These are process-wide statics with no locking; all readers see whatever was last
            /// assigned, and null until then.
            /// </summary>
            static private Image m_productGraphic;
            static private Image m_productIcon;
            static private string m_titlebarText;

            /// <summary>
            /// Gets or sets the product graphic.  This graphic is the banner at the top of the application.
            /// </summary>
            public static Image ProductGraphic
            {
                get { return m_productGraphic; }
                set { m_productGraphic = value; }
            }

            /// <summary>
            /// Gets or sets the product icon.  
            /// </summary>
            public static Image ProductIcon
            {
                get { return m_productIcon; }
                set { m_productIcon = value; }
            }

            /// <summary>
            /// Gets or sets the titlebar text.  This will be the titlebar of the application.
            /// </summary>
            public static string TitlebarText
            {
                get { return m_titlebarText; }
                set { m_titlebarText = value; }
            }

            /// <summary>
            /// Private constructor; the class only groups static main form settings.
            /// </summary>
            private MainForm()
            {
            }
        }

        /// <summary>
        /// Responsible for providing access to the splash screen images.
        /// </summary>
        public class SplashScreen
        {
            /// <summary>
            /// Image and text stay null until assigned, so consumers must supply their own
            /// fallback.
            /// </summary>
            private static Image m_image;
            private static string m_productInformation;

            /// <summary>
            /// Gets or sets the splash screen image
            /// </summary>
            public static Image Image
            {
                get { return m_image; }
                set { m_image = value; }
            }

            /// <summary>
            /// Gets or sets the product information.  This should be a text file that includes all the pertinance product information required.
            /// This should be in the MgSoft:ProductInformation format.
            /// </summary>
            public static string ProductInformation
            {
                get { return m_productInformation; }
                set { m_productInformation = value; }
            }

            /// <summary>
            /// Private constructor; the class only groups static splash screen settings.
            /// </summary>
            private SplashScreen()
            {
            }
        }
    }
}
