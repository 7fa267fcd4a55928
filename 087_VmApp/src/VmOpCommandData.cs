using System;
using System.Windows.Controls;

namespace VmApp
{
	/// <summary>
	/// Metadata around a VM operation command to be executed by a
	/// background worker.
	/// </summary>
	internal sealed class VmOpCommandData
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="op">Operation to perform.</param>
		/// <param name="svr">The server to which we're connected.</param>
		/// <param name="id">The virtual machine (managed object reference) to which the operation applies.</param>
		/// <param name="tvItem">Tree view item containing the virtual machine;
		/// the UI will use to trigger an update after the operation completes.</param>
		public VmOpCommandData(TreeItems.VmOperationEnum op, String svr, String id, TreeViewItem tvItem)
		{
			// Every property has a private setter, so the command cannot change after it is handed
			// to the worker. Tvi is a WPF element and must only be touched on the UI thread.
			Operation = op;
			Server = svr;
			VmId = id;
			Tvi = tvItem;
		}

		/// <summary>
		/// Gets the operation to perform contained in this command.
		/// </summary>
		public TreeItems.VmOperationEnum Operation { get; private set; }

		/// <summary>
		/// Gets the server for the operation in this command.
		/// </summary>
		public String Server { get; private set; }

		/// <summary>
		/// Gets the virtual machine (managed object reference) contained in this command.
		/// </summary>
		public String VmId { get; private set; }

		/// <summary>
		/// Gets the tree view containing the virtual machine.
		/// The UI will use this to trigger an update.
		/// </summary>
		public TreeViewItem Tvi { get; private set; }
	}
}
