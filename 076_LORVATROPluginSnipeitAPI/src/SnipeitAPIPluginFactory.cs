using System.Threading;
using LORVATRO.Framework;
using LORVATRO.Framework.Objects;
using LORVATRO.Framework.Plugins;
using LORVATRO.Interfaces.Snipeit;

namespace LORVATRO.Plugin.SnipeitAPI
{
    [ShortTypeName("LORVATRO.Plugin.SnipeitAPI")]
    public class SnipeitAPIPluginFactory : IPluginFactory
    {
        /// <summary>
        /// Set in StartLoad and used in FinishedUnload, so unloading assumes loading has already
        /// run.
        /// </summary>
        private PluginEntry pluginEntry;
        [Field]
        public SnipeitPluginSettings Settings { get; set; }

        private CancellationTokenSource cancelationTokenSource = new CancellationTokenSource();

        public void FinishedLoading()
        {

        }

        public void FinishedUnload()
        {
            LORVATRO.Framework.LORVATROApp.UnregisterPlugin(pluginEntry);
        }

        public void StartLoad()
        {
            pluginEntry = LORVATROApp.RegisterPlugin(new SnipeitAPIPlugin(Settings, cancelationTokenSource));
        }

        public void StartUnload()
        {
            // Cancelling stops pending hardware fetches in the plugin, since it shares this token
            // source.
            cancelationTokenSource.Cancel();
        }
    }
}
