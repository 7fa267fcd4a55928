namespace EPO.Framework.Plugins
{
    /// <summary>
    /// Where a registered plugin object lives: in this process or on the server it was handed out
    /// by.
    /// </summary>
    public enum PluginLocations
    {
        Local,
        Server
    }

    /// <summary>
    /// A plugin as registered with <see cref="EPOApp.RegisterPlugin(PluginLocations, object)"/>.
    /// </summary>
    public sealed class PluginEntry
    {
        private readonly PluginLocations location;
        private readonly object plugin;

        public PluginEntry(PluginLocations location, object plugin)
        {
            this.location = location;
            this.plugin = plugin;
        }

        public PluginLocations Location
        {
            get { return location; }
        }

        public object Plugin
        {
            get { return plugin; }
        }
    }
}
