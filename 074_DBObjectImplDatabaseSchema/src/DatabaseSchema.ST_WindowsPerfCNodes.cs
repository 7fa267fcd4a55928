/*
 * Maps rows of the ST_WindowsPerfCNodes table onto a sealed entity whose ten persisted values live
 * in internal _DBField_ fields, and pairs each column with a small IDBColumnAccess class. Column
 * metadata is resolved once into static ExtendedColumn fields, and GetColumnAccess matches a
 * requested Column against them to hand back a fresh accessor. FromReader writes the backing field
 * directly, so loading a row raises no change events. GetValue and SetValue go through the public
 * properties, so SetValue marks the entity dirty and notifies listeners. After a save,
 * UpdateAllForeignKeys swaps a provisional Id for the real one known to the IDTracer.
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
	[ShortTypeName("DatabaseSchema.ST_WindowsPerfCNodes")]
	public sealed class ST_WindowsPerfCNodes : DatabaseSchema.ST_WindowsPerfCNodes
	{
		/// <summary>
		/// Internal rather than private so the accessor classes below can fill them from a reader
		/// without going through the setters.
		/// </summary>
		internal Int32 _DBField_Id;
		internal String _DBField_Caption;
		internal String _DBField_Device;
		internal String _DBField_Counter;
		internal String _DBField_Units;
		internal Nullable<Single> _DBField_Warning;
		internal Nullable<Single> _DBField_Critical;
		internal Nullable<Single> _DBField_LowerWarning;
		internal Nullable<Single> _DBField_LowerCritical;
		internal Nullable<Int32> _DBField_StatusUpdateDelay;

		[Field]
		public override Int32 Id
		{
			get
			{
				return _DBField_Id;
			}
			// An equal value returns at once, so reassigning the same Id neither calls SetDirty
			// nor raises PropertyChanged. Otherwise the order is store, SetDirty, then notify, so
			// listeners already read the new value.
			set
			{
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
				// Object.Equals treats two nulls as equal and compares strings by content, so
				// assigning an equal but separate string instance does nothing.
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
		public override String Counter
		{
			get
			{
				return _DBField_Counter;
			}
			set
			{
				if (Object.Equals(_DBField_Counter, value)) return;
					
				_DBField_Counter = value;
				SetDirty();	
				NotifyPropertyChanged("Counter");
			}
		}
		
		[Field]
		public override String Units
		{
			get
			{
				return _DBField_Units;
			}
			set
			{
				if (Object.Equals(_DBField_Units, value)) return;
			
				// HasUnits is read before and after the store, and the extra "HasUnits" notice
				// fires only when the two readings differ. An edit that leaves it unchanged raises
				// just "Units".
				bool had = HasUnits;		
				_DBField_Units = value;
				SetDirty();	
				NotifyPropertyChanged("Units");
				if (had != HasUnits)
					NotifyPropertyChanged("HasUnits");
			}
		}
		
		[Field]
		public override Nullable<Single> Warning
		{
			get
			{
				return _DBField_Warning;
			}
			set
			{
				// Object.Equals boxes both nullables. Null against null returns early, and a boxed
				// NaN equals another boxed NaN, so storing NaN twice is also a no-op.
				if (Object.Equals(_DBField_Warning, value)) return;
			
				// Same before/after rule as Units, with HasWarning as the flag; Critical,
				// LowerWarning and LowerCritical repeat it with their own flags.
				bool had = HasWarning;		
				_DBField_Warning = value;
				SetDirty();	
				NotifyPropertyChanged("Warning");
				if (had != HasWarning)
					NotifyPropertyChanged("HasWarning");
			}
		}
		
		[Field]
		public override Nullable<Single> Critical
		{
			get
			{
				return _DBField_Critical;
			}
			set
			{
				if (Object.Equals(_DBField_Critical, value)) return;
			
				bool had = HasCritical;		
				_DBField_Critical = value;
				SetDirty();	
				NotifyPropertyChanged("Critical");
				if (had != HasCritical)
					NotifyPropertyChanged("HasCritical");
			}
		}
		
		[Field]
		public override Nullable<Single> LowerWarning
		{
			get
			{
				return _DBField_LowerWarning;
			}
			set
			{
				if (Object.Equals(_DBField_LowerWarning, value)) return;
			
				bool had = HasLowerWarning;		
				_DBField_LowerWarning = value;
				SetDirty();	
				NotifyPropertyChanged("LowerWarning");
				if (had != HasLowerWarning)
					NotifyPropertyChanged("HasLowerWarning");
			}
		}
		
		[Field]
		public override Nullable<Single> LowerCritical
		{
			get
			{
				return _DBField_LowerCritical;
			}
			set
			{
				if (Object.Equals(_DBField_LowerCritical, value)) return;
			
				bool had = HasLowerCritical;		
				_DBField_LowerCritical = value;
				SetDirty();	
				NotifyPropertyChanged("LowerCritical");
				if (had != HasLowerCritical)
					NotifyPropertyChanged("HasLowerCritical");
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
				// Compares Int32? by value, so 30 replacing 30 returns early; HasStatusUpdateDelay
				// follows the same before/after rule.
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
		/// Resolved once during type initialisation from table and column name. GetColumnAccess and
		/// every accessor's Column property share these instances.
		/// </summary>
		internal static ExtendedColumn _DBColumn_Id = FindColumn("ST_WindowsPerfCNodes", "Id");
		internal static ExtendedColumn _DBColumn_Caption = FindColumn("ST_WindowsPerfCNodes", "Caption");
		internal static ExtendedColumn _DBColumn_Device = FindColumn("ST_WindowsPerfCNodes", "Device");
		internal static ExtendedColumn _DBColumn_Counter = FindColumn("ST_WindowsPerfCNodes", "Counter");
		internal static ExtendedColumn _DBColumn_Units = FindColumn("ST_WindowsPerfCNodes", "Units");
		internal static ExtendedColumn _DBColumn_Warning = FindColumn("ST_WindowsPerfCNodes", "Warning");
		internal static ExtendedColumn _DBColumn_Critical = FindColumn("ST_WindowsPerfCNodes", "Critical");
		internal static ExtendedColumn _DBColumn_LowerWarning = FindColumn("ST_WindowsPerfCNodes", "LowerWarning");
		internal static ExtendedColumn _DBColumn_LowerCritical = FindColumn("ST_WindowsPerfCNodes", "LowerCritical");
		internal static ExtendedColumn _DBColumn_StatusUpdateDelay = FindColumn("ST_WindowsPerfCNodes", "StatusUpdateDelay");

		/// <summary>
		/// Tests the ten columns in declaration order and builds a new accessor on each call. A
		/// Column matching none of them yields null, which callers must handle.
		/// </summary>
		public override IDBColumnAccess GetColumnAccess(Column c)
		{
			if (_DBColumn_Id.Equals(c))
				return new ST_WindowsPerfCNodes_FA_ST_WindowsPerfCNodes_Id();
			if (_DBColumn_Caption.Equals(c))
				return new ST_WindowsPerfCNodes_FA_ST_WindowsPerfCNodes_Caption();
			if (_DBColumn_Device.Equals(c))
				return new ST_WindowsPerfCNodes_FA_ST_WindowsPerfCNodes_Device();
			if (_DBColumn_Counter.Equals(c))
				return new ST_WindowsPerfCNodes_FA_ST_WindowsPerfCNodes_Counter();
			if (_DBColumn_Units.Equals(c))
				return new ST_WindowsPerfCNodes_FA_ST_WindowsPerfCNodes_Units();
			if (_DBColumn_Warning.Equals(c))
				return new ST_WindowsPerfCNodes_FA_ST_WindowsPerfCNodes_Warning();
			if (_DBColumn_Critical.Equals(c))
				return new ST_WindowsPerfCNodes_FA_ST_WindowsPerfCNodes_Critical();
			if (_DBColumn_LowerWarning.Equals(c))
				return new ST_WindowsPerfCNodes_FA_ST_WindowsPerfCNodes_LowerWarning();
			if (_DBColumn_LowerCritical.Equals(c))
				return new ST_WindowsPerfCNodes_FA_ST_WindowsPerfCNodes_LowerCritical();
			if (_DBColumn_StatusUpdateDelay.Equals(c))
				return new ST_WindowsPerfCNodes_FA_ST_WindowsPerfCNodes_StatusUpdateDelay();
			return null;
		}

		public override bool UpdateAllForeignKeys(EPO.Interfaces.Database.IDTracer idTracer)
		{
			// ok starts from the base result and can only be cleared below, never set back to
			// true.
			bool ok = base.UpdateAllForeignKeys(idTracer);
			Int32 realId;

			{
				Int32 fakeOrRealId = Id;
				// Only provisional ids are touched; a real Id passes through unchanged.
				if (EPO.Interfaces.Database.IDTracer.IsFakeId(fakeOrRealId))
				{
					// If the tracer resolves a fake Id to 42, Id becomes 42 through the setter, so
					// the entity turns dirty and raises "Id". An unknown mapping leaves the fake
					// Id in place and reports false.
					if (idTracer.IsRealIdKnown(fakeOrRealId, out realId))
						Id = realId;
					else
						ok = false;
				}
			}

			return ok;
		}
		
	}
	
	/// <summary>
	/// Accessor for the non-nullable Id column. SetValue unboxes with (Int32), so a null value
	/// throws NullReferenceException and a boxed value of another type throws InvalidCastException.
	/// </summary>
	public class ST_WindowsPerfCNodes_FA_ST_WindowsPerfCNodes_Id : IDBColumnAccess
	{
		public virtual ExtendedColumn Column
		{
			get { return ST_WindowsPerfCNodes._DBColumn_Id; }
		}

		public void FromReader(Object target, IDataReader reader, Int32 index)
		{
			ST_WindowsPerfCNodes t = (ST_WindowsPerfCNodes)target;
			Int32 value = reader.GetInt32(index);
				// Stored straight into the field, bypassing the setter, so a freshly loaded entity
				// stays clean and raises nothing.
				t._DBField_Id = value;
		}

		public object GetValue(object target)
		{
			ST_WindowsPerfCNodes t = (ST_WindowsPerfCNodes)target;
			return t.Id;
		}

		public void SetValue(object target, object value)
		{
			ST_WindowsPerfCNodes t = (ST_WindowsPerfCNodes)target;
			t.Id = (Int32)value;
		}
	}
	
	/// <summary>
	/// The Caption, Device and Counter accessors call GetString directly. Units and the nullable
	/// columns check IsDBNull first.
	/// </summary>
	public class ST_WindowsPerfCNodes_FA_ST_WindowsPerfCNodes_Caption : IDBColumnAccess
	{
		public virtual ExtendedColumn Column
		{
			get { return ST_WindowsPerfCNodes._DBColumn_Caption; }
		}

		public void FromReader(Object target, IDataReader reader, Int32 index)
		{
			ST_WindowsPerfCNodes t = (ST_WindowsPerfCNodes)target;
			String value = reader.GetString(index);
				t._DBField_Caption = value;
		}

		public object GetValue(object target)
		{
			ST_WindowsPerfCNodes t = (ST_WindowsPerfCNodes)target;
			return t.Caption;
		}

		public void SetValue(object target, object value)
		{
			ST_WindowsPerfCNodes t = (ST_WindowsPerfCNodes)target;
			t.Caption = (String)value;
		}
	}
	
	public class ST_WindowsPerfCNodes_FA_ST_WindowsPerfCNodes_Device : IDBColumnAccess
	{
		public virtual ExtendedColumn Column
		{
			get { return ST_WindowsPerfCNodes._DBColumn_Device; }
		}

		public void FromReader(Object target, IDataReader reader, Int32 index)
		{
			ST_WindowsPerfCNodes t = (ST_WindowsPerfCNodes)target;
			String value = reader.GetString(index);
				t._DBField_Device = value;
		}

		public object GetValue(object target)
		{
			ST_WindowsPerfCNodes t = (ST_WindowsPerfCNodes)target;
			return t.Device;
		}

		public void SetValue(object target, object value)
		{
			ST_WindowsPerfCNodes t = (ST_WindowsPerfCNodes)target;
			t.Device = (String)value;
		}
	}
	
	public class ST_WindowsPerfCNodes_FA_ST_WindowsPerfCNodes_Counter : IDBColumnAccess
	{
		public virtual ExtendedColumn Column
		{
			get { return ST_WindowsPerfCNodes._DBColumn_Counter; }
		}

		public void FromReader(Object target, IDataReader reader, Int32 index)
		{
			ST_WindowsPerfCNodes t = (ST_WindowsPerfCNodes)target;
			String value = reader.GetString(index);
				t._DBField_Counter = value;
		}

		public object GetValue(object target)
		{
			ST_WindowsPerfCNodes t = (ST_WindowsPerfCNodes)target;
			return t.Counter;
		}

		public void SetValue(object target, object value)
		{
			ST_WindowsPerfCNodes t = (ST_WindowsPerfCNodes)target;
			t.Counter = (String)value;
		}
	}
	
	public class ST_WindowsPerfCNodes_FA_ST_WindowsPerfCNodes_Units : IDBColumnAccess
	{
		public virtual ExtendedColumn Column
		{
			get { return ST_WindowsPerfCNodes._DBColumn_Units; }
		}

		public void FromReader(Object target, IDataReader reader, Int32 index)
		{
			ST_WindowsPerfCNodes t = (ST_WindowsPerfCNodes)target;
			String value;
			// DBNull becomes a null reference, so a row without Units loads as null instead of
			// reaching GetString.
			if (reader.IsDBNull(index))
				value = null;
			else
				value = reader.GetString(index);
				t._DBField_Units = value;
		}

		public object GetValue(object target)
		{
			ST_WindowsPerfCNodes t = (ST_WindowsPerfCNodes)target;
			return t.Units;
		}

		public void SetValue(object target, object value)
		{
			ST_WindowsPerfCNodes t = (ST_WindowsPerfCNodes)target;
			t.Units = (String)value;
		}
	}
	
	/// <summary>
	/// Accessor for the nullable Warning column. The Critical, LowerWarning, LowerCritical and
	/// StatusUpdateDelay accessors have the same shape over their own field.
	/// </summary>
	public class ST_WindowsPerfCNodes_FA_ST_WindowsPerfCNodes_Warning : IDBColumnAccess
	{
		public virtual ExtendedColumn Column
		{
			get { return ST_WindowsPerfCNodes._DBColumn_Warning; }
		}

		public void FromReader(Object target, IDataReader reader, Int32 index)
		{
			ST_WindowsPerfCNodes t = (ST_WindowsPerfCNodes)target;
			Nullable<Single> value;
			if (reader.IsDBNull(index))
				value = null;
			else
				value = reader.GetFloat(index);
				t._DBField_Warning = value;
		}

		public object GetValue(object target)
		{
			ST_WindowsPerfCNodes t = (ST_WindowsPerfCNodes)target;
			// Returns a boxed Single or null, matching what boxing the Single? itself would give.
			if (t.Warning.HasValue) return t.Warning.Value;
			return null;
		}

		public void SetValue(object target, object value)
		{
			ST_WindowsPerfCNodes t = (ST_WindowsPerfCNodes)target;
			// Null clears the value. Anything else must be a boxed Single, since the unbox cast
			// throws InvalidCastException for, say, a boxed Double.
			if (value == null)
				t.Warning = null;
			else
				t.Warning = (Nullable<Single>)value;
		}
	}
	
	public class ST_WindowsPerfCNodes_FA_ST_WindowsPerfCNodes_Critical : IDBColumnAccess
	{
		public virtual ExtendedColumn Column
		{
			get { return ST_WindowsPerfCNodes._DBColumn_Critical; }
		}

		public void FromReader(Object target, IDataReader reader, Int32 index)
		{
			ST_WindowsPerfCNodes t = (ST_WindowsPerfCNodes)target;
			Nullable<Single> value;
			if (reader.IsDBNull(index))
				value = null;
			else
				value = reader.GetFloat(index);
				t._DBField_Critical = value;
		}

		public object GetValue(object target)
		{
			ST_WindowsPerfCNodes t = (ST_WindowsPerfCNodes)target;
			if (t.Critical.HasValue) return t.Critical.Value;
			return null;
		}

		public void SetValue(object target, object value)
		{
			ST_WindowsPerfCNodes t = (ST_WindowsPerfCNodes)target;
			if (value == null)
				t.Critical = null;
			else
				t.Critical = (Nullable<Single>)value;
		}
	}
	
	public class ST_WindowsPerfCNodes_FA_ST_WindowsPerfCNodes_LowerWarning : IDBColumnAccess
	{
		public virtual ExtendedColumn Column
		{
			get { return ST_WindowsPerfCNodes._DBColumn_LowerWarning; }
		}

		public void FromReader(Object target, IDataReader reader, Int32 index)
		{
			ST_WindowsPerfCNodes t = (ST_WindowsPerfCNodes)target;
			Nullable<Single> value;
			if (reader.IsDBNull(index))
				value = null;
			else
				value = reader.GetFloat(index);
				t._DBField_LowerWarning = value;
		}

		public object GetValue(object target)
		{
			ST_WindowsPerfCNodes t = (ST_WindowsPerfCNodes)target;
			if (t.LowerWarning.HasValue) return t.LowerWarning.Value;
			return null;
		}

		public void SetValue(object target, object value)
		{
			ST_WindowsPerfCNodes t = (ST_WindowsPerfCNodes)target;
			if (value == null)
				t.LowerWarning = null;
			else
				t.LowerWarning = (Nullable<Single>)value;
		}
	}
	
	public class ST_WindowsPerfCNodes_FA_ST_WindowsPerfCNodes_LowerCritical : IDBColumnAccess
	{
		public virtual ExtendedColumn Column
		{
			get { return ST_WindowsPerfCNodes._DBColumn_LowerCritical; }
		}

		public void FromReader(Object target, IDataReader reader, Int32 index)
		{
			ST_WindowsPerfCNodes t = (ST_WindowsPerfCNodes)target;
			Nullable<Single> value;
			if (reader.IsDBNull(index))
				value = null;
			else
				value = reader.GetFloat(index);
				t._DBField_LowerCritical = value;
		}

		public object GetValue(object target)
		{
			ST_WindowsPerfCNodes t = (ST_WindowsPerfCNodes)target;
			if (t.LowerCritical.HasValue) return t.LowerCritical.Value;
			return null;
		}

		public void SetValue(object target, object value)
		{
			ST_WindowsPerfCNodes t = (ST_WindowsPerfCNodes)target;
			if (value == null)
				t.LowerCritical = null;
			else
				t.LowerCritical = (Nullable<Single>)value;
		}
	}
	
	public class ST_WindowsPerfCNodes_FA_ST_WindowsPerfCNodes_StatusUpdateDelay : IDBColumnAccess
	{
		public virtual ExtendedColumn Column
		{
			get { return ST_WindowsPerfCNodes._DBColumn_StatusUpdateDelay; }
		}

		public void FromReader(Object target, IDataReader reader, Int32 index)
		{
			ST_WindowsPerfCNodes t = (ST_WindowsPerfCNodes)target;
			// Same DBNull-to-null mapping as the float columns, but read with GetInt32 into an
			// Int32?.
			Nullable<Int32> value;
			if (reader.IsDBNull(index))
				value = null;
			else
				value = reader.GetInt32(index);
				t._DBField_StatusUpdateDelay = value;
		}

		public object GetValue(object target)
		{
			ST_WindowsPerfCNodes t = (ST_WindowsPerfCNodes)target;
			if (t.StatusUpdateDelay.HasValue) return t.StatusUpdateDelay.Value;
			return null;
		}

		public void SetValue(object target, object value)
		{
			ST_WindowsPerfCNodes t = (ST_WindowsPerfCNodes)target;
			if (value == null)
				t.StatusUpdateDelay = null;
			else
				t.StatusUpdateDelay = (Nullable<Int32>)value;
		}
	}
	
}
