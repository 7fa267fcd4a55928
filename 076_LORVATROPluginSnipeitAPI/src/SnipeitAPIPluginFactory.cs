/*
 * Plugin factory driven by the framework's load and unload calls. StartLoad registers a
 * SnipeitAPIPlugin built from the Settings field and this factory's cancellation source, and keeps
 * the returned entry. StartUnload cancels that source, and FinishedUnload unregisters the kept
 * entry.
 */
using System.Threading;
using EPO.Framework;
using EPO.Framework.Objects;
using EPO.Framework.Plugins;
using EPO.Interfaces.Snipeit;

namespace EPO.Plugin.SnipeitAPI
{
    [ShortTypeName("LORVATRO.Plugin.SnipeitAPI")]
    public class SnipeitAPIPluginFactory : IPluginFactory
    {
        private PluginEntry pluginEntry;
        [Field]
        public SnipeitPluginSettings Settings { get; set; }

        private CancellationTokenSource cancelationTokenSource = new CancellationTokenSource();

        public void FinishedLoading()
        {

        }

        public void FinishedUnload()
        {
            EPO.Framework.EPOApp.UnregisterPlugin(pluginEntry);
        }

        public void StartLoad()
        {
            pluginEntry = EPOApp.RegisterPlugin(new SnipeitAPIPlugin(Settings, cancelationTokenSource));
        }

        public void StartUnload()
        {
            cancelationTokenSource.Cancel();
        }
    }
}
