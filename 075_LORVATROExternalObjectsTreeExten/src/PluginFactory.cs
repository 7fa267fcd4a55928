#region

using System.Collections.Generic;
using LORVATRO.Framework;
using LORVATRO.Framework.Objects;
using LORVATRO.Framework.Plugins;
using LORVATRO.General.TreeExtenders;
using LORVATRO.Probes.Common.TreeExtenders.ICMPPing;
using LORVATRO.ExternalObjects.TreeExtenders.Toolbox;

#endregion

namespace LORVATRO.ExternalObjects.TreeExtenders
{
	[ShortTypeName("LORVATRO.ExternalObjects.TreeExtenders")]
	public class PluginFactory : IPluginFactory
	{
		/// <summary>
		/// Preset values that the editor reads for the inventory path root.
		/// </summary>
		[Field]
		public DefaultProperty[] ExternalObjectProperties { get; internal set; }

		/// <summary>
		/// Preset settings applied to every ping node created from an external object.
		/// </summary>
		[Field]
		public DefaultProperty[] IcmpPingExternalObjectProperties { get; internal set; }


		private readonly List<PluginEntry> plugins = new List<PluginEntry>();
		public void FinishedLoading() { }

		public void FinishedUnload()
		{
			// Unregisters everything StartLoad registered; the list is then cleared so a second
			// unload does nothing.
			foreach (PluginEntry plugin in plugins) LORVATROApp.UnregisterPlugin(plugin);
			plugins.Clear();
		}

		public void StartLoad() { plugins.Add(LORVATROApp.RegisterPlugin(new ExternalObjectsToolboxExtender(this))); }
		public void StartUnload() { }
	}
}
