/*
 * Describes changes to a tree of VM objects as read-only delta records. A server holds datacenter
 * deltas, a datacenter holds host deltas, and a host holds VM deltas. Every node carries an id,
 * display name, state and error message. Container nodes also collect child inserts and updates as
 * delta objects, and child removals as bare ids. Callers add batches of child deltas through the
 * Add methods, which sort each batch by id and merge it into what was already collected.
 */
using System.Collections.Generic;
using System.Linq;

namespace VmApp.DataModel
{
	internal abstract class UpdateDelta
	{
		public UpdateDelta(string ident, string name,
			TreeItems.VmObjectState objState, string errMessage)
		{
			Id = ident;
			DisplayName = name;
			State = objState;
			ErrorMessage = errMessage;
		}

		public string Id { get; private set; }
		public string DisplayName { get; private set; }

		public TreeItems.VmObjectState State { get; private set; }
		public string ErrorMessage { get; private set; }
	}

	/// <summary>
	/// Generic base for any node with children; T is the delta type of the level directly below,
	/// which fixes the nesting server → datacenter → host → VM.
	/// </summary>
	internal abstract class ContainerDelta<T> : UpdateDelta
		where T : UpdateDelta
	{
		public ContainerDelta(string id, string name,
			TreeItems.VmObjectState state, string errMessage)
			: base(id, name, state, errMessage)
		{
			// Start empty rather than null so the first Add call has something to merge into and
			// readers can enumerate without a null check.
			ChildInserts = Enumerable.Empty<T>();
			ChildUpdates = Enumerable.Empty<T>();
			ChildRemoves = Enumerable.Empty<string>();
		}

		public IEnumerable<T> ChildInserts { get; private set; }
		public IEnumerable<T> ChildUpdates { get; private set; }
		public IEnumerable<string> ChildRemoves { get; private set; }

		public void AddInsertDeltas(IEnumerable<T> deltas)
		{
			// The batch is ordered by id before merging because MergeSorted is keyed on Id and the
			// accumulated sequence was itself built from batches ordered the same way.
			deltas = deltas.OrderBy(x => x.Id);
			ChildInserts = ChildInserts.MergeSorted(deltas, x => x.Id);
		}

		public void AddUpdateDeltas(IEnumerable<T> deltas)
		{
			deltas = deltas.OrderBy(x => x.Id);
			ChildUpdates = ChildUpdates.MergeSorted(deltas, x => x.Id);
		}

		public void AddRemoveDeltas(IEnumerable<string> deltas)
		{
			// Removals are plain ids, so each string serves as its own sort key.
			deltas = deltas.OrderBy(x => x);
			ChildRemoves = ChildRemoves.MergeSorted(deltas, x => x);
		}
	}

	internal sealed class VmDelta : UpdateDelta
	{
		public VmDelta(string id, string name,
			TreeItems.VmObjectState state, string serverId, string err,
			string dc, string opSys, string host)
			: base(id, name, state, err)
		{
			ServerId = serverId;
			DataCenter = dc;
			OS = opSys;
			Host = host;
		}

		public string ServerId { get; private set; }
		public string DataCenter { get; private set; }
		public string OS { get; private set; }
		public string Host { get; private set; }
	}

	internal sealed class VmHostDelta : ContainerDelta<VmDelta>
	{
		public VmHostDelta(string id, string name,
			TreeItems.VmObjectState state, string err)
			: base(id, name, state, err)
		{

		}
	}

	internal sealed class VmDatacenterDelta : ContainerDelta<VmHostDelta>
	{
		public VmDatacenterDelta(string id, string name,
			TreeItems.VmObjectState state, string err)
			: base(id, name, state, err)
		{

		}
	}

	internal sealed class VmServerDelta : ContainerDelta<VmDatacenterDelta>
	{
		public VmServerDelta(string id, string name,
			TreeItems.VmObjectState state, string err, bool isEsxFlag)
			: base(id, name, state, err)
		{
			IsEsx = isEsxFlag;
		}

		public bool IsEsx { get; private set; }
	}
}
