namespace DBObject.Impl_DatabaseSchema {
// Left out of the build: repeats of the Id, Caption, Device and LowerWarning accessors of Impl_DatabaseSchema_ST_CommonProcessNodes.cs (built), and accessors of DataKey, UpperWarning and UpperCritical, which ST_CommonProcessNodes does not have.
#if LEFT_OUT
	/// <summary>
	/// Column accessor for ST_CommonProcessNodes.Id. Every accessor in this file casts its target
	/// to ST_CommonProcessNodes, so passing any other object throws InvalidCastException.
	/// </summary>
	public class ST_CommonProcessNodes_FA_ST_CommonProcessNodes_Id : EPO.Database.Sql.Objects.IDBColumnAccess {
		public virtual EPO.Database.Sql.Objects.ExtendedColumn Column {
			get {
				return ST_CommonProcessNodes._DBColumn_Id;
			}
		}

		/// <summary>
		/// Writes the backing field directly instead of the Id property, so loading a row neither
		/// marks the object dirty nor raises NotifyPropertyChanged.
		/// </summary>
		public void FromReader(object target, System.Data.IDataReader reader, int index) {
			var actual_target = (ST_CommonProcessNodes)target;
			// GetInt32 throws if the column holds DBNull; this accessor assumes Id is never null.
			var data = reader.GetInt32(index);
			actual_target._DBField_Id = data;
		}

		public object GetValue(object target) {
			var actual_target = (ST_CommonProcessNodes)target;
			return actual_target.Id;
		}

		/// <summary>
		/// Goes through the property so a change marks the row dirty and notifies listeners; the
		/// unboxing cast needs a boxed int, and null throws.
		/// </summary>
		public void SetValue(object target, object value) {
			var actual_target = (ST_CommonProcessNodes)target;
			actual_target.Id = (int)value;
		}
	}

	/// <summary>
	/// Column accessor for Caption. The string columns below follow the same pattern.
	/// </summary>
	public class ST_CommonProcessNodes_FA_ST_CommonProcessNodes_Caption : EPO.Database.Sql.Objects.IDBColumnAccess {
		public virtual EPO.Database.Sql.Objects.ExtendedColumn Column {
			get {
				return ST_CommonProcessNodes._DBColumn_Caption;
			}
		}

		/// <summary>
		/// GetString throws on DBNull, so a null Caption in the database fails the whole read
		/// rather than yielding null.
		/// </summary>
		public void FromReader(object target, System.Data.IDataReader reader, int index) {
			var actual_target = (ST_CommonProcessNodes)target;
			var data = reader.GetString(index);
			actual_target._DBField_Caption = data;
		}

		public object GetValue(object target) {
			var actual_target = (ST_CommonProcessNodes)target;
			return actual_target.Caption;
		}

		public void SetValue(object target, object value) {
			var actual_target = (ST_CommonProcessNodes)target;
			// A null value casts cleanly to a null string, so SetValue(target, null) clears
			// Caption.
			actual_target.Caption = (string)value;
		}
	}

	public class ST_CommonProcessNodes_FA_ST_CommonProcessNodes_DataKey : EPO.Database.Sql.Objects.IDBColumnAccess {
		public virtual EPO.Database.Sql.Objects.ExtendedColumn Column {
			get {
				return ST_CommonProcessNodes._DBColumn_DataKey;
			}
		}

		/// <summary>
		/// Loads straight into the field, skipping change tracking, as with every FromReader here.
		/// </summary>
		public void FromReader(object target, System.Data.IDataReader reader, int index) {
			var actual_target = (ST_CommonProcessNodes)target;
			var data = reader.GetString(index);
			actual_target._DBField_DataKey = data;
		}

		public object GetValue(object target) {
			var actual_target = (ST_CommonProcessNodes)target;
			return actual_target.DataKey;
		}

