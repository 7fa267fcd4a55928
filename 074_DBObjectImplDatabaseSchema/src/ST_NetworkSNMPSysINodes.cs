/*
 * Maps rows of the ST_NetworkSNMPSysINodes table onto a sealed object that overrides the six
 * properties of its schema base class. Reads go column by column. GetColumnAccess picks an
 * accessor by matching the query column against the static ExtendedColumn fields, and that
 * accessor's FromReader fills the internal backing field without change tracking. Writes through
 * the properties, or through an accessor's SetValue, skip equal values, call SetDirty and raise
 * notifications. UpdateAllForeignKeys replaces an Id that IDTracer flags once the tracer knows the
 * real one.
 */
using System;
using System.Data;
using DatabaseSchema;
using EPO.Framework;
using EPO.Database;
using EPO.Database.Sql;
using EPO.Database.Sql.Objects;
using EPO.Database.Sql.Queries;
using EPO.Interfaces.Database;
using EPO.Framework.Objects;



//---------------------------------------------------------------------------
// Database object class implementation for:
// DatabaseSchema.ST_NetworkSNMPSysINodes
//---------------------------------------------------------------------------

using DBObject.Impl_DatabaseSchema;


namespace DBObject.Impl_DatabaseSchema 
{
	/// <summary>
	/// The six internal backing fields, one per column, are assigned directly by the accessor
	/// classes below. The overriding properties are the change-tracking path.
	/// </summary>
	[global::System.Serializable]
	[EPO.Framework.Objects.ShortTypeName("DatabaseSchema.ST_NetworkSNMPSysINodes")]
	public sealed class ST_NetworkSNMPSysINodes : global::DatabaseSchema.ST_NetworkSNMPSysINodes
	{
		internal int _DBField_Id;
		[EPO.Framework.Objects.Field()]					
		public override int Id 
		{ 
			get
			{ 
				return _DBField_Id; 
			} 
			set
			{ 
				// Reassigning the same Id returns here, leaving the dirty state and listeners
				// untouched.
				if (_DBField_Id == value)
					return;
				_DBField_Id = value;
				SetDirty();
				NotifyPropertyChanged("Id");
			}
		}

		internal string _DBField_Caption;
		[EPO.Framework.Objects.Field()]					
		public override string Caption 
		{ 
			get
			{ 
				return _DBField_Caption; 
			} 
			set
			{ 
				// object.Equals compares string contents case-sensitively and treats null and an
				// empty string as different values.
				if (object.Equals(_DBField_Caption, value))
					return;
				_DBField_Caption = value;
				SetDirty();
				NotifyPropertyChanged("Caption");
			}
		}

