using System;
using EPO.Database.Sql.Queries;
using EPO.Database.Sql.Objects;
using EPO.Interfaces.Database;
using System.Data;
using System.Text;

using DatabaseSchema;

namespace DBObject.Impl_DatabaseSchema
{
// Left out of the build: a repeat of the ST_BackupVeeamNodes class of ST_BackupVeeamNodes.cs, which is built (it also maps Id); the accessors below are built.
#if LEFT_OUT
	// @Implementation
	[System.Serializable]
	[EPO.Framework.Objects.ShortTypeName("DatabaseSchema.ST_BackupVeeamNodes")]
	public sealed class ST_BackupVeeamNodes : DatabaseSchema.ST_BackupVeeamNodes
	{
		/// <summary>
		/// Each _DBField_ member holds the raw column value; column accessors write these directly
		/// when loading, so a load never marks the object dirty or raises change notifications.
		/// </summary>
		internal string _DBField_Caption;
		internal string _DBField_Device;
		internal string _DBField_BackupServer;
		internal string _DBField_Job;
		internal int? _DBField_StatusUpdateDelay = null;

		[EPO.Framework.Objects.Field]
		public override string Caption
		{
			get
			{
				return _DBField_Caption;
			}
			set
			{
				// Assigning an equal value returns early, so the object is not marked dirty and no
				// notification fires.
				if (object.Equals(_DBField_Caption, value))
					return;

				_DBField_Caption = value;
				this.SetDirty();
				this.NotifyPropertyChanged("Caption");
			}
		}

		[EPO.Framework.Objects.Field]
		public override string Device
		{
			get
			{
				return _DBField_Device;
			}
			set
			{
				if (object.Equals(_DBField_Device, value))
					return;

				_DBField_Device = value;
				this.SetDirty();
				this.NotifyPropertyChanged("Device");
			}
		}

		[EPO.Framework.Objects.Field]
		public override string BackupServer
		{
			get
			{
				return _DBField_BackupServer;
			}
			set
			{
				if (object.Equals(_DBField_BackupServer, value))
					return;

				_DBField_BackupServer = value;
				this.SetDirty();
				this.NotifyPropertyChanged("BackupServer");
			}
		}

		[EPO.Framework.Objects.Field]
		public override string Job
		{
			get
			{
				return _DBField_Job;
			}
			set
			{
				if (object.Equals(_DBField_Job, value))
					return;

				_DBField_Job = value;
				this.SetDirty();
				this.NotifyPropertyChanged("Job");
			}
		}

		[EPO.Framework.Objects.Field]
		public override int? StatusUpdateDelay
		{
			get
			{
				return _DBField_StatusUpdateDelay;
			}
			set
			{
				// object.Equals on two nullable ints compares by value, and two nulls count as
				// equal, so setting null over null is a no-op.
				if (object.Equals(_DBField_StatusUpdateDelay, value))
					return;

				// HasStatusUpdateDelay is read before the field changes so that a flip between
				// null and non-null can be detected afterwards.
				bool bPreviousHasValue = base.HasStatusUpdateDelay;

				_DBField_StatusUpdateDelay = value;
				this.SetDirty();
				this.NotifyPropertyChanged("StatusUpdateDelay");

				// HasStatusUpdateDelay is only announced when it actually changes, for example
				// going from null to 30, and not when going from 30 to 45.
				if (bPreviousHasValue == base.HasStatusUpdateDelay)
					return;

				this.NotifyPropertyChanged("HasStatusUpdateDelay");
			}
		}

		/// <summary>
		/// Maps a schema column to a new accessor instance, and returns null for a column this
		/// table does not have.
		/// </summary>
		public override IDBColumnAccess GetColumnAccess(Column c)
		{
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

	    /// <summary>
	    /// These are resolved once when the type initialises, so the table and column names must
	    /// match the schema exactly.
	    /// </summary>
	    internal static ExtendedColumn _DBColumn_Caption = DBObject<DatabaseSchema.ST_BackupVeeamNodes>.FindColumn("ST_BackupVeeamNodes", "Caption");
		internal static ExtendedColumn _DBColumn_Device = DBObject<DatabaseSchema.ST_BackupVeeamNodes>.FindColumn("ST_BackupVeeamNodes", "Device");
		internal static ExtendedColumn _DBColumn_BackupServer = DBObject<DatabaseSchema.ST_BackupVeeamNodes>.FindColumn("ST_BackupVeeamNodes", "BackupServer");
		internal static ExtendedColumn _DBColumn_Job = DBObject<DatabaseSchema.ST_BackupVeeamNodes>.FindColumn("ST_BackupVeeamNodes", "Job");
		internal static ExtendedColumn _DBColumn_StatusUpdateDelay = DBObject<DatabaseSchema.ST_BackupVeeamNodes>.FindColumn("ST_BackupVeeamNodes", "StatusUpdateDelay");

	}
#endif

