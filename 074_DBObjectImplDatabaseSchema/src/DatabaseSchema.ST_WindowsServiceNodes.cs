/*
 * Maps rows of the ST_WindowsServiceNodes table onto a sealed entity with five persisted values,
 * using the same scheme as ST_WindowsPerfCNodes: internal backing fields, change-tracking setters,
 * static column metadata and one IDBColumnAccess class per column. GetColumnAccess picks the
 * accessor for a requested column. Accessors load rows straight into the fields without dirtying
 * the entity. UpdateAllForeignKeys replaces a provisional Id once the IDTracer knows the real one.
 */
using System;
using EPO.Database.Sql.Objects;
using System.Data;
using EPO.Framework.Objects;
using EPO.Database.Sql.Queries;
using DBObject.Impl_DatabaseSchema;

namespace DBObject.Impl_DatabaseSchema
{
	[Serializable]
	[ShortTypeName("DatabaseSchema.ST_WindowsServiceNodes")]
	public sealed class ST_WindowsServiceNodes : DatabaseSchema.ST_WindowsServiceNodes
	{
		/// <summary>
		/// Internal so the accessor classes can write them directly while loading rows.
		/// </summary>
		internal Int32 _DBField_Id;
		internal String _DBField_Caption;
		internal String _DBField_Device;
		internal String _DBField_Service;
		internal Nullable<Int32> _DBField_StatusUpdateDelay;

		[Field]
		public override Int32 Id
		{
			get
			{
				return _DBField_Id;
			}
			set
			{
				// Plain == suffices for the non-nullable Int32; an equal value returns before
				// SetDirty and the notice.
				if (_DBField_Id == value) return;
					
				_DBField_Id = value;
				SetDirty();	
				NotifyPropertyChanged("Id");
			}
		}
		
		[Field]
		public override String Caption
		{
			get
			{
				return _DBField_Caption;
			}
			set
			{
				if (Object.Equals(_DBField_Caption, value)) return;
					
				_DBField_Caption = value;
				SetDirty();	
				NotifyPropertyChanged("Caption");
			}
		}
		
		[Field]
		public override String Device
		{
			get
			{
				return _DBField_Device;
			}
			set
			{
				if (Object.Equals(_DBField_Device, value)) return;
					
				_DBField_Device = value;
				SetDirty();	
				NotifyPropertyChanged("Device");
			}
		}
		
		[Field]
		public override String Service
		{
			get
			{
				return _DBField_Service;
			}
			set
			{
				if (Object.Equals(_DBField_Service, value)) return;
					
				_DBField_Service = value;
				SetDirty();	
				NotifyPropertyChanged("Service");
			}
		}
		
		[Field]
		public override Nullable<Int32> StatusUpdateDelay
		{
			get
			{
				return _DBField_StatusUpdateDelay;
			}
			set
			{
				// The only property here with a derived flag. "HasStatusUpdateDelay" is raised
				// only when that flag reads differently after the store.
				if (Object.Equals(_DBField_StatusUpdateDelay, value)) return;
			
				bool had = HasStatusUpdateDelay;		
				_DBField_StatusUpdateDelay = value;
				SetDirty();	
				NotifyPropertyChanged("StatusUpdateDelay");
				if (had != HasStatusUpdateDelay)
					NotifyPropertyChanged("HasStatusUpdateDelay");
			}
		}
		
		/// <summary>
		/// Looked up once at type initialisation and shared by GetColumnAccess and the accessors'
		/// Column properties.
		/// </summary>
		internal static ExtendedColumn _DBColumn_Id = FindColumn("ST_WindowsServiceNodes", "Id");
		internal static ExtendedColumn _DBColumn_Caption = FindColumn("ST_WindowsServiceNodes", "Caption");
		internal static ExtendedColumn _DBColumn_Device = FindColumn("ST_WindowsServiceNodes", "Device");
		internal static ExtendedColumn _DBColumn_Service = FindColumn("ST_WindowsServiceNodes", "Service");
		internal static ExtendedColumn _DBColumn_StatusUpdateDelay = FindColumn("ST_WindowsServiceNodes", "StatusUpdateDelay");

