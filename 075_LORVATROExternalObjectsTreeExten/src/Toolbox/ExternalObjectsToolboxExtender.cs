/*
 * Adds an "External Objects" panel to the status tree editor's toolbox and fills it on each
 * refresh. RefreshToolBox passes the toolbox's external object strings and data keys to
 * RegisterExternalObjects. That method keeps only objects whose first path segment equals the
 * configured SnipeitPathRoot. For each one it registers an ICMP ping node for every matching data
 * key, or a folder node when none matched. The property arrays are copied from the factory when
 * the editor is built.
 */
#region

using System;
using System.Linq;
using System.Windows.Forms;
using DatabaseSchema;
using EPO.Framework;
using EPO.General.TreeExtenders;
using EPO.General.TreeExtenders.Folder;
using EPO.Interfaces.StatusTree.Editor;
using EPO.Interfaces.StatusTree.Extenders;
using EPO.Probes.Common.TreeExtenders.ICMPPing;

#endregion

namespace EPO.ExternalObjects.TreeExtenders.Toolbox
{
	public class ExternalObjectsToolboxExtender : EPOMBRObject, IStatusTreeExtender
	{
		private readonly PluginFactory pluginFactory;
		/// <summary>
		/// Compared with the third slash segment of a data key to confirm the key came from an
		/// external object.
		/// </summary>
		private const string externalObjectDataKeyPartIdentifier = "FromExternalObject";

		public ExternalObjectsToolboxExtender(PluginFactory plugin) { pluginFactory = plugin; }
		public event EventHandler OnShouldRefresh;

		public StatusTreeEditorExtension CreateEditor() { return new EditorExtension(pluginFactory); }
		public StatusTreeExtension[] GetExtensions() { return null; }
		public StatusTreeExtension[] GetExtensions(int[] ids) { return null; }

		[Serializable]
		public class EditorExtension : StatusTreeEditorExtension
		{
			public delegate void RegisterCreatorDelegate(string[] path, TreeNodeCreator creator,
				string labelName = null, string labelValue = null);

			private DefaultProperty[] snipeitProperties;
			private DefaultProperty[] icmpPingExternalObjectProperties;
			public EditorExtension(PluginFactory pluginFactory)
			{
				snipeitProperties = pluginFactory.ExternalObjectProperties;
				icmpPingExternalObjectProperties = pluginFactory.IcmpPingExternalObjectProperties;
			}

			public void RegisterExternalObjects(string[] externalObjects, string[] dataKeys,
				RegisterCreatorDelegate register)
			{
				foreach (var externalObject in externalObjects)
				{
					// The limit of four keeps later slashes inside parts[3], so "Root/Grp/A1/x/y"
					// gives parts[2] "A1" and parts[3] "x/y". Objects under the root need at least
					// four segments, because parts[2] and parts[3] are read.
					string[] parts = externalObject.Split(new[] { '/' }, 4);

					if (parts[0] == (string)DefaultProperty.GetValue(snipeitProperties, "SnipeitPathRoot"))
					{
						var folderNode = new FolderNodeCreator(parts[2]);
						folderNode.CustomLabelName = parts[0];
						folderNode.LabelValue = parts[3];

						// The object name must end the key or be followed by a slash, so object
						// "A1" does not pick up data keys for "A12".
						var partDataKeys = dataKeys.Where(dk => dk.EndsWith("FromExternalObject/" + parts[2]) || dk.Contains("FromExternalObject/" + parts[2] + "/")).ToArray();
						bool generatedTreeNode = false;
						foreach (string partDataKey in partDataKeys)
						{
							// Segment 0 becomes the ping source, 1 names the settings type, 2 is
							// the marker and 3 the target.
							// "H/LORVATRO.Probes.Common-IcmpPingProbeSettings/FromExternalObject/A1"
							// pings A1 from H.
							string[] splitDataKeys = partDataKey.Split(new[] { '/' }, 4);
							if (splitDataKeys[2] == externalObjectDataKeyPartIdentifier)
							{
								// Only ICMP ping settings yield a node, so keys of other types are
								// skipped.
								switch (splitDataKeys[1])
								{
									case "LORVATRO.Probes.Common-IcmpPingProbeSettings":
										ICMPPingNodeCreator icmpPingNode = new ICMPPingNodeCreator();
										DefaultProperty.Apply(icmpPingExternalObjectProperties, icmpPingNode);
										icmpPingNode.Caption = "Ping";
										icmpPingNode.To = splitDataKeys[3];
										icmpPingNode.From = splitDataKeys[0];
										icmpPingNode.Display = ST_CommonICMPPingNodes.eICMPDisplay.Always;

										// The node sits at root/group/target/"Ping" and carries
										// the root and parts[3] as its label.
										register.Invoke(new[] { parts[0], parts[1], splitDataKeys[3], icmpPingNode.Caption }, icmpPingNode, parts[0], parts[3]);
										generatedTreeNode = true;
										break;
								}
							}
						}

						// Falls back to the folder node, so each object under the root still
						// appears when none of its keys made a ping node.
						if (!generatedTreeNode)
						{
							register.Invoke(new[] { parts[0], parts[1], folderNode.Caption }, folderNode);
						}
					}
				}
			}

			private void RefreshToolBox(object sender, EventArgs e)
			{
				ToolBoxControl tbc = (ToolBoxControl)sender;

				// The lambda adapts the control's Register method to the delegate, so registration
				// also works without a toolbox control.
				RegisterExternalObjects(tbc.ToolBox.GetExternalToolBoxObjects(), tbc.ToolBox.GetDataKeys(), (path, creator, labelName, labelValue) =>
				{
					tbc.Register(path, creator, labelName, labelValue);
				});
			}

			public override void CreatedToolBox()
			{
				ToolBoxControl tbc = new ToolBoxControl(Editor.ToolBox);
				tbc.Text = "External Objects";
				tbc.ToolBoxRefresh += RefreshToolBox;

				Panel p = new Panel { Dock = DockStyle.Fill, Text = tbc.Text };
				// Docked to the top as a 25-pixel strip, added after the fill-docked toolbox
				// control.
				Panel bottomSpace = new Panel {Height = 25, Dock = DockStyle.Top};

				p.Controls.Add(tbc);
				p.Controls.Add(bottomSpace);

				Editor.ToolBox.AddToolControl(p);
				Editor.ToolBox.FocusToolControl(p);
			}
		}
	}
}