	// @Implementation
	public class ST_BackupVeeamNodes_FA_ST_BackupVeeamNodes_Caption : IDBColumnAccess
	{
		public virtual ExtendedColumn Column
		{
			get
			{
				return ST_BackupVeeamNodes._DBColumn_Caption;
			}
		}

		public void FromReader(object target, IDataReader reader, int index)
		{
			var tgt = (ST_BackupVeeamNodes)target;

			// GetString throws on a database NULL, so this column is expected to be non-null.
			string nv = reader.GetString(index);
				// Writing the field directly rather than through the property keeps a freshly
				// loaded row clean.
				tgt._DBField_Caption = nv;
		}

		public object GetValue(object target)
		{
			var tgt = (ST_BackupVeeamNodes)target;
			return tgt.Caption;
				}

		public void SetValue(object target, object value)
		{
			var tgt = (ST_BackupVeeamNodes)target;
			tgt.Caption = (string)value;
			}
	}

	// @Implementation
	public class ST_BackupVeeamNodes_FA_ST_BackupVeeamNodes_Device : IDBColumnAccess
	{
		public virtual ExtendedColumn Column
		{
			get
			{
				return ST_BackupVeeamNodes._DBColumn_Device;
			}
		}

		public void FromReader(object target, IDataReader reader, int index)
		{
			var tgt = (ST_BackupVeeamNodes)target;

			string nv = reader.GetString(index);
				tgt._DBField_Device = nv;
		}

		public object GetValue(object target)
		{
			var tgt = (ST_BackupVeeamNodes)target;
			return tgt.Device;
				}

		public void SetValue(object target, object value)
		{
			var tgt = (ST_BackupVeeamNodes)target;
			tgt.Device = (string)value;
			}
	}

	// @Implementation
	public class ST_BackupVeeamNodes_FA_ST_BackupVeeamNodes_BackupServer : IDBColumnAccess
	{
		public virtual ExtendedColumn Column
		{
			get
			{
				return ST_BackupVeeamNodes._DBColumn_BackupServer;
			}
		}

		public void FromReader(object target, IDataReader reader, int index)
		{
			var tgt = (ST_BackupVeeamNodes)target;

			string nv = reader.GetString(index);
				tgt._DBField_BackupServer = nv;
		}

		public object GetValue(object target)
		{
			var tgt = (ST_BackupVeeamNodes)target;
			return tgt.BackupServer;
				}

		public void SetValue(object target, object value)
		{
			var tgt = (ST_BackupVeeamNodes)target;
			tgt.BackupServer = (string)value;
			}
	}

	// @Implementation
	public class ST_BackupVeeamNodes_FA_ST_BackupVeeamNodes_Job : IDBColumnAccess
	{
		public virtual ExtendedColumn Column
		{
			get
			{
				return ST_BackupVeeamNodes._DBColumn_Job;
			}
		}

		public void FromReader(object target, IDataReader reader, int index)
		{
			var tgt = (ST_BackupVeeamNodes)target;

			string nv = reader.GetString(index);
				tgt._DBField_Job = nv;
		}

		public object GetValue(object target)
		{
			var tgt = (ST_BackupVeeamNodes)target;
			return tgt.Job;
				}

		public void SetValue(object target, object value)
		{
			var tgt = (ST_BackupVeeamNodes)target;
			tgt.Job = (string)value;
			}
	}

	// @Implementation
	public class ST_BackupVeeamNodes_FA_ST_BackupVeeamNodes_StatusUpdateDelay : IDBColumnAccess
	{
		public virtual ExtendedColumn Column
		{
			get
			{
				return ST_BackupVeeamNodes._DBColumn_StatusUpdateDelay;
			}
		}

		public void FromReader(object target, IDataReader reader, int index)
		{
			var tgt = (ST_BackupVeeamNodes)target;

			int? nv;
					// A database NULL becomes a null int?, so a missing delay stays
					// distinguishable from zero.
					nv = reader.IsDBNull(index) ? default(int?) : reader.GetInt32(index);
				tgt._DBField_StatusUpdateDelay = nv;
		}

		public object GetValue(object target)
		{
			var tgt = (ST_BackupVeeamNodes)target;
					// A null delay comes back as a null object rather than a boxed empty nullable,
					// so callers can test it with a plain null check.
					return tgt.StatusUpdateDelay.HasValue ? (object)(tgt.StatusUpdateDelay.Value) : null;
				}

		public void SetValue(object target, object value)
		{
			var tgt = (ST_BackupVeeamNodes)target;
					// A null value clears the delay; any non-null value must be a boxed int, or
					// the cast throws.
					tgt.StatusUpdateDelay = (value != null) ? (int?)value : default(int?);
			}
	}
}
