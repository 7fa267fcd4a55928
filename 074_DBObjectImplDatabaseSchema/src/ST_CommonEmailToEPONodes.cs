/*
 * Maps rows of the ST_CommonEmailToEPONodes table onto a sealed entity with ten column-backed
 * properties: an int Id, four strings, four nullable float thresholds and a nullable int
 * StatusUpdateDelay. Each property pairs a column descriptor resolved once by FindColumn with a
 * backing field and a setter. The setter ignores equal values; otherwise it marks the object dirty
 * and raises a change notification, and for Units, EmailProperties, the thresholds and
 * StatusUpdateDelay it also raises the matching Has notification when that flag changes.
 * GetColumnAccess returns one of the accessor classes below. These load reader values straight
 * into the backing fields, and read or write through the properties. UpdateAllForeignKeys replaces
 * a provisional Id with the real one recorded by the IDTracer.
 */
using System;
using System.Data;
using EPO.Database.Sql.Objects;
using EPO.Interfaces.Database;

namespace DBObject.Impl_DatabaseSchema {
	
	//! Download_to_EPO_-_Common_Email_-_EPONodes related dedicated parameters
	[Serializable]
	[EPO.Framework.Objects.ShortTypeName("DatabaseSchema.ST_CommonEmailToEPONodes")]
	public sealed class ST_CommonEmailToEPONodes
		: DatabaseSchema.ST_CommonEmailToEPONodes
	{
	
		// Static initialization
		internal static ExtendedColumn _DBColumn_Id = FindColumn("ST_CommonEmailToEPONodes", "Id");
		/// <summary>
		/// The Id accessor's FromReader fills this field directly while loading, so a freshly read
		/// row does not start out dirty.
		/// </summary>
		internal int _DBField_Id;
		[EPO.Framework.Objects.Field]
		public override int Id {
			get { return _DBField_Id; }
			set {
				// An unchanged Id returns here without calling SetDirty or NotifyPropertyChanged.
				if (_DBField_Id == value)
					return;
				_DBField_Id = value;
				SetDirty();
				NotifyPropertyChanged("Id");
			}
		}


		// Static initialization
		internal static ExtendedColumn _DBColumn_Caption = FindColumn("ST_CommonEmailToEPONodes", "Caption");
		internal string _DBField_Caption;
		[EPO.Framework.Objects.Field]
		public override string Caption {
			get { return _DBField_Caption; }
			set {
				// object.Equals treats two nulls as equal and a null against a string as
				// different. Clearing a set Caption to null therefore still counts as a change.
				if (Equals(_DBField_Caption, value))
					return;
				_DBField_Caption = value;
				SetDirty();
				NotifyPropertyChanged("Caption");
			}
		}


		// Static initialization
		internal static ExtendedColumn _DBColumn_Device = FindColumn("ST_CommonEmailToEPONodes", "Device");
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
		internal static ExtendedColumn _DBColumn_Units = FindColumn("ST_CommonEmailToEPONodes", "Units");
		internal string _DBField_Units;
		[EPO.Framework.Objects.Field]
		public override string Units {
			get { return _DBField_Units; }
			set {
				if (Equals(_DBField_Units, value))
					return;
				// HasUnits is read before the field changes and again after it. HasUnits is
				// announced only when the two reads differ, and always after the Units
				// notification.
				var oldHasUnits = HasUnits;
				_DBField_Units = value;
				SetDirty();
				NotifyPropertyChanged("Units");
				if (oldHasUnits != HasUnits)
					NotifyPropertyChanged("HasUnits");
			}
		}


		// Static initialization
		internal static ExtendedColumn _DBColumn_EmailProperties = FindColumn("ST_CommonEmailToEPONodes", "EmailProperties");
		internal string _DBField_EmailProperties;
		[EPO.Framework.Objects.Field]
		public override string EmailProperties {
			get { return _DBField_EmailProperties; }
			set {
				if (Equals(_DBField_EmailProperties, value))
					return;
				var oldHasEmailProperties = HasEmailProperties;
				_DBField_EmailProperties = value;
				SetDirty();
				NotifyPropertyChanged("EmailProperties");
				if (oldHasEmailProperties != HasEmailProperties)
					NotifyPropertyChanged("HasEmailProperties");
			}
		}


		// Static initialization
		internal static ExtendedColumn _DBColumn_Warning = FindColumn("ST_CommonEmailToEPONodes", "Warning");
		internal float? _DBField_Warning;
		[EPO.Framework.Objects.Field]
		public override float? Warning {
			get { return _DBField_Warning; }
			set {
				// For float? the comparison boxes both sides. So 2.5f against 2.5f returns early,
				// while null against 2.5f goes on to the write and the flag check.
				if (Equals(_DBField_Warning, value))
					return;
				var oldHasWarning = HasWarning;
				_DBField_Warning = value;
				SetDirty();
				NotifyPropertyChanged("Warning");
				if (oldHasWarning != HasWarning)
					NotifyPropertyChanged("HasWarning");
			}
		}


		// Static initialization
		internal static ExtendedColumn _DBColumn_Critical = FindColumn("ST_CommonEmailToEPONodes", "Critical");
		internal float? _DBField_Critical;
		[EPO.Framework.Objects.Field]
		public override float? Critical {
			get { return _DBField_Critical; }
			set {
				if (Equals(_DBField_Critical, value))
					return;
				var oldHasCritical = HasCritical;
				_DBField_Critical = value;
				SetDirty();
				NotifyPropertyChanged("Critical");
				if (oldHasCritical != HasCritical)
					NotifyPropertyChanged("HasCritical");
			}
		}


		// Static initialization
		internal static ExtendedColumn _DBColumn_LowerWarning = FindColumn("ST_CommonEmailToEPONodes", "LowerWarning");
		internal float? _DBField_LowerWarning;
		[EPO.Framework.Objects.Field]
		public override float? LowerWarning {
			get { return _DBField_LowerWarning; }
			set {
				if (Equals(_DBField_LowerWarning, value))
					return;
				var oldHasLowerWarning = HasLowerWarning;
				_DBField_LowerWarning = value;
				SetDirty();
				NotifyPropertyChanged("LowerWarning");
				if (oldHasLowerWarning != HasLowerWarning)
					NotifyPropertyChanged("HasLowerWarning");
			}
		}


		// Static initialization
		internal static ExtendedColumn _DBColumn_LowerCritical = FindColumn("ST_CommonEmailToEPONodes", "LowerCritical");
		internal float? _DBField_LowerCritical;
		[EPO.Framework.Objects.Field]
		public override float? LowerCritical {
			get { return _DBField_LowerCritical; }
			set {
				if (Equals(_DBField_LowerCritical, value))
					return;
				var oldHasLowerCritical = HasLowerCritical;
				_DBField_LowerCritical = value;
				SetDirty();
				NotifyPropertyChanged("LowerCritical");
				if (oldHasLowerCritical != HasLowerCritical)
					NotifyPropertyChanged("HasLowerCritical");
			}
		}


		// Static initialization
		internal static ExtendedColumn _DBColumn_StatusUpdateDelay = FindColumn("ST_CommonEmailToEPONodes", "StatusUpdateDelay");
		/// <summary>
		/// Nullable like the thresholds. Its accessor's FromReader maps a database null to null
		/// rather than to zero.
		/// </summary>
		internal int? _DBField_StatusUpdateDelay;
		[EPO.Framework.Objects.Field]
		public override int? StatusUpdateDelay {
			get { return _DBField_StatusUpdateDelay; }
			set {
				if (Equals(_DBField_StatusUpdateDelay, value))
					return;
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
			// Columns are tested in declaration order against the static descriptors, and each
			// match creates a new accessor. A column matching none of the ten, such as one from
			// another table, yields null.
			if (_DBColumn_Id.Equals(c))
				return new ST_CommonEmailToEPONodes_FA_ST_CommonEmailToEPONodes_Id();

			if (_DBColumn_Caption.Equals(c))
				return new ST_CommonEmailToEPONodes_FA_ST_CommonEmailToEPONodes_Caption();

			if (_DBColumn_Device.Equals(c))
				return new ST_CommonEmailToEPONodes_FA_ST_CommonEmailToEPONodes_Device();

			if (_DBColumn_Units.Equals(c))
				return new ST_CommonEmailToEPONodes_FA_ST_CommonEmailToEPONodes_Units();

			if (_DBColumn_EmailProperties.Equals(c))
				return new ST_CommonEmailToEPONodes_FA_ST_CommonEmailToEPONodes_EmailProperties();

			if (_DBColumn_Warning.Equals(c))
				return new ST_CommonEmailToEPONodes_FA_ST_CommonEmailToEPONodes_Warning();

			if (_DBColumn_Critical.Equals(c))
				return new ST_CommonEmailToEPONodes_FA_ST_CommonEmailToEPONodes_Critical();

			if (_DBColumn_LowerWarning.Equals(c))
				return new ST_CommonEmailToEPONodes_FA_ST_CommonEmailToEPONodes_LowerWarning();

			if (_DBColumn_LowerCritical.Equals(c))
				return new ST_CommonEmailToEPONodes_FA_ST_CommonEmailToEPONodes_LowerCritical();

			if (_DBColumn_StatusUpdateDelay.Equals(c))
				return new ST_CommonEmailToEPONodes_FA_ST_CommonEmailToEPONodes_StatusUpdateDelay();

			return null;
		}
		public override bool UpdateAllForeignKeys(IDTracer idTracer)
		{
			// The base class resolves its keys first. Its result can only be lowered to false by
			// this object's own Id below.
			var ok = base.UpdateAllForeignKeys(idTracer);
			{
				int realId;
				var fakeId = this.Id;
				// Only a fake Id is touched; a real Id leaves ok as the base returned it. A fake
				// Id the tracer cannot map yet stays in place and makes the call return false. For
				// example, base true with an unmapped Id gives false. A known mapping is assigned
				// through the property, so SetDirty and the Id notification fire.
				if (IDTracer.IsFakeId(fakeId))
				{
					if (idTracer.IsRealIdKnown(fakeId, out realId))
						Id = realId;
					else
						ok = false;
				}
			}
			return ok;
		}
	}
	
	public class ST_CommonEmailToEPONodes_FA_ST_CommonEmailToEPONodes_Id : IDBColumnAccess
	{
		public virtual ExtendedColumn Column
		{
			get { return ST_CommonEmailToEPONodes._DBColumn_Id; }
		}
		public void FromReader(object target, IDataReader reader, int index)
		{
			var o = (ST_CommonEmailToEPONodes)target;
			// GetInt32 is called without an IsDBNull check, which matches the non-nullable int
			// property.
			var value = reader.GetInt32(index);
			// Writing the field rather than the property keeps loading from marking the object
			// dirty or raising notifications.
			o._DBField_Id = value;
		}

		public object GetValue(object target)
		{
			var o = (ST_CommonEmailToEPONodes)target;
			return o.Id;
		}
		
		public void SetValue(object target, object value)
		{
			var o = (ST_CommonEmailToEPONodes)target;
			// The unboxing cast needs a boxed int. A null value throws NullReferenceException and
			// a boxed long throws InvalidCastException.
			o.Id = (int)value;
		}
	}
	public class ST_CommonEmailToEPONodes_FA_ST_CommonEmailToEPONodes_Caption : IDBColumnAccess
	{
		public virtual ExtendedColumn Column
		{
			get { return ST_CommonEmailToEPONodes._DBColumn_Caption; }
		}
		public void FromReader(object target, IDataReader reader, int index)
		{
			var o = (ST_CommonEmailToEPONodes)target;
			// Caption is read with GetString and no IsDBNull check. Units and EmailProperties
			// below differ: they map a database null to a null string.
			var value = reader.GetString(index);
			o._DBField_Caption = value;
		}

		public object GetValue(object target)
		{
			var o = (ST_CommonEmailToEPONodes)target;
			return o.Caption;
		}
		
		public void SetValue(object target, object value)
		{
			var o = (ST_CommonEmailToEPONodes)target;
			// A reference cast: null passes through as a null Caption, and a value of any other
			// type throws InvalidCastException.
			o.Caption = (string)value;
		}
	}
	public class ST_CommonEmailToEPONodes_FA_ST_CommonEmailToEPONodes_Device : IDBColumnAccess
	{
		public virtual ExtendedColumn Column
		{
			get { return ST_CommonEmailToEPONodes._DBColumn_Device; }
		}
		public void FromReader(object target, IDataReader reader, int index)
		{
			var o = (ST_CommonEmailToEPONodes)target;
			var value = reader.GetString(index);
			o._DBField_Device = value;
		}

		public object GetValue(object target)
		{
			var o = (ST_CommonEmailToEPONodes)target;
			return o.Device;
		}
		
		public void SetValue(object target, object value)
		{
			var o = (ST_CommonEmailToEPONodes)target;
			o.Device = (string)value;
		}
	}
	public class ST_CommonEmailToEPONodes_FA_ST_CommonEmailToEPONodes_Units : IDBColumnAccess
	{
		public virtual ExtendedColumn Column
		{
			get { return ST_CommonEmailToEPONodes._DBColumn_Units; }
		}
		public void FromReader(object target, IDataReader reader, int index)
		{
			var o = (ST_CommonEmailToEPONodes)target;
			string value;
			// A database null becomes a null string. The field is written directly, so neither
			// Units nor HasUnits is announced while loading.
			if (reader.IsDBNull(index))
				value = null;
			else
				value = reader.GetString(index);
			o._DBField_Units = value;
		}

		public object GetValue(object target)
		{
			var o = (ST_CommonEmailToEPONodes)target;
			return o.Units;
		}
		
		public void SetValue(object target, object value)
		{
			var o = (ST_CommonEmailToEPONodes)target;
			o.Units = (string)value;
		}
	}
	public class ST_CommonEmailToEPONodes_FA_ST_CommonEmailToEPONodes_EmailProperties : IDBColumnAccess
	{
		public virtual ExtendedColumn Column
		{
			get { return ST_CommonEmailToEPONodes._DBColumn_EmailProperties; }
		}
		public void FromReader(object target, IDataReader reader, int index)
		{
			var o = (ST_CommonEmailToEPONodes)target;
			string value;
			if (reader.IsDBNull(index))
				value = null;
			else
				value = reader.GetString(index);
			// As with Units, loading bypasses the setter, so HasEmailProperties is not announced
			// for values read from the database.
			o._DBField_EmailProperties = value;
		}

		public object GetValue(object target)
		{
			var o = (ST_CommonEmailToEPONodes)target;
			return o.EmailProperties;
		}
		
		public void SetValue(object target, object value)
		{
			var o = (ST_CommonEmailToEPONodes)target;
			o.EmailProperties = (string)value;
		}
	}
	public class ST_CommonEmailToEPONodes_FA_ST_CommonEmailToEPONodes_Warning : IDBColumnAccess
	{
		public virtual ExtendedColumn Column
		{
			get { return ST_CommonEmailToEPONodes._DBColumn_Warning; }
		}
		public void FromReader(object target, IDataReader reader, int index)
		{
			var o = (ST_CommonEmailToEPONodes)target;
			float? value;
			if (reader.IsDBNull(index))
				value = null;
			else
				value = reader.GetFloat(index);
			// GetFloat reads the column as single precision. A stored 3.5 becomes 3.5f, and a null
			// column leaves the field null rather than 0.
			o._DBField_Warning = value;
		}

		public object GetValue(object target)
		{
			var o = (ST_CommonEmailToEPONodes)target;
			// Returns the boxed float when a value is present and null otherwise. Callers
			// therefore see either a float or null.
			if (o.Warning.HasValue)
				return o.Warning.Value;
			return null;
		}
		
		public void SetValue(object target, object value)
		{
			var o = (ST_CommonEmailToEPONodes)target;
			// Null clears the threshold through the setter. Anything else must be a boxed float,
			// because unboxing a boxed double such as 3.5 to float? throws InvalidCastException.
			if (value == null)
				o.Warning = null;
			else
				o.Warning = (float?)value;
		}
	}
	public class ST_CommonEmailToEPONodes_FA_ST_CommonEmailToEPONodes_Critical : IDBColumnAccess
	{
		public virtual ExtendedColumn Column
		{
			get { return ST_CommonEmailToEPONodes._DBColumn_Critical; }
		}
		public void FromReader(object target, IDataReader reader, int index)
		{
			var o = (ST_CommonEmailToEPONodes)target;
			float? value;
			if (reader.IsDBNull(index))
				value = null;
			else
				value = reader.GetFloat(index);
			o._DBField_Critical = value;
		}

		public object GetValue(object target)
		{
			var o = (ST_CommonEmailToEPONodes)target;
			if (o.Critical.HasValue)
				return o.Critical.Value;
			return null;
		}
		
		public void SetValue(object target, object value)
		{
			var o = (ST_CommonEmailToEPONodes)target;
			// Follows the same rule as Warning: a null value clears Critical, and HasCritical is
			// announced only if that flag changes as a result.
			if (value == null)
				o.Critical = null;
			else
				o.Critical = (float?)value;
		}
	}
	public class ST_CommonEmailToEPONodes_FA_ST_CommonEmailToEPONodes_LowerWarning : IDBColumnAccess
	{
		public virtual ExtendedColumn Column
		{
			get { return ST_CommonEmailToEPONodes._DBColumn_LowerWarning; }
		}
		public void FromReader(object target, IDataReader reader, int index)
		{
			var o = (ST_CommonEmailToEPONodes)target;
			float? value;
			if (reader.IsDBNull(index))
				value = null;
			else
				value = reader.GetFloat(index);
			// LowerWarning loads exactly like Warning and Critical, with a database null kept as
			// null rather than zero.
			o._DBField_LowerWarning = value;
		}

		public object GetValue(object target)
		{
			var o = (ST_CommonEmailToEPONodes)target;
			if (o.LowerWarning.HasValue)
				return o.LowerWarning.Value;
			return null;
		}
		
		public void SetValue(object target, object value)
		{
			var o = (ST_CommonEmailToEPONodes)target;
			if (value == null)
				o.LowerWarning = null;
			else
				o.LowerWarning = (float?)value;
		}
	}
	public class ST_CommonEmailToEPONodes_FA_ST_CommonEmailToEPONodes_LowerCritical : IDBColumnAccess
	{
		public virtual ExtendedColumn Column
		{
			get { return ST_CommonEmailToEPONodes._DBColumn_LowerCritical; }
		}
		public void FromReader(object target, IDataReader reader, int index)
		{
			var o = (ST_CommonEmailToEPONodes)target;
			float? value;
			if (reader.IsDBNull(index))
				value = null;
			else
				value = reader.GetFloat(index);
			// LowerCritical follows the same pattern. Its GetValue and SetValue go through the
			// property, so only SetValue marks the object dirty.
			o._DBField_LowerCritical = value;
		}

		public object GetValue(object target)
		{
			var o = (ST_CommonEmailToEPONodes)target;
			if (o.LowerCritical.HasValue)
				return o.LowerCritical.Value;
			return null;
		}
		
		public void SetValue(object target, object value)
		{
			var o = (ST_CommonEmailToEPONodes)target;
			if (value == null)
				o.LowerCritical = null;
			else
				o.LowerCritical = (float?)value;
		}
	}
	public class ST_CommonEmailToEPONodes_FA_ST_CommonEmailToEPONodes_StatusUpdateDelay : IDBColumnAccess
	{
		public virtual ExtendedColumn Column
		{
			get { return ST_CommonEmailToEPONodes._DBColumn_StatusUpdateDelay; }
		}
		public void FromReader(object target, IDataReader reader, int index)
		{
			var o = (ST_CommonEmailToEPONodes)target;
			int? value;
			if (reader.IsDBNull(index))
				value = null;
			else
				value = reader.GetInt32(index);
			// A null column stays null here rather than becoming 0, so an unset delay remains
			// distinct from a zero delay.
			o._DBField_StatusUpdateDelay = value;
		}

		public object GetValue(object target)
		{
			var o = (ST_CommonEmailToEPONodes)target;
			// A present delay such as 30 is returned as a boxed int. An absent one is returned as
			// null.
			if (o.StatusUpdateDelay.HasValue)
				return o.StatusUpdateDelay.Value;
			return null;
		}
		
		public void SetValue(object target, object value)
		{
			var o = (ST_CommonEmailToEPONodes)target;
			// Unlike FromReader, SetValue assigns through the property, so it marks the object
			// dirty and may raise HasStatusUpdateDelay. A boxed non-int value throws
			// InvalidCastException.
			if (value == null)
				o.StatusUpdateDelay = null;
			else
				o.StatusUpdateDelay = (int?)value;
		}
	}
}
