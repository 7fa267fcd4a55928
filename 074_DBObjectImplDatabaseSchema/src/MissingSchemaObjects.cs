/*
 * Maps rows of the ST_NetworkWebNodes table onto objects and back. The class keeps each column in
 * an internal field and resolves its column descriptor once in a static field. Its property
 * setters mark the object dirty and raise change notifications. GetColumnAccess pairs each column
 * with a small accessor class, which either loads a reader value straight into the field or reads
 * and writes through the property. UpdateAllForeignKeys swaps a provisional Id for the real one
 * once IDTracer knows it.
 */
using DatabaseSchema;
using EPO.Database.Sql.Objects;
using EPO.Framework.Objects;

namespace DBObject.Impl_DatabaseSchema {
	/// <summary>
	/// Sealed concrete form of the DatabaseSchema base type; ShortTypeName registers it under the
	/// base type's name.
	/// </summary>
	[System.Serializable]
	[ShortTypeName("DatabaseSchema.ST_NetworkWebNodes")]
	public sealed class ST_NetworkWebNodes : DatabaseSchema.ST_NetworkWebNodes {
		#region Database Definition

		/// <summary>
		/// Internal rather than private, so the accessor classes below can write it directly during
		/// a load without going through the setter.
		/// </summary>
		internal int _DBField_Id;

		/// <summary>
		/// Resolved once when the type initializes and shared by every instance, by GetColumnAccess
		/// and by the accessor's Column property.
		/// </summary>
		internal static EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_Id = DBObject<DatabaseSchema.ST_NetworkWebNodes>.FindColumn("ST_NetworkWebNodes", "Id");

		[EPO.Framework.Objects.Field]
		public override int Id {
			get {
				return _DBField_Id;
			}
			set {
				// Assigning the current value returns here, so the object is not marked dirty and
				// no notification is raised.
				if ((_DBField_Id == value))
					return;
				_DBField_Id = value;
				// The object is marked dirty before listeners hear of the change, so a handler
				// that checks dirtiness already sees it set.
				SetDirty();
				NotifyPropertyChanged("Id");
			}
		}

		internal string _DBField_Caption;

		internal static EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_Caption = DBObject<DatabaseSchema.ST_NetworkWebNodes>.FindColumn("ST_NetworkWebNodes", "Caption");

		[EPO.Framework.Objects.Field]
		public override string Caption {
			get {
				return _DBField_Caption;
			}
			set {
				// object.Equals treats two nulls as equal, so setting null over null is not a
				// change; a null and a non-null string are different.
				if ((object.Equals(_DBField_Caption, value)))
					return;
				_DBField_Caption = value;
				SetDirty();
				NotifyPropertyChanged("Caption");
			}
		}

		internal string _DBField_DataKey;

		internal static EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_DataKey = DBObject<DatabaseSchema.ST_NetworkWebNodes>.FindColumn("ST_NetworkWebNodes", "DataKey");

		[EPO.Framework.Objects.Field]
		public override string DataKey {
			get {
				return _DBField_DataKey;
			}
			set {
				if ((object.Equals(_DBField_DataKey, value)))
					return;
				_DBField_DataKey = value;
				SetDirty();
				NotifyPropertyChanged("DataKey");
			}
		}

		internal string _DBField_Device;

		internal static EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_Device = DBObject<DatabaseSchema.ST_NetworkWebNodes>.FindColumn("ST_NetworkWebNodes", "Device");

		[EPO.Framework.Objects.Field]
		public override string Device {
			get {
				return _DBField_Device;
			}
			set {
				if ((object.Equals(_DBField_Device, value)))
					return;
				_DBField_Device = value;
				SetDirty();
				NotifyPropertyChanged("Device");
			}
		}

		internal float? _DBField_Warning;

		internal static EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_Warning = DBObject<DatabaseSchema.ST_NetworkWebNodes>.FindColumn("ST_NetworkWebNodes", "Warning");