		public void SetValue(object target, object value) {
			var actual_target = (ST_CommonProcessNodes)target;
			actual_target.DataKey = (string)value;
		}
	}

	public class ST_CommonProcessNodes_FA_ST_CommonProcessNodes_Device : EPO.Database.Sql.Objects.IDBColumnAccess {
		public virtual EPO.Database.Sql.Objects.ExtendedColumn Column {
			get {
				return ST_CommonProcessNodes._DBColumn_Device;
			}
		}

		/// <summary>
		/// Like the other string reads, this throws if Device is DBNull.
		/// </summary>
		public void FromReader(object target, System.Data.IDataReader reader, int index) {
			var actual_target = (ST_CommonProcessNodes)target;
			var data = reader.GetString(index);
			actual_target._DBField_Device = data;
		}

		public object GetValue(object target) {
			var actual_target = (ST_CommonProcessNodes)target;
			return actual_target.Device;
		}

		public void SetValue(object target, object value) {
			var actual_target = (ST_CommonProcessNodes)target;
			actual_target.Device = (string)value;
		}
	}

	/// <summary>
	/// Accessor for a nullable float threshold. UpperCritical, LowerWarning, LowerCritical,
	/// MemoryWarning, MemoryCritical, CPUWarning and CPUCritical repeat this shape.
	/// </summary>
	public class ST_CommonProcessNodes_FA_ST_CommonProcessNodes_UpperWarning : EPO.Database.Sql.Objects.IDBColumnAccess {
		public virtual EPO.Database.Sql.Objects.ExtendedColumn Column {
			get {
				return ST_CommonProcessNodes._DBColumn_UpperWarning;
			}
		}

		public void FromReader(object target, System.Data.IDataReader reader, int index) {
			var actual_target = (ST_CommonProcessNodes)target;
			System.Nullable<float> data;
			// IsDBNull must be checked before GetFloat, which throws on DBNull; a missing
			// threshold becomes null instead of 0.
			if (reader.IsDBNull(index))
				data = null;
			else
				data = reader.GetFloat(index);
			actual_target._DBField_UpperWarning = data;
		}

		public object GetValue(object target) {
			var actual_target = (ST_CommonProcessNodes)target;
			// Returns a real null rather than a boxed empty float?, so callers see null for a
			// threshold that isn't set.
			if (actual_target.UpperWarning.HasValue == false)
				return null;
			else
				return actual_target.UpperWarning.Value;
		}

		/// <summary>
		/// The cast to float? unboxes only a boxed float; a boxed double or int such as 5.0 or 5
		/// throws InvalidCastException.
		/// </summary>
		public void SetValue(object target, object value) {
			var actual_target = (ST_CommonProcessNodes)target;
			if (value == null)
				actual_target.UpperWarning = null;
			else
				actual_target.UpperWarning = (float?)value;
		}
	}

	public class ST_CommonProcessNodes_FA_ST_CommonProcessNodes_UpperCritical : EPO.Database.Sql.Objects.IDBColumnAccess {
		public virtual EPO.Database.Sql.Objects.ExtendedColumn Column {
			get {
				return ST_CommonProcessNodes._DBColumn_UpperCritical;
			}
		}

		/// <summary>
		/// As with UpperWarning, DBNull maps to null and the row is loaded without setting the
		/// dirty flag.
		/// </summary>
		public void FromReader(object target, System.Data.IDataReader reader, int index) {
			var actual_target = (ST_CommonProcessNodes)target;
			System.Nullable<float> data;
			if (reader.IsDBNull(index))
				data = null;
			else
				data = reader.GetFloat(index);
			actual_target._DBField_UpperCritical = data;
		}

		public object GetValue(object target) {
			var actual_target = (ST_CommonProcessNodes)target;
			if (actual_target.UpperCritical.HasValue == false)
				return null;
			else
				return actual_target.UpperCritical.Value;
		}

