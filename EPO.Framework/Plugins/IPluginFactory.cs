using System.Xml;
using EPO.Framework.Objects;

namespace EPO.Framework.Plugins
{
    /// <summary>
    /// A plug-in as its configuration file describes it: the loader builds it (its [Field]
    /// settings) and calls StartLoad then FinishedLoading; unloading calls StartUnload then
    /// FinishedUnload.
    /// </summary>
    public interface IPluginFactory
    {
        void StartLoad();

        void FinishedLoading();

        void StartUnload();

        void FinishedUnload();
    }

    /// <summary>
    /// Loads and unloads plug-ins. A plug-in file is the factory in the <see cref="XmlBuilder"/>
    /// form, its root naming the factory type, e.g.
    /// <c>&lt;Plugin type="Assembly-ShortName"&gt;&lt;Settings&gt;...&lt;/Settings&gt;&lt;/Plugin&gt;</c>.
    /// </summary>
    public static class PluginLoader
    {
        public static IPluginFactory Load(string fileName)
        {
            XmlDocument document = new XmlDocument();
            document.Load(EPOApp.ExpandFileName(fileName));
            IPluginFactory factory = (IPluginFactory)XmlBuilder.BuildFromXml(typeof(IPluginFactory), document.DocumentElement);
            factory.StartLoad();
            factory.FinishedLoading();
            EPOApp.LogI("Plug-in {0} loaded from {1}", factory.GetType().FullName, fileName);
            return factory;
        }

        public static void Unload(IPluginFactory factory)
        {
            factory.StartUnload();
            factory.FinishedUnload();
        }
    }
}
