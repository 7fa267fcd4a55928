/*
 * Maps rows of ST_CommonEventServiceNodes onto a sealed subclass of the schema type, holding Id,
 * Caption, Device, DataKey and a nullable StatusUpdateDelay in backing fields. The property
 * setters ignore equal values; otherwise they mark the object dirty and raise a change
 * notification. StatusUpdateDelay also reports changes to the base HasStatusUpdateDelay flag.
 * GetColumnAccess matches a schema column against descriptors resolved once per type and returns
 * one of five accessor classes. Those accessors load fields straight from an IDataReader,
 * bypassing dirty tracking, or read and write through the properties. UpdateAllForeignKeys
 * replaces a fake Id with the real one an IDTracer knows about.
 */
using System;
using EPO.Database.Sql.Queries;
using EPO.Database.Sql.Objects;
using EPO.Interfaces.Database;
using System.Data;
using System.Text;

using DatabaseSchema;

namespace DBObject.Impl_DatabaseSchema
{
	// @Implementation
	[System.Serializable]
	[EPO.Framework.Objects.ShortTypeName("DatabaseSchema.ST_CommonEventServiceNodes")]
	public sealed class ST_CommonEventServiceNodes : DatabaseSchema.ST_CommonEventServiceNodes
	{
		/// <summary>
		/// Raw column values. The accessors' FromReader methods write them directly during a load;
		/// otherwise they change through the property setters.
		/// </summary>
		internal int _DBField_Id;
		internal string _DBField_Caption;
		internal string _DBField_Device;
		internal string _DBField_DataKey;
		/// <summary>
		/// Starts as null, so a new object has no delay until a load or a setter supplies one.
		/// </summary>
		internal int? _DBField_StatusUpdateDelay = null;

		[EPO.Framework.Objects.Field]
		public override int Id
		{
			get
			{
				return _DBField_Id;
			}
			set
			{
				if (_DBField_Id == value)
					return;

				_DBField_Id = value;
				this.SetDirty();
				this.NotifyPropertyChanged("Id");
			}
		}