		public void SetValue(object target, object value) {
			var actual_target = (ST_CommonProcessNodes)target;
			if (value == null)
				actual_target.UpperCritical = null;
			else
				actual_target.UpperCritical = (float?)value;
		}
	}

	public class ST_CommonProcessNodes_FA_ST_CommonProcessNodes_LowerWarning : EPO.Database.Sql.Objects.IDBColumnAccess {
		public virtual EPO.Database.Sql.Objects.ExtendedColumn Column {
			get {
				return ST_CommonProcessNodes._DBColumn_LowerWarning;
			}
		}

		/// <summary>
		/// DBNull maps to null, so an unset lower bound is kept apart from 0.
		/// </summary>
		public void FromReader(object target, System.Data.IDataReader reader, int index) {
			var actual_target = (ST_CommonProcessNodes)target;
			System.Nullable<float> data;
			if (reader.IsDBNull(index))
				data = null;
			else
				data = reader.GetFloat(index);
			actual_target._DBField_LowerWarning = data;
		}

		public object GetValue(object target) {
			var actual_target = (ST_CommonProcessNodes)target;
			if (actual_target.LowerWarning.HasValue == false)
				return null;
			else
				return actual_target.LowerWarning.Value;
		}

		public void SetValue(object target, object value) {
			var actual_target = (ST_CommonProcessNodes)target;
			if (value == null)
				actual_target.LowerWarning = null;
			else
				actual_target.LowerWarning = (float?)value;
		}
	}
#endif

	public class ST_CommonProcessNodes_FA_ST_CommonProcessNodes_LowerCritical : EPO.Database.Sql.Objects.IDBColumnAccess {
		public virtual EPO.Database.Sql.Objects.ExtendedColumn Column {
			get {
				return ST_CommonProcessNodes._DBColumn_LowerCritical;
			}
		}

		public void FromReader(object target, System.Data.IDataReader reader, int index) {
			var actual_target = (ST_CommonProcessNodes)target;
			System.Nullable<float> data;
			if (reader.IsDBNull(index))
				data = null;
			else
				data = reader.GetFloat(index);
			actual_target._DBField_LowerCritical = data;
		}

		public object GetValue(object target) {
			var actual_target = (ST_CommonProcessNodes)target;
			if (actual_target.LowerCritical.HasValue == false)
				return null;
			else
				return actual_target.LowerCritical.Value;
		}

		public void SetValue(object target, object value) {
			var actual_target = (ST_CommonProcessNodes)target;
			if (value == null)
				actual_target.LowerCritical = null;
			else
				actual_target.LowerCritical = (float?)value;
		}
	}

	public class ST_CommonProcessNodes_FA_ST_CommonProcessNodes_MemoryWarning : EPO.Database.Sql.Objects.IDBColumnAccess {
		public virtual EPO.Database.Sql.Objects.ExtendedColumn Column {
			get {
				return ST_CommonProcessNodes._DBColumn_MemoryWarning;
			}
		}

		/// <summary>
		/// Memory thresholds are read as nullable floats, with the same null handling as the other
		/// thresholds.
		/// </summary>
		public void FromReader(object target, System.Data.IDataReader reader, int index) {
			var actual_target = (ST_CommonProcessNodes)target;
			System.Nullable<float> data;
			if (reader.IsDBNull(index))
				data = null;
			else
				data = reader.GetFloat(index);
			actual_target._DBField_MemoryWarning = data;
		}

		public object GetValue(object target) {
			var actual_target = (ST_CommonProcessNodes)target;
			if (actual_target.MemoryWarning.HasValue == false)
				return null;
			else
				return actual_target.MemoryWarning.Value;
		}

		public void SetValue(object target, object value) {
			var actual_target = (ST_CommonProcessNodes)target;
			if (value == null)
				actual_target.MemoryWarning = null;
			else
				actual_target.MemoryWarning = (float?)value;
		}
	}