		/// <summary>
		/// Checks the five columns in order and returns a new accessor per call, or null for any
		/// other column.
		/// </summary>
		public override IDBColumnAccess GetColumnAccess(Column c)
		{
			if (_DBColumn_Id.Equals(c))
				return new ST_WindowsServiceNodes_FA_ST_WindowsServiceNodes_Id();
			if (_DBColumn_Caption.Equals(c))
				return new ST_WindowsServiceNodes_FA_ST_WindowsServiceNodes_Caption();
			if (_DBColumn_Device.Equals(c))
				return new ST_WindowsServiceNodes_FA_ST_WindowsServiceNodes_Device();
			if (_DBColumn_Service.Equals(c))
				return new ST_WindowsServiceNodes_FA_ST_WindowsServiceNodes_Service();
			if (_DBColumn_StatusUpdateDelay.Equals(c))
				return new ST_WindowsServiceNodes_FA_ST_WindowsServiceNodes_StatusUpdateDelay();
			return null;
		}

		public override bool UpdateAllForeignKeys(EPO.Interfaces.Database.IDTracer idTracer)
		{
			// Keeps the base result; the Id step below can only turn ok false.
			bool ok = base.UpdateAllForeignKeys(idTracer);
			Int32 realId;

			{
				Int32 fakeOrRealId = Id;
				if (EPO.Interfaces.Database.IDTracer.IsFakeId(fakeOrRealId))
				{
					// A known real Id goes through the setter, so the entity is marked dirty. An
					// unknown one leaves the fake Id and reports false.
					if (idTracer.IsRealIdKnown(fakeOrRealId, out realId))
						Id = realId;
					else
						ok = false;
				}
			}

			return ok;
		}
		
	}
	
	public class ST_WindowsServiceNodes_FA_ST_WindowsServiceNodes_Id : IDBColumnAccess
	{
		public virtual ExtendedColumn Column
		{
			get { return ST_WindowsServiceNodes._DBColumn_Id; }
		}

		public void FromReader(Object target, IDataReader reader, Int32 index)
		{
			ST_WindowsServiceNodes t = (ST_WindowsServiceNodes)target;
			Int32 value = reader.GetInt32(index);
				// Bypasses the setter, so reading a row neither marks the entity dirty nor
				// notifies.
				t._DBField_Id = value;
		}

		public object GetValue(object target)
		{
			ST_WindowsServiceNodes t = (ST_WindowsServiceNodes)target;
			return t.Id;
		}

		public void SetValue(object target, object value)
		{
			ST_WindowsServiceNodes t = (ST_WindowsServiceNodes)target;
			// Goes through the setter, so an actual change is tracked. A null value throws on the
			// unbox.
			t.Id = (Int32)value;
		}
	}
	
	public class ST_WindowsServiceNodes_FA_ST_WindowsServiceNodes_Caption : IDBColumnAccess
	{
		public virtual ExtendedColumn Column
		{
			get { return ST_WindowsServiceNodes._DBColumn_Caption; }
		}

		public void FromReader(Object target, IDataReader reader, Int32 index)
		{
			ST_WindowsServiceNodes t = (ST_WindowsServiceNodes)target;
			// Read with GetString and no IsDBNull check, unlike the nullable StatusUpdateDelay
			// column.
			String value = reader.GetString(index);
				t._DBField_Caption = value;
		}

		public object GetValue(object target)
		{
			ST_WindowsServiceNodes t = (ST_WindowsServiceNodes)target;
			return t.Caption;
		}

		public void SetValue(object target, object value)
		{
			ST_WindowsServiceNodes t = (ST_WindowsServiceNodes)target;
			t.Caption = (String)value;
		}
	}
	
	public class ST_WindowsServiceNodes_FA_ST_WindowsServiceNodes_Device : IDBColumnAccess
	{
		public virtual ExtendedColumn Column
		{
			get { return ST_WindowsServiceNodes._DBColumn_Device; }
		}

		public void FromReader(Object target, IDataReader reader, Int32 index)
		{
			ST_WindowsServiceNodes t = (ST_WindowsServiceNodes)target;
			String value = reader.GetString(index);
				t._DBField_Device = value;
		}

		public object GetValue(object target)
		{
			ST_WindowsServiceNodes t = (ST_WindowsServiceNodes)target;
			return t.Device;
		}

		public void SetValue(object target, object value)
		{
			ST_WindowsServiceNodes t = (ST_WindowsServiceNodes)target;
			t.Device = (String)value;
		}
	}
	
}