		[EPO.Framework.Objects.Field]
		public override float? Warning {
			get {
				return _DBField_Warning;
			}
			set {
				if ((object.Equals(_DBField_Warning, value)))
					return;
				// HasWarning is read before and after the assignment, so its notification fires
				// only when the value actually flips. For example, null to 3.5 may flip it, while
				// 3.5 to 4.0 raises only "Warning" if HasWarning stays the same.
				var previous_has_value = HasWarning;
				_DBField_Warning = value;
				SetDirty();
				NotifyPropertyChanged("Warning");
				// Returns without a second event when HasWarning is unchanged.
				if (previous_has_value == HasWarning)
					return;
				NotifyPropertyChanged("HasWarning");
			}
		}

		internal float? _DBField_Critical;

		internal static EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_Critical = DBObject<DatabaseSchema.ST_NetworkWebNodes>.FindColumn("ST_NetworkWebNodes", "Critical");

		[EPO.Framework.Objects.Field]
		public override float? Critical {
			get {
				return _DBField_Critical;
			}
			set {
				if ((object.Equals(_DBField_Critical, value)))
					return;
				// Same before and after check as Warning, applied to HasCritical.
				var previous_has_value = HasCritical;
				_DBField_Critical = value;
				SetDirty();
				NotifyPropertyChanged("Critical");
				if (previous_has_value == HasCritical)
					return;
				NotifyPropertyChanged("HasCritical");
			}
		}

		internal int? _DBField_StatusUpdateDelay;

		internal static EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_StatusUpdateDelay = DBObject<DatabaseSchema.ST_NetworkWebNodes>.FindColumn("ST_NetworkWebNodes", "StatusUpdateDelay");

		[EPO.Framework.Objects.Field]
		public override int? StatusUpdateDelay {
			get {
				return _DBField_StatusUpdateDelay;
			}
			set {
				if ((object.Equals(_DBField_StatusUpdateDelay, value)))
					return;
				// Same before and after check, applied to HasStatusUpdateDelay.
				var previous_has_value = HasStatusUpdateDelay;
				_DBField_StatusUpdateDelay = value;
				SetDirty();
				NotifyPropertyChanged("StatusUpdateDelay");
				if (previous_has_value == HasStatusUpdateDelay)
					return;
				NotifyPropertyChanged("HasStatusUpdateDelay");
			}
		}

		/// <summary>
		/// Tests the seven static columns in a fixed order and returns a new accessor for the first
		/// one that equals c. Each call allocates a fresh, stateless accessor.
		/// </summary>
		public override EPO.Database.Sql.Objects.IDBColumnAccess GetColumnAccess(EPO.Database.Sql.Queries.Column c) {
			if (_DBColumn_Id.Equals(c))
				return new ST_NetworkWebNodes_FA_ST_NetworkWebNodes_Id();
			if (_DBColumn_Caption.Equals(c))
				return new ST_NetworkWebNodes_FA_ST_NetworkWebNodes_Caption();
			if (_DBColumn_DataKey.Equals(c))
				return new ST_NetworkWebNodes_FA_ST_NetworkWebNodes_DataKey();
			if (_DBColumn_Device.Equals(c))
				return new ST_NetworkWebNodes_FA_ST_NetworkWebNodes_Device();
			if (_DBColumn_Warning.Equals(c))
				return new ST_NetworkWebNodes_FA_ST_NetworkWebNodes_Warning();
			if (_DBColumn_Critical.Equals(c))
				return new ST_NetworkWebNodes_FA_ST_NetworkWebNodes_Critical();
			if (_DBColumn_StatusUpdateDelay.Equals(c))
				return new ST_NetworkWebNodes_FA_ST_NetworkWebNodes_StatusUpdateDelay();
			// A column that matches none of the seven gives null, so callers must handle a column
			// this type does not map.
			return null;
		}

		#endregion

		#region Foreign Key handling