	public class ST_CommonProcessNodes_FA_ST_CommonProcessNodes_MemoryCritical : EPO.Database.Sql.Objects.IDBColumnAccess {
		public virtual EPO.Database.Sql.Objects.ExtendedColumn Column {
			get {
				return ST_CommonProcessNodes._DBColumn_MemoryCritical;
			}
		}

		public void FromReader(object target, System.Data.IDataReader reader, int index) {
			var actual_target = (ST_CommonProcessNodes)target;
			System.Nullable<float> data;
			if (reader.IsDBNull(index))
				data = null;
			else
				data = reader.GetFloat(index);
			actual_target._DBField_MemoryCritical = data;
		}

		public object GetValue(object target) {
			var actual_target = (ST_CommonProcessNodes)target;
			if (actual_target.MemoryCritical.HasValue == false)
				return null;
			else
				return actual_target.MemoryCritical.Value;
		}

		public void SetValue(object target, object value) {
			var actual_target = (ST_CommonProcessNodes)target;
			if (value == null)
				actual_target.MemoryCritical = null;
			else
				actual_target.MemoryCritical = (float?)value;
		}
	}

	public class ST_CommonProcessNodes_FA_ST_CommonProcessNodes_CPUWarning : EPO.Database.Sql.Objects.IDBColumnAccess {
		public virtual EPO.Database.Sql.Objects.ExtendedColumn Column {
			get {
				return ST_CommonProcessNodes._DBColumn_CPUWarning;
			}
		}

		/// <summary>
		/// CPU thresholds are read as nullable floats, with the same null handling as the other
		/// thresholds.
		/// </summary>
		public void FromReader(object target, System.Data.IDataReader reader, int index) {
			var actual_target = (ST_CommonProcessNodes)target;
			System.Nullable<float> data;
			if (reader.IsDBNull(index))
				data = null;
			else
				data = reader.GetFloat(index);
			actual_target._DBField_CPUWarning = data;
		}

		public object GetValue(object target) {
			var actual_target = (ST_CommonProcessNodes)target;
			if (actual_target.CPUWarning.HasValue == false)
				return null;
			else
				return actual_target.CPUWarning.Value;
		}

		public void SetValue(object target, object value) {
			var actual_target = (ST_CommonProcessNodes)target;
			if (value == null)
				actual_target.CPUWarning = null;
			else
				actual_target.CPUWarning = (float?)value;
		}
	}

	public class ST_CommonProcessNodes_FA_ST_CommonProcessNodes_CPUCritical : EPO.Database.Sql.Objects.IDBColumnAccess {
		public virtual EPO.Database.Sql.Objects.ExtendedColumn Column {
			get {
				return ST_CommonProcessNodes._DBColumn_CPUCritical;
			}
		}

		public void FromReader(object target, System.Data.IDataReader reader, int index) {
			var actual_target = (ST_CommonProcessNodes)target;
			System.Nullable<float> data;
			if (reader.IsDBNull(index))
				data = null;
			else
				data = reader.GetFloat(index);
			actual_target._DBField_CPUCritical = data;
		}

		public object GetValue(object target) {
			var actual_target = (ST_CommonProcessNodes)target;
			if (actual_target.CPUCritical.HasValue == false)
				return null;
			else
				return actual_target.CPUCritical.Value;
		}

		public void SetValue(object target, object value) {
			var actual_target = (ST_CommonProcessNodes)target;
			if (value == null)
				actual_target.CPUCritical = null;
			else
				actual_target.CPUCritical = (float?)value;
		}
	}

	/// <summary>
	/// Accessor for a non-null boolean flag; PropagateCPU and PropagateInstances follow the same
	/// pattern.
	/// </summary>
	public class ST_CommonProcessNodes_FA_ST_CommonProcessNodes_PropagateMemory : EPO.Database.Sql.Objects.IDBColumnAccess {
		public virtual EPO.Database.Sql.Objects.ExtendedColumn Column {
			get {
				return ST_CommonProcessNodes._DBColumn_PropagateMemory;
			}
		}

