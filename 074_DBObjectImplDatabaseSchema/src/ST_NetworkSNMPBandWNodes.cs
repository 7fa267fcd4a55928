/*
 * Maps rows of the ST_NetworkSNMPBandWNodes table onto a sealed object that overrides the
 * properties of the schema base class of the same name. Loading goes through one accessor class
 * per column. GetColumnAccess matches a query column against the static ExtendedColumn fields and
 * returns a new accessor. That accessor's FromReader copies the reader value straight into the
 * internal backing field. Edits go through the property setters instead, which skip unchanged
 * values, call SetDirty and raise change notifications, so a value set through an accessor's
 * SetValue counts as an edit while a loaded one does not. UpdateAllForeignKeys replaces an Id that
 * IDTracer.IsFakeId flags once the tracer knows the real value.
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
// DatabaseSchema.ST_NetworkSNMPBandWNodes
//---------------------------------------------------------------------------

using DBObject.Impl_DatabaseSchema;


namespace DBObject.Impl_DatabaseSchema 
{
	/// <summary>
	/// Each of the sixteen mapped columns gets an internal backing field, which the accessor
	/// classes below assign directly, and an overriding property whose setter is the
	/// change-tracking path.
	/// </summary>
	[global::System.Serializable]
	[EPO.Framework.Objects.ShortTypeName("DatabaseSchema.ST_NetworkSNMPBandWNodes")]
	public sealed class ST_NetworkSNMPBandWNodes : global::DatabaseSchema.ST_NetworkSNMPBandWNodes
	{
		/// <summary>
		/// This field is internal, which lets the accessor classes below assign it from a data
		/// reader without passing through the setter.
		/// </summary>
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
				// This is a plain int comparison. Reassigning the current Id returns here, so
				// neither SetDirty nor the Id notification fires.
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
				// object.Equals compares string contents case-sensitively and treats two nulls as
				// equal, so changing "A" to "a" marks the object dirty. Changing null to an empty
				// string also counts as a change.
				if (object.Equals(_DBField_Caption, value))
					return;
				_DBField_Caption = value;
				SetDirty();
				NotifyPropertyChanged("Caption");
			}
		}

		internal string _DBField_Interface;
		[EPO.Framework.Objects.Field()]					
		public override string Interface 
		{ 
			get
			{ 
				return _DBField_Interface; 
			} 
			set
			{ 
				if (object.Equals(_DBField_Interface, value))
					return;
				_DBField_Interface = value;
				SetDirty();
				NotifyPropertyChanged("Interface");
			}
		}

		internal float? _DBField_In_warning;
		[EPO.Framework.Objects.Field()]					
		public override float? In_warning 
		{ 
			get
			{ 
				return _DBField_In_warning; 
			} 
			set
			{ 
				// For float?, both sides box to null or to a float, so null over null and 2.5 over
				// 2.5 both return early. float.Equals also treats NaN as equal to NaN, so NaN over
				// NaN returns early too.
				if (object.Equals(_DBField_In_warning, value))
					return;
				// HasIn_warning is read before the field changes. Comparing it with the reading
				// after the assignment shows whether that property changed, and only in that case
				// is a second notification raised.
				bool hasExtraProperty = HasIn_warning;
				_DBField_In_warning = value;
				SetDirty();
				NotifyPropertyChanged("In_warning");
				if (hasExtraProperty == HasIn_warning)
 					return;
				// This is raised after the In_warning notification, so listeners hear about the
				// value before they hear about HasIn_warning.
				NotifyPropertyChanged("HasIn_warning")
;
			}
		}

		internal float? _DBField_In_critical;
		[EPO.Framework.Objects.Field()]					
		public override float? In_critical 
		{ 
			get
			{ 
				return _DBField_In_critical; 
			} 
			set
			{ 
				if (object.Equals(_DBField_In_critical, value))
					return;
				// This uses the same snapshot-and-compare pattern as In_warning, with
				// HasIn_critical as the second notification.
				bool hasExtraProperty = HasIn_critical;
				_DBField_In_critical = value;
				SetDirty();
				NotifyPropertyChanged("In_critical");
				if (hasExtraProperty == HasIn_critical)
 					return;
				NotifyPropertyChanged("HasIn_critical")
;
			}
		}

		internal float? _DBField_Out_warning;
		[EPO.Framework.Objects.Field()]					
		public override float? Out_warning 
		{ 
			get
			{ 
				return _DBField_Out_warning; 
			} 
			set
			{ 
				if (object.Equals(_DBField_Out_warning, value))
					return;
				// This uses the same before-and-after check, here deciding whether HasOut_warning
				// is announced.
				bool hasExtraProperty = HasOut_warning;
				_DBField_Out_warning = value;
				SetDirty();
				NotifyPropertyChanged("Out_warning");
				if (hasExtraProperty == HasOut_warning)
 					return;
				NotifyPropertyChanged("HasOut_warning")
;
			}
		}

		internal float? _DBField_Out_critical;
		[EPO.Framework.Objects.Field()]					
		public override float? Out_critical 
		{ 
			get
			{ 
				return _DBField_Out_critical; 
			} 
			set
			{ 
				if (object.Equals(_DBField_Out_critical, value))
					return;
				// This uses the same before-and-after check, here deciding whether HasOut_critical
				// is announced.
				bool hasExtraProperty = HasOut_critical;
				_DBField_Out_critical = value;
				SetDirty();
				NotifyPropertyChanged("Out_critical");
				if (hasExtraProperty == HasOut_critical)
 					return;
				NotifyPropertyChanged("HasOut_critical")
;
			}
		}

		internal bool _DBField_ShowMax;
		[EPO.Framework.Objects.Field()]					
		public override bool ShowMax 
		{ 
			get
			{ 
				return _DBField_ShowMax; 
			} 
			set
			{ 
				// The bool is compared with ==. ShowMax has no Has companion, so a change raises
				// exactly one notification.
				if (_DBField_ShowMax == value)
					return;
				_DBField_ShowMax = value;
				SetDirty();
				NotifyPropertyChanged("ShowMax");
			}
		}

		internal string _DBField_GraphMode;
		[EPO.Framework.Objects.Field()]					
		public override string GraphMode 
		{ 
			get
			{ 
				return _DBField_GraphMode; 
			} 
			set
			{ 
				if (object.Equals(_DBField_GraphMode, value))
					return;
				_DBField_GraphMode = value;
				SetDirty();
				NotifyPropertyChanged("GraphMode");
			}
		}

		/// <summary>
		/// Show is a string like Caption. Its setter raises a single notification and has no Has
		/// companion.
		/// </summary>
		internal string _DBField_Show;
		[EPO.Framework.Objects.Field()]					
		public override string Show 
		{ 
			get
			{ 
				return _DBField_Show; 
			} 
			set
			{ 
				if (object.Equals(_DBField_Show, value))
					return;
				_DBField_Show = value;
				SetDirty();
				NotifyPropertyChanged("Show");
			}
		}

		internal float? _DBField_Garantie;
		[EPO.Framework.Objects.Field()]					
		public override float? Garantie 
		{ 
			get
			{ 
				return _DBField_Garantie; 
			} 
			set
			{ 
				if (object.Equals(_DBField_Garantie, value))
					return;
				// Garantie is a nullable float like the threshold properties and follows the same
				// pattern, with HasGarantie as the possible second notification.
				bool hasExtraProperty = HasGarantie;
				_DBField_Garantie = value;
				SetDirty();
				NotifyPropertyChanged("Garantie");
				if (hasExtraProperty == HasGarantie)
 					return;
				NotifyPropertyChanged("HasGarantie")
;
			}
		}

		internal float _DBField_Schaling;
		[EPO.Framework.Objects.Field()]					
		public override float Schaling 
		{ 
			get
			{ 
				return _DBField_Schaling; 
			} 
			set
			{ 
				// This uses == on a non-nullable float, so assigning NaN over NaN still counts as
				// a change and marks the object dirty. The float? setters differ: their
				// object.Equals treats NaN as equal to itself.
				if (_DBField_Schaling == value)
					return;
				_DBField_Schaling = value;
				SetDirty();
				NotifyPropertyChanged("Schaling");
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

		internal string _DBField_Unit;
		[EPO.Framework.Objects.Field()]					
		public override string Unit 
		{ 
			get
			{ 
				return _DBField_Unit; 
			} 
			set
			{ 
				if (object.Equals(_DBField_Unit, value))
					return;
				// Unit is the only string property here with a Has companion. HasUnit is read
				// before and after the assignment, and its notification follows only when the two
				// readings differ.
				bool hasExtraProperty = HasUnit;
				_DBField_Unit = value;
				SetDirty();
				NotifyPropertyChanged("Unit");
				if (hasExtraProperty == HasUnit)
 					return;
				NotifyPropertyChanged("HasUnit")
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
				// StatusUpdateDelay is the only nullable int. object.Equals compares the boxed
				// ints, so 5 over 5 or null over null returns early before HasStatusUpdateDelay is
				// read.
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
		/// The descriptors are looked up by table and column name once, when the static fields are
		/// initialised. GetColumnAccess matches against these instances, and each accessor's Column
		/// getter returns one of them.
		/// </summary>
		internal static ExtendedColumn _DBColumn_Id = EPO.Database.Sql.Objects.DBObject<global::DatabaseSchema.ST_NetworkSNMPBandWNodes>.FindColumn("ST_NetworkSNMPBandWNodes", "Id");
		internal static ExtendedColumn _DBColumn_Caption = EPO.Database.Sql.Objects.DBObject<global::DatabaseSchema.ST_NetworkSNMPBandWNodes>.FindColumn("ST_NetworkSNMPBandWNodes", "Caption");
		internal static ExtendedColumn _DBColumn_Interface = EPO.Database.Sql.Objects.DBObject<global::DatabaseSchema.ST_NetworkSNMPBandWNodes>.FindColumn("ST_NetworkSNMPBandWNodes", "Interface");
		internal static ExtendedColumn _DBColumn_In_warning = EPO.Database.Sql.Objects.DBObject<global::DatabaseSchema.ST_NetworkSNMPBandWNodes>.FindColumn("ST_NetworkSNMPBandWNodes", "In_warning");
		internal static ExtendedColumn _DBColumn_In_critical = EPO.Database.Sql.Objects.DBObject<global::DatabaseSchema.ST_NetworkSNMPBandWNodes>.FindColumn("ST_NetworkSNMPBandWNodes", "In_critical");
		internal static ExtendedColumn _DBColumn_Out_warning = EPO.Database.Sql.Objects.DBObject<global::DatabaseSchema.ST_NetworkSNMPBandWNodes>.FindColumn("ST_NetworkSNMPBandWNodes", "Out_warning");
		internal static ExtendedColumn _DBColumn_Out_critical = EPO.Database.Sql.Objects.DBObject<global::DatabaseSchema.ST_NetworkSNMPBandWNodes>.FindColumn("ST_NetworkSNMPBandWNodes", "Out_critical");
		internal static ExtendedColumn _DBColumn_ShowMax = EPO.Database.Sql.Objects.DBObject<global::DatabaseSchema.ST_NetworkSNMPBandWNodes>.FindColumn("ST_NetworkSNMPBandWNodes", "ShowMax");
		internal static ExtendedColumn _DBColumn_GraphMode = EPO.Database.Sql.Objects.DBObject<global::DatabaseSchema.ST_NetworkSNMPBandWNodes>.FindColumn("ST_NetworkSNMPBandWNodes", "GraphMode");
		internal static ExtendedColumn _DBColumn_Show = EPO.Database.Sql.Objects.DBObject<global::DatabaseSchema.ST_NetworkSNMPBandWNodes>.FindColumn("ST_NetworkSNMPBandWNodes", "Show");
		internal static ExtendedColumn _DBColumn_Garantie = EPO.Database.Sql.Objects.DBObject<global::DatabaseSchema.ST_NetworkSNMPBandWNodes>.FindColumn("ST_NetworkSNMPBandWNodes", "Garantie");
		internal static ExtendedColumn _DBColumn_Schaling = EPO.Database.Sql.Objects.DBObject<global::DatabaseSchema.ST_NetworkSNMPBandWNodes>.FindColumn("ST_NetworkSNMPBandWNodes", "Schaling");
		internal static ExtendedColumn _DBColumn_Device = EPO.Database.Sql.Objects.DBObject<global::DatabaseSchema.ST_NetworkSNMPBandWNodes>.FindColumn("ST_NetworkSNMPBandWNodes", "Device");
		internal static ExtendedColumn _DBColumn_Unit = EPO.Database.Sql.Objects.DBObject<global::DatabaseSchema.ST_NetworkSNMPBandWNodes>.FindColumn("ST_NetworkSNMPBandWNodes", "Unit");
		internal static ExtendedColumn _DBColumn_QueriedFrom = EPO.Database.Sql.Objects.DBObject<global::DatabaseSchema.ST_NetworkSNMPBandWNodes>.FindColumn("ST_NetworkSNMPBandWNodes", "QueriedFrom");
		internal static ExtendedColumn _DBColumn_StatusUpdateDelay = EPO.Database.Sql.Objects.DBObject<global::DatabaseSchema.ST_NetworkSNMPBandWNodes>.FindColumn("ST_NetworkSNMPBandWNodes", "StatusUpdateDelay");
		/// <summary>
		/// Tries the sixteen descriptors in declaration order with Equals and returns a new
		/// accessor for the first match, so every successful call allocates. A column that matches
		/// none of them falls through to null.
		/// </summary>
		public override IDBColumnAccess GetColumnAccess(EPO.Database.Sql.Queries.Column c)
		{
			if (_DBColumn_Id.Equals(c))
				return new Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes_FA_ST_NetworkSNMPBandWNodes_Id();

			if (_DBColumn_Caption.Equals(c))
				return new Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes_FA_ST_NetworkSNMPBandWNodes_Caption();

			if (_DBColumn_Interface.Equals(c))
				return new Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes_FA_ST_NetworkSNMPBandWNodes_Interface();

			if (_DBColumn_In_warning.Equals(c))
				return new Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes_FA_ST_NetworkSNMPBandWNodes_In_warning();

			if (_DBColumn_In_critical.Equals(c))
				return new Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes_FA_ST_NetworkSNMPBandWNodes_In_critical();

			if (_DBColumn_Out_warning.Equals(c))
				return new Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes_FA_ST_NetworkSNMPBandWNodes_Out_warning();

			if (_DBColumn_Out_critical.Equals(c))
				return new Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes_FA_ST_NetworkSNMPBandWNodes_Out_critical();

			if (_DBColumn_ShowMax.Equals(c))
				return new Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes_FA_ST_NetworkSNMPBandWNodes_ShowMax();

			if (_DBColumn_GraphMode.Equals(c))
				return new Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes_FA_ST_NetworkSNMPBandWNodes_GraphMode();

			if (_DBColumn_Show.Equals(c))
				return new Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes_FA_ST_NetworkSNMPBandWNodes_Show();

			if (_DBColumn_Garantie.Equals(c))
				return new Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes_FA_ST_NetworkSNMPBandWNodes_Garantie();

			if (_DBColumn_Schaling.Equals(c))
				return new Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes_FA_ST_NetworkSNMPBandWNodes_Schaling();

			if (_DBColumn_Device.Equals(c))
				return new Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes_FA_ST_NetworkSNMPBandWNodes_Device();

			if (_DBColumn_Unit.Equals(c))
				return new Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes_FA_ST_NetworkSNMPBandWNodes_Unit();

			if (_DBColumn_QueriedFrom.Equals(c))
				return new Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes_FA_ST_NetworkSNMPBandWNodes_QueriedFrom();

			if (_DBColumn_StatusUpdateDelay.Equals(c))
				return new Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes_FA_ST_NetworkSNMPBandWNodes_StatusUpdateDelay();
			
			// A column with no match yields null rather than an exception, so callers have to
			// check the result before using it.
			return null;
		}
		/// <summary>
		/// Runs the base foreign key update first and keeps its result, then resolves this row's
		/// own Id. A flagged Id whose real value the tracer knows is replaced through the setter. A
		/// flagged Id the tracer cannot resolve makes the method return false even when the base
		/// returned true, and an unflagged Id leaves the base result as it is. Example: base true,
		/// Id flagged, tracer knows 42 gives Id 42 and true; with no entry the Id is kept and the
		/// result is false.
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
					// Assigning through the property rather than the field marks the object dirty
					// and raises the Id notification, unless realId equals the current value.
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
	/// DBColumnAccess class for column ST_NetworkSNMPBandWNodes.Id.
	/// </summary>

	public class ST_NetworkSNMPBandWNodes_FA_ST_NetworkSNMPBandWNodes_Id :  IDBColumnAccess
	{
		/// <summary>
		/// Returns the static descriptor from the entity class, the same one GetColumnAccess
		/// compared against when it chose this accessor.
		/// </summary>
		public virtual ExtendedColumn Column
		{
			get
			{
				return Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes._DBColumn_Id;
			}
		}

		/// <summary>
		/// Casts target to the entity class, so any other object type throws InvalidCastException.
		/// It then stores the reader value in the internal field directly. Because the setter is
		/// bypassed, loading neither marks the object dirty nor raises notifications.
		/// </summary>
		public void FromReader( object target, IDataReader reader, int index )
		{
			Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes t = (Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes)target;
			int value;
			// The column is read with GetInt32 and no IsDBNull check, unlike the nullable columns
			// below.
			value = reader.GetInt32( index );
			t._DBField_Id = value;
		}

		public object GetValue( object target )
		{
			Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes t = (Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes)target;
			// Returns the int boxed as object.
			return t.Id;
		}

		public void SetValue( object target, object value )
		{
			Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes t = (Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes)target;
			// Unboxing needs a boxed int exactly: a boxed long or short throws
			// InvalidCastException even when the number fits, and null throws
			// NullReferenceException. The setter then applies its equality check, dirty marking
			// and notification.
			t.Id = (int)value;
		}
	}

	/// <summary>
	/// DBColumnAccess class for column ST_NetworkSNMPBandWNodes.Caption.
	/// </summary>

	public class ST_NetworkSNMPBandWNodes_FA_ST_NetworkSNMPBandWNodes_Caption :  IDBColumnAccess
	{
		public virtual ExtendedColumn Column
		{
			get
			{
				return Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes._DBColumn_Caption;
			}
		}

		public void FromReader( object target, IDataReader reader, int index )
		{
			Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes t = (Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes)target;
			string value;
			// Caption is read with GetString and no IsDBNull check.
			value = reader.GetString( index );
			t._DBField_Caption = value;
		}

		public object GetValue( object target )
		{
			Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes t = (Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes)target;
			return t.Caption;
		}

		public void SetValue( object target, object value )
		{
			Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes t = (Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes)target;
			// A null value casts to a null string without error, while any non-string object
			// throws InvalidCastException.
			t.Caption = (string)value;
		}
	}

	/// <summary>
	/// DBColumnAccess class for column ST_NetworkSNMPBandWNodes.Interface.
	/// </summary>

	public class ST_NetworkSNMPBandWNodes_FA_ST_NetworkSNMPBandWNodes_Interface :  IDBColumnAccess
	{
		public virtual ExtendedColumn Column
		{
			get
			{
				return Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes._DBColumn_Interface;
			}
		}

		public void FromReader( object target, IDataReader reader, int index )
		{
			Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes t = (Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes)target;
			string value;
			value = reader.GetString( index );
			t._DBField_Interface = value;
		}

		public object GetValue( object target )
		{
			Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes t = (Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes)target;
			return t.Interface;
		}

		public void SetValue( object target, object value )
		{
			Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes t = (Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes)target;
			t.Interface = (string)value;
		}
	}

	/// <summary>
	/// DBColumnAccess class for column ST_NetworkSNMPBandWNodes.In_warning.
	/// </summary>

	public class ST_NetworkSNMPBandWNodes_FA_ST_NetworkSNMPBandWNodes_In_warning :  IDBColumnAccess
	{
		public virtual ExtendedColumn Column
		{
			get
			{
				return Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes._DBColumn_In_warning;
			}
		}

		/// <summary>
		/// Database null becomes a null float?, and any other value is read with GetFloat. As in
		/// every FromReader here, the field is written without SetDirty or notifications, so
		/// HasIn_warning listeners hear nothing on load.
		/// </summary>
		public void FromReader( object target, IDataReader reader, int index )
		{
			Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes t = (Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes)target;
			float? value;
			if (reader.IsDBNull(index))
				value = null;
			else
				value = reader.GetFloat( index );
			t._DBField_In_warning = value;
		}

		public object GetValue( object target )
		{
			Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes t = (Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes)target;
			// Returns null when there is no value, otherwise the float boxed as object.
			if (!t.In_warning.HasValue)
				return null;
			return t.In_warning.Value;
		}

		public void SetValue( object target, object value )
		{
			Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes t = (Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes)target;
			// Null is handled first. Any other value must be a boxed float, since the float? cast
			// unboxes only that type: 1.5f is accepted, while 1.5 as a double throws
			// InvalidCastException.
			if (value == null)
				t.In_warning = null;
			else
				t.In_warning = (float?)value;
		}
	}

	/// <summary>
	/// DBColumnAccess class for column ST_NetworkSNMPBandWNodes.In_critical.
	/// </summary>

	public class ST_NetworkSNMPBandWNodes_FA_ST_NetworkSNMPBandWNodes_In_critical :  IDBColumnAccess
	{
		public virtual ExtendedColumn Column
		{
			get
			{
				return Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes._DBColumn_In_critical;
			}
		}

		public void FromReader( object target, IDataReader reader, int index )
		{
			Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes t = (Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes)target;
			float? value;
			// This uses the same null mapping as In_warning.
			if (reader.IsDBNull(index))
				value = null;
			else
				value = reader.GetFloat( index );
			t._DBField_In_critical = value;
		}

		public object GetValue( object target )
		{
			Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes t = (Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes)target;
			// Returns null or the boxed float, the same as the In_warning accessor.
			if (!t.In_critical.HasValue)
				return null;
			return t.In_critical.Value;
		}

		public void SetValue( object target, object value )
		{
			Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes t = (Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes)target;
			if (value == null)
				t.In_critical = null;
			else
				t.In_critical = (float?)value;
		}
	}

	/// <summary>
	/// DBColumnAccess class for column ST_NetworkSNMPBandWNodes.Out_warning.
	/// </summary>

	public class ST_NetworkSNMPBandWNodes_FA_ST_NetworkSNMPBandWNodes_Out_warning :  IDBColumnAccess
	{
		public virtual ExtendedColumn Column
		{
			get
			{
				return Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes._DBColumn_Out_warning;
			}
		}

		public void FromReader( object target, IDataReader reader, int index )
		{
			Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes t = (Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes)target;
			float? value;
			// This uses the same null mapping as In_warning.
			if (reader.IsDBNull(index))
				value = null;
			else
				value = reader.GetFloat( index );
			t._DBField_Out_warning = value;
		}

		public object GetValue( object target )
		{
			Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes t = (Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes)target;
			if (!t.Out_warning.HasValue)
				return null;
			return t.Out_warning.Value;
		}

		public void SetValue( object target, object value )
		{
			Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes t = (Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes)target;
			// Going through the property lets the setter raise HasOut_warning when the
			// before-and-after check detects a change.
			if (value == null)
				t.Out_warning = null;
			else
				t.Out_warning = (float?)value;
		}
	}

	/// <summary>
	/// DBColumnAccess class for column ST_NetworkSNMPBandWNodes.Out_critical.
	/// </summary>

	public class ST_NetworkSNMPBandWNodes_FA_ST_NetworkSNMPBandWNodes_Out_critical :  IDBColumnAccess
	{
		public virtual ExtendedColumn Column
		{
			get
			{
				return Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes._DBColumn_Out_critical;
			}
		}

		public void FromReader( object target, IDataReader reader, int index )
		{
			Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes t = (Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes)target;
			float? value;
			// This uses the same null mapping as In_warning.
			if (reader.IsDBNull(index))
				value = null;
			else
				value = reader.GetFloat( index );
			t._DBField_Out_critical = value;
		}

		public object GetValue( object target )
		{
			Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes t = (Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes)target;
			if (!t.Out_critical.HasValue)
				return null;
			return t.Out_critical.Value;
		}

		public void SetValue( object target, object value )
		{
			Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes t = (Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes)target;
			// Only a boxed float or null is accepted, so a boxed double such as 3.0 throws
			// InvalidCastException.
			if (value == null)
				t.Out_critical = null;
			else
				t.Out_critical = (float?)value;
		}
	}

	/// <summary>
	/// DBColumnAccess class for column ST_NetworkSNMPBandWNodes.ShowMax.
	/// </summary>

	public class ST_NetworkSNMPBandWNodes_FA_ST_NetworkSNMPBandWNodes_ShowMax :  IDBColumnAccess
	{
		public virtual ExtendedColumn Column
		{
			get
			{
				return Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes._DBColumn_ShowMax;
			}
		}

		public void FromReader( object target, IDataReader reader, int index )
		{
			Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes t = (Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes)target;
			bool value;
			// ShowMax is non-nullable, so the value is read with GetBoolean and no null check.
			value = reader.GetBoolean( index );
			t._DBField_ShowMax = value;
		}

		public object GetValue( object target )
		{
			Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes t = (Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes)target;
			return t.ShowMax;
		}

		public void SetValue( object target, object value )
		{
			Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes t = (Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes)target;
			// The bool cast accepts only a boxed bool, and a null value throws
			// NullReferenceException.
			t.ShowMax = (bool)value;
		}
	}

	/// <summary>
	/// DBColumnAccess class for column ST_NetworkSNMPBandWNodes.GraphMode.
	/// </summary>

	public class ST_NetworkSNMPBandWNodes_FA_ST_NetworkSNMPBandWNodes_GraphMode :  IDBColumnAccess
	{
		public virtual ExtendedColumn Column
		{
			get
			{
				return Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes._DBColumn_GraphMode;
			}
		}

		public void FromReader( object target, IDataReader reader, int index )
		{
			Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes t = (Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes)target;
			string value;
			value = reader.GetString( index );
			t._DBField_GraphMode = value;
		}

		public object GetValue( object target )
		{
			Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes t = (Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes)target;
			return t.GraphMode;
		}

		public void SetValue( object target, object value )
		{
			Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes t = (Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes)target;
			t.GraphMode = (string)value;
		}
	}

	/// <summary>
	/// DBColumnAccess class for column ST_NetworkSNMPBandWNodes.Show.
	/// </summary>

	public class ST_NetworkSNMPBandWNodes_FA_ST_NetworkSNMPBandWNodes_Show :  IDBColumnAccess
	{
		public virtual ExtendedColumn Column
		{
			get
			{
				return Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes._DBColumn_Show;
			}
		}

		public void FromReader( object target, IDataReader reader, int index )
		{
			Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes t = (Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes)target;
			string value;
			// Show is read with GetString and no IsDBNull check, like Caption and GraphMode.
			value = reader.GetString( index );
			t._DBField_Show = value;
		}

		public object GetValue( object target )
		{
			Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes t = (Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes)target;
			return t.Show;
		}

		public void SetValue( object target, object value )
		{
			Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes t = (Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes)target;
			t.Show = (string)value;
		}
	}

	/// <summary>
	/// DBColumnAccess class for column ST_NetworkSNMPBandWNodes.Garantie.
	/// </summary>

	public class ST_NetworkSNMPBandWNodes_FA_ST_NetworkSNMPBandWNodes_Garantie :  IDBColumnAccess
	{
		public virtual ExtendedColumn Column
		{
			get
			{
				return Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes._DBColumn_Garantie;
			}
		}

		public void FromReader( object target, IDataReader reader, int index )
		{
			Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes t = (Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes)target;
			float? value;
			// Database null maps to a null float?, as for the threshold columns.
			if (reader.IsDBNull(index))
				value = null;
			else
				value = reader.GetFloat( index );
			t._DBField_Garantie = value;
		}

		public object GetValue( object target )
		{
			Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes t = (Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes)target;
			if (!t.Garantie.HasValue)
				return null;
			// Returns null or the float boxed as object.
			return t.Garantie.Value;
		}

		public void SetValue( object target, object value )
		{
			Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes t = (Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes)target;
			if (value == null)
				t.Garantie = null;
			else
				t.Garantie = (float?)value;
		}
	}

	/// <summary>
	/// DBColumnAccess class for column ST_NetworkSNMPBandWNodes.Schaling.
	/// </summary>

	public class ST_NetworkSNMPBandWNodes_FA_ST_NetworkSNMPBandWNodes_Schaling :  IDBColumnAccess
	{
		public virtual ExtendedColumn Column
		{
			get
			{
				return Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes._DBColumn_Schaling;
			}
		}

		public void FromReader( object target, IDataReader reader, int index )
		{
			Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes t = (Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes)target;
			float value;
			// Schaling is a non-nullable float, read with GetFloat and no null check.
			value = reader.GetFloat( index );
			t._DBField_Schaling = value;
		}

		public object GetValue( object target )
		{
			Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes t = (Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes)target;
			return t.Schaling;
		}

		public void SetValue( object target, object value )
		{
			Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes t = (Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes)target;
			// The float cast needs a boxed float: a boxed double such as 2.0 throws
			// InvalidCastException, and so does a boxed int.
			t.Schaling = (float)value;
		}
	}

	/// <summary>
	/// DBColumnAccess class for column ST_NetworkSNMPBandWNodes.Device.
	/// </summary>

	public class ST_NetworkSNMPBandWNodes_FA_ST_NetworkSNMPBandWNodes_Device :  IDBColumnAccess
	{
		public virtual ExtendedColumn Column
		{
			get
			{
				return Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes._DBColumn_Device;
			}
		}

		public void FromReader( object target, IDataReader reader, int index )
		{
			Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes t = (Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes)target;
			string value;
			// Device is read with GetString and no IsDBNull check.
			value = reader.GetString( index );
			t._DBField_Device = value;
		}

		public object GetValue( object target )
		{
			Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes t = (Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes)target;
			return t.Device;
		}

		public void SetValue( object target, object value )
		{
			Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes t = (Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes)target;
			t.Device = (string)value;
		}
	}

	/// <summary>
	/// DBColumnAccess class for column ST_NetworkSNMPBandWNodes.Unit.
	/// </summary>

	public class ST_NetworkSNMPBandWNodes_FA_ST_NetworkSNMPBandWNodes_Unit :  IDBColumnAccess
	{
		public virtual ExtendedColumn Column
		{
			get
			{
				return Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes._DBColumn_Unit;
			}
		}

		public void FromReader( object target, IDataReader reader, int index )
		{
			Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes t = (Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes)target;
			string value;
			// Unit is the only string column here whose reader path checks IsDBNull, mapping
			// database null to a null string.
			if (reader.IsDBNull(index))
				value = null;
			else
				value = reader.GetString( index );
			t._DBField_Unit = value;
		}

		public object GetValue( object target )
		{
			Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes t = (Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes)target;
			return t.Unit;
		}

		public void SetValue( object target, object value )
		{
			Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes t = (Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes)target;
			// This is a plain string cast, so null passes through and the setter may also announce
			// HasUnit.
			t.Unit = (string)value;
		}
	}

	/// <summary>
	/// DBColumnAccess class for column ST_NetworkSNMPBandWNodes.QueriedFrom.
	/// </summary>

	public class ST_NetworkSNMPBandWNodes_FA_ST_NetworkSNMPBandWNodes_QueriedFrom :  IDBColumnAccess
	{
		public virtual ExtendedColumn Column
		{
			get
			{
				return Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes._DBColumn_QueriedFrom;
			}
		}

		public void FromReader( object target, IDataReader reader, int index )
		{
			Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes t = (Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes)target;
			string value;
			// QueriedFrom is read with GetString and no IsDBNull check, like Device.
			value = reader.GetString( index );
			t._DBField_QueriedFrom = value;
		}

		public object GetValue( object target )
		{
			Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes t = (Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes)target;
			return t.QueriedFrom;
		}

		public void SetValue( object target, object value )
		{
			Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes t = (Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes)target;
			t.QueriedFrom = (string)value;
		}
	}

	/// <summary>
	/// DBColumnAccess class for column ST_NetworkSNMPBandWNodes.StatusUpdateDelay.
	/// </summary>

	public class ST_NetworkSNMPBandWNodes_FA_ST_NetworkSNMPBandWNodes_StatusUpdateDelay :  IDBColumnAccess
	{
		public virtual ExtendedColumn Column
		{
			get
			{
				return Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes._DBColumn_StatusUpdateDelay;
			}
		}

		public void FromReader( object target, IDataReader reader, int index )
		{
			Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes t = (Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes)target;
			int? value;
			// Database null maps to a null int?, and any other value is read with GetInt32.
			if (reader.IsDBNull(index))
				value = null;
			else
				value = reader.GetInt32( index );
			t._DBField_StatusUpdateDelay = value;
		}

		public object GetValue( object target )
		{
			Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes t = (Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes)target;
			// Returns null or the int boxed as object.
			if (!t.StatusUpdateDelay.HasValue)
				return null;
			return t.StatusUpdateDelay.Value;
		}

		public void SetValue( object target, object value )
		{
			Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes t = (Impl_DatabaseSchema.ST_NetworkSNMPBandWNodes)target;
			// Null is handled first. Otherwise only a boxed int unboxes to int?, so a boxed long
			// such as 5L throws InvalidCastException.
			if (value == null)
				t.StatusUpdateDelay = null;
			else
				t.StatusUpdateDelay = (int?)value;
		}
	}
}