		internal string _DBField_Device;
		[EPO.Framework.Objects.Field()]					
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
				SetDirty();
				NotifyPropertyChanged("Device");
			}
		}

		internal string _DBField_Units;
		[EPO.Framework.Objects.Field()]					
		public override string Units 
		{ 
			get
			{ 
				return _DBField_Units; 
			} 
			set
			{ 
				if (object.Equals(_DBField_Units, value))
					return;
				// Units and StatusUpdateDelay are the two properties with a Has companion.
				// HasUnits is read before the field changes and again afterwards, and its
				// notification is raised only when the two readings differ.
				bool hasExtraProperty = HasUnits;
				_DBField_Units = value;
				SetDirty();
				NotifyPropertyChanged("Units");
				if (hasExtraProperty == HasUnits)
 					return;
				NotifyPropertyChanged("HasUnits")
;
			}
		}

		internal string _DBField_QueriedFrom;
		[EPO.Framework.Objects.Field()]					
		public override string QueriedFrom 
		{ 
			get
			{ 
				return _DBField_QueriedFrom; 
			} 
			set
			{ 
				if (object.Equals(_DBField_QueriedFrom, value))
					return;
				_DBField_QueriedFrom = value;
				SetDirty();
				NotifyPropertyChanged("QueriedFrom");
			}
		}

		internal int? _DBField_StatusUpdateDelay;
		[EPO.Framework.Objects.Field()]					
		public override int? StatusUpdateDelay 
		{ 
			get
			{ 
				return _DBField_StatusUpdateDelay; 
			} 
			set
			{ 
				if (object.Equals(_DBField_StatusUpdateDelay, value))
					return;
				// This uses the same before-and-after check for HasStatusUpdateDelay.
				// object.Equals on int? treats null over null and 5 over 5 as no change.
				bool hasExtraProperty = HasStatusUpdateDelay;
				_DBField_StatusUpdateDelay = value;
				SetDirty();
				NotifyPropertyChanged("StatusUpdateDelay");
				if (hasExtraProperty == HasStatusUpdateDelay)
 					return;
				NotifyPropertyChanged("HasStatusUpdateDelay")
;
			}
		}

		/// <summary>
		/// The descriptors are looked up by table and column name once, at static initialisation.
		/// GetColumnAccess and the accessors' Column getters share these instances.
		/// </summary>
		internal static ExtendedColumn _DBColumn_Id = EPO.Database.Sql.Objects.DBObject<global::DatabaseSchema.ST_NetworkSNMPSysINodes>.FindColumn("ST_NetworkSNMPSysINodes", "Id");
		internal static ExtendedColumn _DBColumn_Caption = EPO.Database.Sql.Objects.DBObject<global::DatabaseSchema.ST_NetworkSNMPSysINodes>.FindColumn("ST_NetworkSNMPSysINodes", "Caption");
		internal static ExtendedColumn _DBColumn_Device = EPO.Database.Sql.Objects.DBObject<global::DatabaseSchema.ST_NetworkSNMPSysINodes>.FindColumn("ST_NetworkSNMPSysINodes", "Device");
		internal static ExtendedColumn _DBColumn_Units = EPO.Database.Sql.Objects.DBObject<global::DatabaseSchema.ST_NetworkSNMPSysINodes>.FindColumn("ST_NetworkSNMPSysINodes", "Units");
		internal static ExtendedColumn _DBColumn_QueriedFrom = EPO.Database.Sql.Objects.DBObject<global::DatabaseSchema.ST_NetworkSNMPSysINodes>.FindColumn("ST_NetworkSNMPSysINodes", "QueriedFrom");
		internal static ExtendedColumn _DBColumn_StatusUpdateDelay = EPO.Database.Sql.Objects.DBObject<global::DatabaseSchema.ST_NetworkSNMPSysINodes>.FindColumn("ST_NetworkSNMPSysINodes", "StatusUpdateDelay");
		/// <summary>
		/// Checks the six descriptors in order and returns a new accessor for the first match, or
		/// null when none matches.
		/// </summary>
		public override IDBColumnAccess GetColumnAccess(EPO.Database.Sql.Queries.Column c)
		{
			if (_DBColumn_Id.Equals(c))
				return new Impl_DatabaseSchema.ST_NetworkSNMPSysINodes_FA_ST_NetworkSNMPSysINodes_Id();

			if (_DBColumn_Caption.Equals(c))
				return new Impl_DatabaseSchema.ST_NetworkSNMPSysINodes_FA_ST_NetworkSNMPSysINodes_Caption();

			if (_DBColumn_Device.Equals(c))
				return new Impl_DatabaseSchema.ST_NetworkSNMPSysINodes_FA_ST_NetworkSNMPSysINodes_Device();

			if (_DBColumn_Units.Equals(c))
				return new Impl_DatabaseSchema.ST_NetworkSNMPSysINodes_FA_ST_NetworkSNMPSysINodes_Units();

			if (_DBColumn_QueriedFrom.Equals(c))
				return new Impl_DatabaseSchema.ST_NetworkSNMPSysINodes_FA_ST_NetworkSNMPSysINodes_QueriedFrom();

			if (_DBColumn_StatusUpdateDelay.Equals(c))
				return new Impl_DatabaseSchema.ST_NetworkSNMPSysINodes_FA_ST_NetworkSNMPSysINodes_StatusUpdateDelay();
			
			return null;
		}
		/// <summary>
		/// Keeps the base result, then checks this row's Id. A flagged Id with a known real value
		/// is replaced through the setter, which marks the object dirty unless the value is equal.
		/// A flagged Id the tracer cannot resolve makes the method return false. Example: base
		/// true, Id flagged and no tracer entry gives false with the Id unchanged.
		/// </summary>
		public override bool UpdateAllForeignKeys( IDTracer idTracer )
		{
			bool result = base.UpdateAllForeignKeys( idTracer );
			int realId;
			int oldId = Id;
			if (IDTracer.IsFakeId( oldId ))
			{
				if (idTracer.IsRealIdKnown( oldId, out realId ))
				{
					Id = realId;
				}
				else
				{
					result = false;
				}
			}
			return result;
		}
	}

	/// <summary>
	/// DBColumnAccess class for column ST_NetworkSNMPSysINodes.Id.
	/// </summary>

	public class ST_NetworkSNMPSysINodes_FA_ST_NetworkSNMPSysINodes_Id :  IDBColumnAccess
	{
		public virtual ExtendedColumn Column
		{
			get
			{
				return Impl_DatabaseSchema.ST_NetworkSNMPSysINodes._DBColumn_Id;
			}
		}

		/// <summary>
		/// Writes the backing field directly, so loading does not mark the object dirty. The Id is
		/// read with GetInt32 and no IsDBNull check.
		/// </summary>
		public void FromReader( object target, IDataReader reader, int index )
		{
			Impl_DatabaseSchema.ST_NetworkSNMPSysINodes t = (Impl_DatabaseSchema.ST_NetworkSNMPSysINodes)target;
			int value;
			value = reader.GetInt32( index );
			t._DBField_Id = value;
		}

		public object GetValue( object target )
		{
			Impl_DatabaseSchema.ST_NetworkSNMPSysINodes t = (Impl_DatabaseSchema.ST_NetworkSNMPSysINodes)target;
			return t.Id;
		}

		public void SetValue( object target, object value )
		{
			Impl_DatabaseSchema.ST_NetworkSNMPSysINodes t = (Impl_DatabaseSchema.ST_NetworkSNMPSysINodes)target;
			// The int cast needs a boxed int exactly: a boxed long throws InvalidCastException,
			// and null throws NullReferenceException.
			t.Id = (int)value;
		}
	}

	/// <summary>
	/// DBColumnAccess class for column ST_NetworkSNMPSysINodes.Caption.
	/// </summary>

	public class ST_NetworkSNMPSysINodes_FA_ST_NetworkSNMPSysINodes_Caption :  IDBColumnAccess
	{
		public virtual ExtendedColumn Column
		{
			get
			{
				return Impl_DatabaseSchema.ST_NetworkSNMPSysINodes._DBColumn_Caption;
			}
		}

		public void FromReader( object target, IDataReader reader, int index )
		{
			Impl_DatabaseSchema.ST_NetworkSNMPSysINodes t = (Impl_DatabaseSchema.ST_NetworkSNMPSysINodes)target;
			string value;
			// Caption is read with GetString and no IsDBNull check.
			value = reader.GetString( index );
			t._DBField_Caption = value;
		}

		public object GetValue( object target )
		{
			Impl_DatabaseSchema.ST_NetworkSNMPSysINodes t = (Impl_DatabaseSchema.ST_NetworkSNMPSysINodes)target;
			return t.Caption;
		}

		public void SetValue( object target, object value )
		{
			Impl_DatabaseSchema.ST_NetworkSNMPSysINodes t = (Impl_DatabaseSchema.ST_NetworkSNMPSysINodes)target;
			t.Caption = (string)value;
		}
	}

	/// <summary>
	/// DBColumnAccess class for column ST_NetworkSNMPSysINodes.Device.
	/// </summary>

	public class ST_NetworkSNMPSysINodes_FA_ST_NetworkSNMPSysINodes_Device :  IDBColumnAccess
	{
		public virtual ExtendedColumn Column
		{
			get
			{
				return Impl_DatabaseSchema.ST_NetworkSNMPSysINodes._DBColumn_Device;
			}
		}

		public void FromReader( object target, IDataReader reader, int index )
		{
			Impl_DatabaseSchema.ST_NetworkSNMPSysINodes t = (Impl_DatabaseSchema.ST_NetworkSNMPSysINodes)target;
			string value;
			value = reader.GetString( index );
			t._DBField_Device = value;
		}

		public object GetValue( object target )
		{
			Impl_DatabaseSchema.ST_NetworkSNMPSysINodes t = (Impl_DatabaseSchema.ST_NetworkSNMPSysINodes)target;
			return t.Device;
		}

		public void SetValue( object target, object value )
		{
			Impl_DatabaseSchema.ST_NetworkSNMPSysINodes t = (Impl_DatabaseSchema.ST_NetworkSNMPSysINodes)target;
			t.Device = (string)value;
		}
	}

	/// <summary>
	/// DBColumnAccess class for column ST_NetworkSNMPSysINodes.Units.
	/// </summary>

	public class ST_NetworkSNMPSysINodes_FA_ST_NetworkSNMPSysINodes_Units :  IDBColumnAccess
	{
		public virtual ExtendedColumn Column
		{
			get
			{
				return Impl_DatabaseSchema.ST_NetworkSNMPSysINodes._DBColumn_Units;
			}
		}

		public void FromReader( object target, IDataReader reader, int index )
		{
			Impl_DatabaseSchema.ST_NetworkSNMPSysINodes t = (Impl_DatabaseSchema.ST_NetworkSNMPSysINodes)target;
			string value;
			// Units is the only string column here that maps database null to null. Caption,
			// Device and QueriedFrom call GetString directly.
			if (reader.IsDBNull(index))
				value = null;
			else
				value = reader.GetString( index );
			t._DBField_Units = value;
		}

		public object GetValue( object target )
		{
			Impl_DatabaseSchema.ST_NetworkSNMPSysINodes t = (Impl_DatabaseSchema.ST_NetworkSNMPSysINodes)target;
			return t.Units;
		}

		public void SetValue( object target, object value )
		{
			Impl_DatabaseSchema.ST_NetworkSNMPSysINodes t = (Impl_DatabaseSchema.ST_NetworkSNMPSysINodes)target;
			// Going through the setter means HasUnits may be announced as well as Units.
			t.Units = (string)value;
		}
	}

	/// <summary>
	/// DBColumnAccess class for column ST_NetworkSNMPSysINodes.QueriedFrom.
	/// </summary>

	public class ST_NetworkSNMPSysINodes_FA_ST_NetworkSNMPSysINodes_QueriedFrom :  IDBColumnAccess
	{
		public virtual ExtendedColumn Column
		{
			get
			{
				return Impl_DatabaseSchema.ST_NetworkSNMPSysINodes._DBColumn_QueriedFrom;
			}
		}

		public void FromReader( object target, IDataReader reader, int index )
		{
			Impl_DatabaseSchema.ST_NetworkSNMPSysINodes t = (Impl_DatabaseSchema.ST_NetworkSNMPSysINodes)target;
			string value;
			// QueriedFrom is read with GetString and no IsDBNull check.
			value = reader.GetString( index );
			t._DBField_QueriedFrom = value;
		}

		public object GetValue( object target )
		{
			Impl_DatabaseSchema.ST_NetworkSNMPSysINodes t = (Impl_DatabaseSchema.ST_NetworkSNMPSysINodes)target;
			return t.QueriedFrom;
		}

		public void SetValue( object target, object value )
		{
			Impl_DatabaseSchema.ST_NetworkSNMPSysINodes t = (Impl_DatabaseSchema.ST_NetworkSNMPSysINodes)target;
			t.QueriedFrom = (string)value;
		}
	}

	/// <summary>
	/// DBColumnAccess class for column ST_NetworkSNMPSysINodes.StatusUpdateDelay.
	/// </summary>

	public class ST_NetworkSNMPSysINodes_FA_ST_NetworkSNMPSysINodes_StatusUpdateDelay :  IDBColumnAccess
	{
		public virtual ExtendedColumn Column
		{
			get
			{
				return Impl_DatabaseSchema.ST_NetworkSNMPSysINodes._DBColumn_StatusUpdateDelay;
			}
		}

		public void FromReader( object target, IDataReader reader, int index )
		{
			Impl_DatabaseSchema.ST_NetworkSNMPSysINodes t = (Impl_DatabaseSchema.ST_NetworkSNMPSysINodes)target;
			int? value;
			// Database null becomes a null int?, and any other value comes from GetInt32. Either
			// way it lands in the field without notifications.
			if (reader.IsDBNull(index))
				value = null;
			else
				value = reader.GetInt32( index );
			t._DBField_StatusUpdateDelay = value;
		}

		public object GetValue( object target )
		{
			Impl_DatabaseSchema.ST_NetworkSNMPSysINodes t = (Impl_DatabaseSchema.ST_NetworkSNMPSysINodes)target;
			// Returns null or the int boxed as object.
			if (!t.StatusUpdateDelay.HasValue)
				return null;
			return t.StatusUpdateDelay.Value;
		}

		public void SetValue( object target, object value )
		{
			Impl_DatabaseSchema.ST_NetworkSNMPSysINodes t = (Impl_DatabaseSchema.ST_NetworkSNMPSysINodes)target;
			// Null is handled first. Otherwise only a boxed int unboxes to int?, so 5L throws
			// InvalidCastException.
			if (value == null)
				t.StatusUpdateDelay = null;
			else
				t.StatusUpdateDelay = (int?)value;
		}
	}
}
