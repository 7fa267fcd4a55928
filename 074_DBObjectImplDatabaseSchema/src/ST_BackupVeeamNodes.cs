/*
 * Maps rows of the ST_BackupVeeamNodes table onto a sealed entity. Each of its column-backed
 * properties keeps three things: a column descriptor resolved once by FindColumn, a backing field,
 * and a setter. The setter skips equal values; otherwise it marks the object dirty and raises a
 * change notification. GetColumnAccess returns a fresh accessor object for each column it
 * recognises. The Id accessor below reads straight into the backing field, so loading does not
 * mark the row dirty. UpdateAllForeignKeys swaps a provisional Id for the real one that the
 * IDTracer has recorded.
 */
using System;
using System.Data;
using EPO.Database.Sql.Objects;
using EPO.Interfaces.Database;

namespace DBObject.Impl_DatabaseSchema {
	
	//! Download_to_EPO_-_Backup_-_Veeam_EPONodes related parameters
	[Serializable]
	[EPO.Framework.Objects.ShortTypeName("DatabaseSchema.ST_BackupVeeamNodes")]
	public sealed class ST_BackupVeeamNodes
		: DatabaseSchema.ST_BackupVeeamNodes
	{
	
		// Static initialization
		internal static ExtendedColumn _DBColumn_Id = FindColumn("ST_BackupVeeamNodes", "Id");
		/// <summary>
		/// The Id accessor's FromReader writes this field directly. Writes through the property
		/// below go through the change check instead.
		/// </summary>
		internal int _DBField_Id;
		[EPO.Framework.Objects.Field]
		public override int Id {
			get { return _DBField_Id; }
			set {
				// Returning early on an equal value stops an unchanged assignment from marking the
				// object dirty or raising a notification.
				if (_DBField_Id == value)
					return;
				_DBField_Id = value;
				SetDirty();
				NotifyPropertyChanged("Id");
			}
		}


		// Static initialization
		internal static ExtendedColumn _DBColumn_Caption = FindColumn("ST_BackupVeeamNodes", "Caption");
		internal string _DBField_Caption;
		[EPO.Framework.Objects.Field]
		public override string Caption {
			get { return _DBField_Caption; }
			set {
				// The static object.Equals handles null on either side, so null to null returns
				// early, while null to a string counts as a change.
				if (Equals(_DBField_Caption, value))
					return;
				_DBField_Caption = value;
				SetDirty();
				NotifyPropertyChanged("Caption");
			}
		}


		// Static initialization
		internal static ExtendedColumn _DBColumn_Device = FindColumn("ST_BackupVeeamNodes", "Device");
		internal string _DBField_Device;
		[EPO.Framework.Objects.Field]
		public override string Device {
			get { return _DBField_Device; }
			set {
				if (Equals(_DBField_Device, value))
					return;
				_DBField_Device = value;
				SetDirty();
				NotifyPropertyChanged("Device");
			}
		}


		// Static initialization
		internal static ExtendedColumn _DBColumn_BackupServer = FindColumn("ST_BackupVeeamNodes", "BackupServer");
		internal string _DBField_BackupServer;
		[EPO.Framework.Objects.Field]
		public override string BackupServer {
			get { return _DBField_BackupServer; }
			set {
				if (Equals(_DBField_BackupServer, value))
					return;
				_DBField_BackupServer = value;
				SetDirty();
				NotifyPropertyChanged("BackupServer");
			}
		}


		// Static initialization
		internal static ExtendedColumn _DBColumn_Job = FindColumn("ST_BackupVeeamNodes", "Job");
		internal string _DBField_Job;
		[EPO.Framework.Objects.Field]
		public override string Job {
			get { return _DBField_Job; }
			set {
				if (Equals(_DBField_Job, value))
					return;
				_DBField_Job = value;
				SetDirty();
				NotifyPropertyChanged("Job");
			}
		}


		// Static initialization
		internal static ExtendedColumn _DBColumn_StatusUpdateDelay = FindColumn("ST_BackupVeeamNodes", "StatusUpdateDelay");
		internal int? _DBField_StatusUpdateDelay;
		[EPO.Framework.Objects.Field]
		public override int? StatusUpdateDelay {
			get { return _DBField_StatusUpdateDelay; }
			set {
				if (Equals(_DBField_StatusUpdateDelay, value))
					return;
				// HasStatusUpdateDelay is read before the write and compared after it. Its own
				// notification fires only when the assignment changes that flag's value, and
				// always after the StatusUpdateDelay notification.
				var oldHasStatusUpdateDelay = HasStatusUpdateDelay;
				_DBField_StatusUpdateDelay = value;
				SetDirty();
				NotifyPropertyChanged("StatusUpdateDelay");
				if (oldHasStatusUpdateDelay != HasStatusUpdateDelay)
					NotifyPropertyChanged("HasStatusUpdateDelay");
			}
		}


		// Implement IDBObject
		public override IDBColumnAccess GetColumnAccess(EPO.Database.Sql.Queries.Column c)
		{
			// Columns are tested in order against the static descriptors, and a new accessor is
			// created on every match. A column matching none of them yields null.
			if (_DBColumn_Id.Equals(c))
				return new ST_BackupVeeamNodes_FA_ST_BackupVeeamNodes_Id();

			if (_DBColumn_Caption.Equals(c))
				return new ST_BackupVeeamNodes_FA_ST_BackupVeeamNodes_Caption();

			if (_DBColumn_Device.Equals(c))
				return new ST_BackupVeeamNodes_FA_ST_BackupVeeamNodes_Device();

			if (_DBColumn_BackupServer.Equals(c))
				return new ST_BackupVeeamNodes_FA_ST_BackupVeeamNodes_BackupServer();

			if (_DBColumn_Job.Equals(c))
				return new ST_BackupVeeamNodes_FA_ST_BackupVeeamNodes_Job();

			if (_DBColumn_StatusUpdateDelay.Equals(c))
				return new ST_BackupVeeamNodes_FA_ST_BackupVeeamNodes_StatusUpdateDelay();

			return null;
		}
		public override bool UpdateAllForeignKeys(IDTracer idTracer)
		{
			// The base class resolves its keys first. Its result is kept, and only this object's
			// own Id can lower it to false.
			var ok = base.UpdateAllForeignKeys(idTracer);
			{
				int realId;
				var fakeId = this.Id;
				if (IDTracer.IsFakeId(fakeId))
				{
					// A known mapping is assigned through the property, so SetDirty and the Id
					// notification fire. An unknown one leaves the fake Id in place: for example,
					// base true plus an unmapped fake Id returns false.
					if (idTracer.IsRealIdKnown(fakeId, out realId))
						Id = realId;
					else
						ok = false;
				}
			}
			return ok;
		}
	}
	
	public class ST_BackupVeeamNodes_FA_ST_BackupVeeamNodes_Id : IDBColumnAccess
	{
		public virtual ExtendedColumn Column
		{
			get { return ST_BackupVeeamNodes._DBColumn_Id; }
		}
		public void FromReader(object target, IDataReader reader, int index)
		{
			var o = (ST_BackupVeeamNodes)target;
			// GetInt32 is called without an IsDBNull check. The result goes to the field, not the
			// property, so loading raises no dirty flag or notification.
			var value = reader.GetInt32(index);
			o._DBField_Id = value;
		}

		public object GetValue(object target)
		{
			var o = (ST_BackupVeeamNodes)target;
			return o.Id;
		}
		
		public void SetValue(object target, object value)
		{
			var o = (ST_BackupVeeamNodes)target;
			// The unboxing cast needs a boxed int. A null value throws NullReferenceException and
			// a boxed long throws InvalidCastException.
			o.Id = (int)value;
		}
	}
}