		public void FromReader(object target, System.Data.IDataReader reader, int index) {
			var actual_target = (ST_CommonProcessNodes)target;
			// GetBoolean throws on DBNull, so this column must be non-null.
			var data = reader.GetBoolean(index);
			actual_target._DBField_PropagateMemory = data;
		}

		public object GetValue(object target) {
			var actual_target = (ST_CommonProcessNodes)target;
			return actual_target.PropagateMemory;
		}

		public void SetValue(object target, object value) {
			var actual_target = (ST_CommonProcessNodes)target;
			// Unboxing a null here throws NullReferenceException; the flag can't be cleared to
			// null.
			actual_target.PropagateMemory = (bool)value;
		}
	}

	public class ST_CommonProcessNodes_FA_ST_CommonProcessNodes_PropagateCPU : EPO.Database.Sql.Objects.IDBColumnAccess {
		public virtual EPO.Database.Sql.Objects.ExtendedColumn Column {
			get {
				return ST_CommonProcessNodes._DBColumn_PropagateCPU;
			}
		}

		public void FromReader(object target, System.Data.IDataReader reader, int index) {
			var actual_target = (ST_CommonProcessNodes)target;
			var data = reader.GetBoolean(index);
			actual_target._DBField_PropagateCPU = data;
		}

		public object GetValue(object target) {
			var actual_target = (ST_CommonProcessNodes)target;
			return actual_target.PropagateCPU;
		}

		public void SetValue(object target, object value) {
			var actual_target = (ST_CommonProcessNodes)target;
			actual_target.PropagateCPU = (bool)value;
		}
	}

	public class ST_CommonProcessNodes_FA_ST_CommonProcessNodes_PropagateInstances : EPO.Database.Sql.Objects.IDBColumnAccess {
		public virtual EPO.Database.Sql.Objects.ExtendedColumn Column {
			get {
				return ST_CommonProcessNodes._DBColumn_PropagateInstances;
			}
		}

		public void FromReader(object target, System.Data.IDataReader reader, int index) {
			var actual_target = (ST_CommonProcessNodes)target;
			var data = reader.GetBoolean(index);
			actual_target._DBField_PropagateInstances = data;
		}

		public object GetValue(object target) {
			var actual_target = (ST_CommonProcessNodes)target;
			return actual_target.PropagateInstances;
		}

		public void SetValue(object target, object value) {
			var actual_target = (ST_CommonProcessNodes)target;
			actual_target.PropagateInstances = (bool)value;
		}
	}

	/// <summary>
	/// Nullable int accessor: DBNull becomes null, and SetValue accepts only null or a boxed int.
	/// </summary>
	public class ST_CommonProcessNodes_FA_ST_CommonProcessNodes_StatusUpdateDelay : EPO.Database.Sql.Objects.IDBColumnAccess {
		public virtual EPO.Database.Sql.Objects.ExtendedColumn Column {
			get {
				return ST_CommonProcessNodes._DBColumn_StatusUpdateDelay;
			}
		}

		public void FromReader(object target, System.Data.IDataReader reader, int index) {
			var actual_target = (ST_CommonProcessNodes)target;
			System.Nullable<int> data;
			if (reader.IsDBNull(index))
				data = null;
			else
				data = reader.GetInt32(index);
			actual_target._DBField_StatusUpdateDelay = data;
		}

		public object GetValue(object target) {
			var actual_target = (ST_CommonProcessNodes)target;
			if (actual_target.StatusUpdateDelay.HasValue == false)
				return null;
			else
				return actual_target.StatusUpdateDelay.Value;
		}

		public void SetValue(object target, object value) {
			var actual_target = (ST_CommonProcessNodes)target;
			if (value == null)
				actual_target.StatusUpdateDelay = null;
			else
				actual_target.StatusUpdateDelay = (int?)value;
		}
	}
}