		[EPO.Framework.Objects.Field]
		public override string Caption
		{
			get
			{
				return _DBField_Caption;
			}
			set
			{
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
		public override string DataKey
		{
			get
			{
				return _DBField_DataKey;
			}
			set
			{
				if (object.Equals(_DBField_DataKey, value))
					return;

				_DBField_DataKey = value;
				this.SetDirty();
				this.NotifyPropertyChanged("DataKey");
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
				// A nullable int boxes either to null or to its int, so object.Equals treats null
				// over null and 15 over 15 alike as no change.
				if (object.Equals(_DBField_StatusUpdateDelay, value))
					return;

				// The base flag is sampled before the assignment; comparing it with its value
				// afterwards shows whether this change flipped it.
				bool bPreviousHasValue = base.HasStatusUpdateDelay;

				_DBField_StatusUpdateDelay = value;
				this.SetDirty();
				this.NotifyPropertyChanged("StatusUpdateDelay");

				// A change that leaves the flag as it was raises only the StatusUpdateDelay
				// notification. One that flips it raises a second notification for
				// HasStatusUpdateDelay.
				if (bPreviousHasValue == base.HasStatusUpdateDelay)
					return;

				this.NotifyPropertyChanged("HasStatusUpdateDelay");
			}
		}

		/// <summary>
		/// Each Equals test compares against a static descriptor. Every call creates a new
		/// accessor, and a column outside these five returns null.
		/// </summary>
		public override IDBColumnAccess GetColumnAccess(Column c)
		{
			if (_DBColumn_Id.Equals(c))
				return new ST_CommonEventServiceNodes_FA_ST_CommonEventServiceNodes_Id();

			if (_DBColumn_Caption.Equals(c))
				return new ST_CommonEventServiceNodes_FA_ST_CommonEventServiceNodes_Caption();

			if (_DBColumn_Device.Equals(c))
				return new ST_CommonEventServiceNodes_FA_ST_CommonEventServiceNodes_Device();

			if (_DBColumn_DataKey.Equals(c))
				return new ST_CommonEventServiceNodes_FA_ST_CommonEventServiceNodes_DataKey();

			if (_DBColumn_StatusUpdateDelay.Equals(c))
				return new ST_CommonEventServiceNodes_FA_ST_CommonEventServiceNodes_StatusUpdateDelay();

			return null;
		}

		/// <summary>
		/// Runs the base update first and keeps its result, then resolves this row's own Id. The
		/// return is true only if the base call succeeded and no fake Id is left unresolved.
		/// </summary>
		public override bool UpdateAllForeignKeys(IDTracer idTracer)
		{
			bool bRet = base.UpdateAllForeignKeys(idTracer);

			// Read only after IsRealIdKnown has filled it, so this default of 0 is never written
			// to Id.
			int nRealId = default(int);
			
			int Id_ = Id;
			// An Id that IDTracer does not report as fake is left alone, and the base result is
			// returned unchanged.
			if (IDTracer.IsFakeId(Id_))
			{
				if (idTracer.IsRealIdKnown(Id_, out nRealId))
				{
					// Assigning through the property marks the object dirty and notifies
					// listeners, for example when a fake Id is replaced by a real Id of 42.
					Id = nRealId;
				}
				else
				{
					// An unresolved fake Id forces false even when the base call returned true,
					// and Id keeps its fake value.
					bRet = false;
				}
			}

			return bRet;
		}

	    /// <summary>
	    /// Resolved once during type initialisation by table and column name. The accessor classes
	    /// below return these same instances from their Column property.
	    /// </summary>
	    internal static ExtendedColumn _DBColumn_Id = DBObject<DatabaseSchema.ST_CommonEventServiceNodes>.FindColumn("ST_CommonEventServiceNodes", "Id");
		internal static ExtendedColumn _DBColumn_Caption = DBObject<DatabaseSchema.ST_CommonEventServiceNodes>.FindColumn("ST_CommonEventServiceNodes", "Caption");
		internal static ExtendedColumn _DBColumn_Device = DBObject<DatabaseSchema.ST_CommonEventServiceNodes>.FindColumn("ST_CommonEventServiceNodes", "Device");
		internal static ExtendedColumn _DBColumn_DataKey = DBObject<DatabaseSchema.ST_CommonEventServiceNodes>.FindColumn("ST_CommonEventServiceNodes", "DataKey");
		internal static ExtendedColumn _DBColumn_StatusUpdateDelay = DBObject<DatabaseSchema.ST_CommonEventServiceNodes>.FindColumn("ST_CommonEventServiceNodes", "StatusUpdateDelay");

	}

	// @Implementation
	public class ST_CommonEventServiceNodes_FA_ST_CommonEventServiceNodes_Id : IDBColumnAccess
	{
		public virtual ExtendedColumn Column
		{
			get
			{
				return ST_CommonEventServiceNodes._DBColumn_Id;
			}
		}

		public void FromReader(object target, IDataReader reader, int index)
		{
			var tgt = (ST_CommonEventServiceNodes)target;

			int nv = reader.GetInt32(index);
				// A direct field write, so a loaded row skips SetDirty and the Id notification.
				tgt._DBField_Id = nv;
		}

		public object GetValue(object target)
		{
			var tgt = (ST_CommonEventServiceNodes)target;
			return tgt.Id;
				}

		public void SetValue(object target, object value)
		{
			var tgt = (ST_CommonEventServiceNodes)target;
			// Unboxing fails for null or for any boxed type other than int.
			tgt.Id = (int)value;
			}
	}

	// @Implementation
	public class ST_CommonEventServiceNodes_FA_ST_CommonEventServiceNodes_Caption : IDBColumnAccess
	{
		public virtual ExtendedColumn Column
		{
			get
			{
				return ST_CommonEventServiceNodes._DBColumn_Caption;
			}
		}

		public void FromReader(object target, IDataReader reader, int index)
		{
			var tgt = (ST_CommonEventServiceNodes)target;

			// Unlike the StatusUpdateDelay accessor, this read has no IsDBNull check before it, so
			// Caption is read as a non-null string.
			string nv = reader.GetString(index);
				tgt._DBField_Caption = nv;
		}

		public object GetValue(object target)
		{
			var tgt = (ST_CommonEventServiceNodes)target;
			return tgt.Caption;
				}

		public void SetValue(object target, object value)
		{
			var tgt = (ST_CommonEventServiceNodes)target;
			tgt.Caption = (string)value;
			}
	}

	// @Implementation
	public class ST_CommonEventServiceNodes_FA_ST_CommonEventServiceNodes_Device : IDBColumnAccess
	{
		public virtual ExtendedColumn Column
		{
			get
			{
				return ST_CommonEventServiceNodes._DBColumn_Device;
			}
		}

		public void FromReader(object target, IDataReader reader, int index)
		{
			var tgt = (ST_CommonEventServiceNodes)target;

			string nv = reader.GetString(index);
				tgt._DBField_Device = nv;
		}

		public object GetValue(object target)
		{
			var tgt = (ST_CommonEventServiceNodes)target;
			return tgt.Device;
				}

		public void SetValue(object target, object value)
		{
			var tgt = (ST_CommonEventServiceNodes)target;
			tgt.Device = (string)value;
			}
	}

	// @Implementation
	public class ST_CommonEventServiceNodes_FA_ST_CommonEventServiceNodes_DataKey : IDBColumnAccess
	{
		public virtual ExtendedColumn Column
		{
			get
			{
				return ST_CommonEventServiceNodes._DBColumn_DataKey;
			}
		}

		public void FromReader(object target, IDataReader reader, int index)
		{
			var tgt = (ST_CommonEventServiceNodes)target;

			string nv = reader.GetString(index);
				tgt._DBField_DataKey = nv;
		}

		public object GetValue(object target)
		{
			var tgt = (ST_CommonEventServiceNodes)target;
			return tgt.DataKey;
				}

		public void SetValue(object target, object value)
		{
			var tgt = (ST_CommonEventServiceNodes)target;
			tgt.DataKey = (string)value;
			}
	}

	// @Implementation
	public class ST_CommonEventServiceNodes_FA_ST_CommonEventServiceNodes_StatusUpdateDelay : IDBColumnAccess
	{
		public virtual ExtendedColumn Column
		{
			get
			{
				return ST_CommonEventServiceNodes._DBColumn_StatusUpdateDelay;
			}
		}

		public void FromReader(object target, IDataReader reader, int index)
		{
			var tgt = (ST_CommonEventServiceNodes)target;

			int? nv;
					// GetInt32 cannot produce null, so IsDBNull is checked first; a database NULL
					// then becomes a null int? instead of 0.
					nv = reader.IsDBNull(index) ? default(int?) : reader.GetInt32(index);
				tgt._DBField_StatusUpdateDelay = nv;
		}

		public object GetValue(object target)
		{
			var tgt = (ST_CommonEventServiceNodes)target;
					// Returns a boxed int such as 30 when a delay is set, and a plain null
					// otherwise, matching what SetValue accepts.
					return tgt.StatusUpdateDelay.HasValue ? (object)(tgt.StatusUpdateDelay.Value) : null;
				}

		public void SetValue(object target, object value)
		{
			var tgt = (ST_CommonEventServiceNodes)target;
					// A null value clears the delay. Anything else is unboxed to int?, which
					// accepts a boxed int and throws for other types.
					tgt.StatusUpdateDelay = (value != null) ? (int?)value : default(int?);
			}
	}

}
