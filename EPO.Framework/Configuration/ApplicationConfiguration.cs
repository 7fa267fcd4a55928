using System;
using System.IO;
using System.Xml;
using EPO.Framework.Application;
using EPO.Framework.Objects;

namespace EPO.Framework.Configuration
{
    /// <summary>
    /// The framework/application element of a program's configuration: the application object
    /// (its type attribute names the class, its child elements the [Field] values).
    /// </summary>
    public class ApplicationConfiguration
    {
        private readonly XmlElement element;
        private readonly string applicationName;

        private ApplicationConfiguration(XmlElement element, string applicationName)
        {
            this.element = element;
            this.applicationName = applicationName;
        }

        public static ApplicationConfiguration CreateFromXml(XmlElement element, string applicationName)
        {
            return new ApplicationConfiguration(element, applicationName);
        }

        /// <summary>
        /// The name of the program the configuration belongs to.
        /// </summary>
        public string ApplicationName
        {
            get { return applicationName; }
        }

        /// <summary>
        /// Builds the configured application; null when the configuration has none.
        /// </summary>
        public ApplicationBase CreateApplication()
        {
            if (element == null)
            {
                return null;
            }
            EPOApp.LogD("Creating application {0} from {1}", applicationName, element.GetAttribute("type"));
            return (ApplicationBase)XmlBuilder.BuildFromXml(typeof(ApplicationBase), element);
        }
    }

    /// <summary>
    /// The application configured for this program.
    /// </summary>
    public static class Application
    {
        /// <summary>
        /// Builds the application from the framework/application section of the program's
        /// configuration file (&lt;exe&gt;.config); null when there is none.
        /// </summary>
        public static ApplicationBase CreateApplication()
        {
            string configFile = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
            if (string.IsNullOrEmpty(configFile) || !File.Exists(configFile))
            {
                return null;
            }
            XmlDocument document = new XmlDocument();
            document.Load(configFile);
            XmlElement element = document.DocumentElement.SelectSingleNode("framework/application") as XmlElement;
            string name = Path.GetFileNameWithoutExtension(Path.GetFileNameWithoutExtension(configFile));
            return ApplicationConfiguration.CreateFromXml(element, name).CreateApplication();
        }
    }
}