		/// <summary>
		/// Starts from the base result and can only turn it to false. If Id is not flagged as fake,
		/// nothing changes here.
		/// </summary>
		public override bool UpdateAllForeignKeys(EPO.Interfaces.Database.IDTracer idTracer) {
			var updated_all = base.UpdateAllForeignKeys(idTracer);
			int real_id_value;
			var current_id = Id;
			if (EPO.Interfaces.Database.IDTracer.IsFakeId(current_id)) {
				// When the real Id is known, it is set through the property, so the object becomes
				// dirty and listeners are told; when it isn't, Id keeps its provisional value and
				// the method reports that not every key was resolved.
				if (idTracer.IsRealIdKnown(current_id, out real_id_value))
					Id = real_id_value;
				else
					updated_all = false;
			}
			return updated_all;
		}

		#endregion
	}

	public class ST_NetworkWebNodes_FA_ST_NetworkWebNodes_Id : EPO.Database.Sql.Objects.IDBColumnAccess {
		public virtual EPO.Database.Sql.Objects.ExtendedColumn Column {
			get {
				return ST_NetworkWebNodes._DBColumn_Id;
			}
		}

		/// <summary>
		/// Writes the field directly, so loading a row neither sets the dirty flag nor raises
		/// notifications.
		/// </summary>
		public void FromReader(object target, System.Data.IDataReader reader, int index) {
			var actual_target = (ST_NetworkWebNodes)target;
			// GetInt32 throws on DBNull; this read assumes Id is always present.
			var data = reader.GetInt32(index);
			actual_target._DBField_Id = data;
		}

		public object GetValue(object target) {
			var actual_target = (ST_NetworkWebNodes)target;
			return actual_target.Id;
		}

		/// <summary>
		/// The unboxing cast needs a boxed int; a null or a boxed long throws InvalidCastException
		/// or NullReferenceException.
		/// </summary>
		public void SetValue(object target, object value) {
			var actual_target = (ST_NetworkWebNodes)target;
			actual_target.Id = (int)value;
		}
	}

	public class ST_NetworkWebNodes_FA_ST_NetworkWebNodes_Caption : EPO.Database.Sql.Objects.IDBColumnAccess {
		public virtual EPO.Database.Sql.Objects.ExtendedColumn Column {
			get {
				return ST_NetworkWebNodes._DBColumn_Caption;
			}
		}

		public void FromReader(object target, System.Data.IDataReader reader, int index) {
			var actual_target = (ST_NetworkWebNodes)target;
			// GetString throws if the column holds DBNull, so a null Caption in the database fails
			// the read rather than giving null.
			var data = reader.GetString(index);
			actual_target._DBField_Caption = data;
		}

		public object GetValue(object target) {
			var actual_target = (ST_NetworkWebNodes)target;
			return actual_target.Caption;
		}

		public void SetValue(object target, object value) {
			var actual_target = (ST_NetworkWebNodes)target;
			// Casting null to string gives null, so SetValue(target, null) clears Caption through
			// the normal change path.
			actual_target.Caption = (string)value;
		}
	}

	public class ST_NetworkWebNodes_FA_ST_NetworkWebNodes_DataKey : EPO.Database.Sql.Objects.IDBColumnAccess {
		public virtual EPO.Database.Sql.Objects.ExtendedColumn Column {
			get {
				return ST_NetworkWebNodes._DBColumn_DataKey;
			}
		}

		public void FromReader(object target, System.Data.IDataReader reader, int index) {
			var actual_target = (ST_NetworkWebNodes)target;
			// Like Caption, a DBNull DataKey throws here.
			var data = reader.GetString(index);
			actual_target._DBField_DataKey = data;
		}

		public object GetValue(object target) {
			var actual_target = (ST_NetworkWebNodes)target;
			return actual_target.DataKey;
		}

		public void SetValue(object target, object value) {
			var actual_target = (ST_NetworkWebNodes)target;
			actual_target.DataKey = (string)value;
		}
	}

	public class ST_NetworkWebNodes_FA_ST_NetworkWebNodes_Device : EPO.Database.Sql.Objects.IDBColumnAccess {
		public virtual EPO.Database.Sql.Objects.ExtendedColumn Column {
			get {
				return ST_NetworkWebNodes._DBColumn_Device;
			}
		}

		public void FromReader(object target, System.Data.IDataReader reader, int index) {
			var actual_target = (ST_NetworkWebNodes)target;
			// Like Caption, a DBNull Device throws here.
			var data = reader.GetString(index);
			actual_target._DBField_Device = data;
		}

