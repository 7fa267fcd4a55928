/*
 * Replaces fake ids in the two foreign keys, BusinessViewId and NodeId, with the real ids known to
 * the IDTracer, after the base class has handled its own keys.
 */
using EPO.Interfaces.Database;

namespace DBObject.Impl_DatabaseSchema
{
	/// <copydoc cref="DatabaseSchema.BV_BusinessViewNodeLink">
	/// </copydoc>
	public partial class BV_BusinessViewNodeLink
	{
		/// <copydoc cref="DBObject.Impl_DatabaseSchema.BV_BusinessViewNodeLink.UpdateAllForeignKeys"/>
		public override bool UpdateAllForeignKeys(IDTracer idTracer)
		{
			// Starting from the base result keeps a false from the base, even when both keys here
			// resolve.
			bool retvalue=base.UpdateAllForeignKeys(idTracer);
			int newId;

			int oldIdBusinessViewId=BusinessViewId;
			if (IDTracer.IsFakeId(oldIdBusinessViewId))
			{
				if (idTracer.IsRealIdKnown(oldIdBusinessViewId,out newId))
				{
					// Assigning through the property marks the object dirty and raises a change
					// notice, so the replacement is recorded like any other edit.
					BusinessViewId=newId;
				}
				else
				{
					// The fake id stays in place and the method still goes on to NodeId, so one
					// call resolves every key it can.
					retvalue=false;
				}
			}
			int oldIdNodeId=NodeId;
			if (IDTracer.IsFakeId(oldIdNodeId))
			{
				if (idTracer.IsRealIdKnown(oldIdNodeId,out newId))
				{
					NodeId=newId;
				}
				else
				{
					retvalue=false;
				}
			}
			return retvalue;
		}
	}
}
