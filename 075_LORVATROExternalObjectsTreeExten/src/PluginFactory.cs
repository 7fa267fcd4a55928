/*
 * Registers one toolbox extender on StartLoad and keeps its entry so FinishedUnload can unregister
 * it and empty the list. The two property arrays are read once by each editor the extender
 * creates.
 */
#region

using System.Collections.Generic;
using EPO.Framework;
using EPO.Framework.Objects;
using EPO.Framework.Plugins;
using EPO.General.TreeExtenders;
using EPO.Probes.Common.TreeExtenders.ICMPPing;
using EPO.ExternalObjects.TreeExtenders.Toolbox;

#endregion

namespace EPO.ExternalObjects.TreeExtenders
{
	[ShortTypeName("LORVATRO.ExternalObjects.TreeExtenders")]
	public class PluginFactory : IPluginFactory
	{
		[Field]
		public DefaultProperty[] ExternalObjectProperties { get; internal set; }

		[Field]
		public DefaultProperty[] IcmpPingExternalObjectProperties { get; internal set; }


		private readonly List<PluginEntry> plugins = new List<PluginEntry>();
		public void FinishedLoading() { }

		public void FinishedUnload()
		{
			foreach (PluginEntry plugin in plugins) EPOApp.UnregisterPlugin(plugin);
			plugins.Clear();
		}

		/// <summary>
		/// The extender receives this factory so its editor can read both property arrays.
		/// </summary>
		public void StartLoad() { plugins.Add(EPOApp.RegisterPlugin(new ExternalObjectsToolboxExtender(this))); }
		public void StartUnload() { }
	}
}