		public object GetValue(object target) {
			var actual_target = (ST_NetworkWebNodes)target;
			return actual_target.Device;
		}

		public void SetValue(object target, object value) {
			var actual_target = (ST_NetworkWebNodes)target;
			actual_target.Device = (string)value;
		}
	}

	public class ST_NetworkWebNodes_FA_ST_NetworkWebNodes_Warning : EPO.Database.Sql.Objects.IDBColumnAccess {
		public virtual EPO.Database.Sql.Objects.ExtendedColumn Column {
			get {
				return ST_NetworkWebNodes._DBColumn_Warning;
			}
		}

		public void FromReader(object target, System.Data.IDataReader reader, int index) {
			var actual_target = (ST_NetworkWebNodes)target;
			System.Nullable<float> data;
			// IsDBNull is checked before GetFloat, which throws on DBNull, so a missing threshold
			// becomes null instead of 0.
			if (reader.IsDBNull(index))
				data = null;
			else
				data = reader.GetFloat(index);
			actual_target._DBField_Warning = data;
		}

		public object GetValue(object target) {
			var actual_target = (ST_NetworkWebNodes)target;
			// Returns a real null rather than a boxed empty float?, so callers can compare the
			// result with null.
			if (actual_target.Warning.HasValue == false)
				return null;
			else
				return actual_target.Warning.Value;
		}

		public void SetValue(object target, object value) {
			var actual_target = (ST_NetworkWebNodes)target;
			if (value == null)
				actual_target.Warning = null;
			else
				actual_target.Warning = (float?)value;
		}
	}

	public class ST_NetworkWebNodes_FA_ST_NetworkWebNodes_Critical : EPO.Database.Sql.Objects.IDBColumnAccess {
		public virtual EPO.Database.Sql.Objects.ExtendedColumn Column {
			get {
				return ST_NetworkWebNodes._DBColumn_Critical;
			}
		}

		public void FromReader(object target, System.Data.IDataReader reader, int index) {
			var actual_target = (ST_NetworkWebNodes)target;
			System.Nullable<float> data;
			// As with Warning, DBNull maps to null rather than 0.
			if (reader.IsDBNull(index))
				data = null;
			else
				data = reader.GetFloat(index);
			actual_target._DBField_Critical = data;
		}

		public object GetValue(object target) {
			var actual_target = (ST_NetworkWebNodes)target;
			if (actual_target.Critical.HasValue == false)
				return null;
			else
				return actual_target.Critical.Value;
		}

		public void SetValue(object target, object value) {
			var actual_target = (ST_NetworkWebNodes)target;
			if (value == null)
				actual_target.Critical = null;
			else
				actual_target.Critical = (float?)value;
		}
	}

	public class ST_NetworkWebNodes_FA_ST_NetworkWebNodes_StatusUpdateDelay : EPO.Database.Sql.Objects.IDBColumnAccess {
		public virtual EPO.Database.Sql.Objects.ExtendedColumn Column {
			get {
				return ST_NetworkWebNodes._DBColumn_StatusUpdateDelay;
			}
		}

		public void FromReader(object target, System.Data.IDataReader reader, int index) {
			var actual_target = (ST_NetworkWebNodes)target;
			System.Nullable<int> data;
			// DBNull becomes null; otherwise GetInt32 reads the delay.
			if (reader.IsDBNull(index))
				data = null;
			else
				data = reader.GetInt32(index);
			actual_target._DBField_StatusUpdateDelay = data;
		}

		public object GetValue(object target) {
			var actual_target = (ST_NetworkWebNodes)target;
			if (actual_target.StatusUpdateDelay.HasValue == false)
				return null;
			else
				return actual_target.StatusUpdateDelay.Value;
		}

		public void SetValue(object target, object value) {
			var actual_target = (ST_NetworkWebNodes)target;
			if (value == null)
				actual_target.StatusUpdateDelay = null;
			else
				actual_target.StatusUpdateDelay = (int?)value;
		}
	}
}
