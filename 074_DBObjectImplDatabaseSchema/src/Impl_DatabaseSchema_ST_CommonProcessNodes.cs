/*
 * Maps rows of the ST_CommonProcessNodes table onto a change-tracking object, and supplies
 * per-column accessor objects that move values between a data reader, the object's backing fields
 * and boxed values. Static ExtendedColumn handles are looked up once by table and column name.
 * GetColumnAccess matches a requested column against those handles and returns a fresh accessor.
 * Accessors load a row by writing backing fields directly, while their SetValue goes through the
 * properties, which mark the object dirty and raise change notifications. UpdateAllForeignKeys
 * swaps a provisional Id for a resolved one through an IDTracer, and a further group of accessors
 * serves ST_WindowsSessionNodes in the same shape.
 */
namespace DBObject.Impl_DatabaseSchema
{
	using System;
	using System.Data;
	using EPO.Framework.Objects;
	using EPO.Database.Sql;
	using EPO.Database.Sql.Objects;
	using EPO.Database.Sql.Queries;





	#region ST_WindowsSessionNodes FieldAccessors

	/// <summary>
	/// Accessor for the nullable float Critical column of ST_WindowsSessionNodes; it pairs the
	/// column handle with read, get and set operations on a target passed as object, which must be
	/// an ST_WindowsSessionNodes or the cast throws InvalidCastException.
	/// </summary>
	public class ST_WindowsSessionNodes_FA_ST_WindowsSessionNodes_Critical : IDBColumnAccess
	{
		/// <summary>
		/// Returns the shared static handle, so comparisons against the class's own column fields
		/// match by the same instance.
		/// </summary>
		public virtual ExtendedColumn Column { get { return ST_WindowsSessionNodes._DBColumn_Critical; } }

		public void FromReader(object target, IDataReader reader, int index)
		{
			ST_WindowsSessionNodes o = (ST_WindowsSessionNodes)target;
			// Writes the backing field rather than the property, so loading a row skips the
			// setter's work. A DBNull cell is turned into null before GetFloat is ever called on
			// it.
			o._DBField_Critical = reader.IsDBNull(index) ? (float? )null : reader.GetFloat(index);
		}

		public object GetValue(object target)
		{
			ST_WindowsSessionNodes o = (ST_WindowsSessionNodes)target;
			// An empty value comes back as a null reference and a present one as a boxed float,
			// e.g. 1.5f is returned as a boxed Single.
			return o.Critical.HasValue ? o.Critical.Value : (object)null;
		}

		public void SetValue(object target, object value)
		{
			ST_WindowsSessionNodes o = (ST_WindowsSessionNodes)target;
			// The cast unboxes, so only a boxed float is accepted: a boxed 2.5f gives 2.5f, while
			// a boxed double 2.5 throws InvalidCastException. Assignment goes through the
			// property, not the field.
			o.Critical = value == null ? (float? )null : (float? )value;
		}
	}


	/// <summary>
	/// Same read, get and set pattern as the Critical accessor, applied to the LowerWarning column.
	/// </summary>
	public class ST_WindowsSessionNodes_FA_ST_WindowsSessionNodes_LowerWarning : IDBColumnAccess
	{
		public virtual ExtendedColumn Column { get { return ST_WindowsSessionNodes._DBColumn_LowerWarning; } }

		public void FromReader(object target, IDataReader reader, int index)
		{
			ST_WindowsSessionNodes o = (ST_WindowsSessionNodes)target;
			o._DBField_LowerWarning = reader.IsDBNull(index) ? (float? )null : reader.GetFloat(index);
		}

		public object GetValue(object target)
		{
			ST_WindowsSessionNodes o = (ST_WindowsSessionNodes)target;
			return o.LowerWarning.HasValue ? o.LowerWarning.Value : (object)null;
		}

		public void SetValue(object target, object value)
		{
			ST_WindowsSessionNodes o = (ST_WindowsSessionNodes)target;
			o.LowerWarning = value == null ? (float? )null : (float? )value;
		}
	}


	/// <summary>
	/// Same pattern for the LowerCritical column.
	/// </summary>
	public class ST_WindowsSessionNodes_FA_ST_WindowsSessionNodes_LowerCritical : IDBColumnAccess
	{
		public virtual ExtendedColumn Column { get { return ST_WindowsSessionNodes._DBColumn_LowerCritical; } }

		public void FromReader(object target, IDataReader reader, int index)
		{
			ST_WindowsSessionNodes o = (ST_WindowsSessionNodes)target;
			o._DBField_LowerCritical = reader.IsDBNull(index) ? (float? )null : reader.GetFloat(index);
		}

		public object GetValue(object target)
		{
			ST_WindowsSessionNodes o = (ST_WindowsSessionNodes)target;
			return o.LowerCritical.HasValue ? o.LowerCritical.Value : (object)null;
		}

		public void SetValue(object target, object value)
		{
			ST_WindowsSessionNodes o = (ST_WindowsSessionNodes)target;
			o.LowerCritical = value == null ? (float? )null : (float? )value;
		}
	}


	/// <summary>
	/// Nullable int variant of the pattern, for StatusUpdateDelay.
	/// </summary>
	public class ST_WindowsSessionNodes_FA_ST_WindowsSessionNodes_StatusUpdateDelay : IDBColumnAccess
	{
		public virtual ExtendedColumn Column { get { return ST_WindowsSessionNodes._DBColumn_StatusUpdateDelay; } }

		public void FromReader(object target, IDataReader reader, int index)
		{
			ST_WindowsSessionNodes o = (ST_WindowsSessionNodes)target;
			// DBNull becomes null; any other cell is read with GetInt32.
			o._DBField_StatusUpdateDelay = reader.IsDBNull(index) ? (int? )null : reader.GetInt32(index);
		}

		public object GetValue(object target)
		{
			ST_WindowsSessionNodes o = (ST_WindowsSessionNodes)target;
			return o.StatusUpdateDelay.HasValue ? o.StatusUpdateDelay.Value : (object)null;
		}

		public void SetValue(object target, object value)
		{
			ST_WindowsSessionNodes o = (ST_WindowsSessionNodes)target;
			// Needs a boxed int: a boxed long 5L throws InvalidCastException rather than being
			// narrowed.
			o.StatusUpdateDelay = value == null ? (int? )null : (int? )value;
		}
	}

	#endregion

	#region ST_CommonProcessNodes

	/// <summary>
	/// Concrete record for one ST_CommonProcessNodes row. It holds one backing field per column and
	/// overrides the base class's properties to add change tracking, and it resolves columns to
	/// their accessors.
	/// </summary>
	[Serializable]
	[ShortTypeName("DatabaseSchema.ST_CommonProcessNodes")]
	public sealed class ST_CommonProcessNodes : DatabaseSchema.ST_CommonProcessNodes
	{
		/// <summary>
		/// Column handles are resolved once, at type initialization, from the table and column
		/// names. GetColumnAccess and every accessor's Column property refer to these same
		/// instances.
		/// </summary>
		internal static ExtendedColumn _DBColumn_Id = DBObject<DatabaseSchema.ST_CommonProcessNodes>.FindColumn("ST_CommonProcessNodes", "Id");
		internal static ExtendedColumn _DBColumn_Caption = DBObject<DatabaseSchema.ST_CommonProcessNodes>.FindColumn("ST_CommonProcessNodes", "Caption");
		internal static ExtendedColumn _DBColumn_Device = DBObject<DatabaseSchema.ST_CommonProcessNodes>.FindColumn("ST_CommonProcessNodes", "Device");
		internal static ExtendedColumn _DBColumn_Process = DBObject<DatabaseSchema.ST_CommonProcessNodes>.FindColumn("ST_CommonProcessNodes", "Process");
		internal static ExtendedColumn _DBColumn_Warning = DBObject<DatabaseSchema.ST_CommonProcessNodes>.FindColumn("ST_CommonProcessNodes", "Warning");
		internal static ExtendedColumn _DBColumn_Critical = DBObject<DatabaseSchema.ST_CommonProcessNodes>.FindColumn("ST_CommonProcessNodes", "Critical");
		internal static ExtendedColumn _DBColumn_LowerWarning = DBObject<DatabaseSchema.ST_CommonProcessNodes>.FindColumn("ST_CommonProcessNodes", "LowerWarning");
		internal static ExtendedColumn _DBColumn_LowerCritical = DBObject<DatabaseSchema.ST_CommonProcessNodes>.FindColumn("ST_CommonProcessNodes", "LowerCritical");
		internal static ExtendedColumn _DBColumn_MemoryWarning = DBObject<DatabaseSchema.ST_CommonProcessNodes>.FindColumn("ST_CommonProcessNodes", "MemoryWarning");
		internal static ExtendedColumn _DBColumn_MemoryCritical = DBObject<DatabaseSchema.ST_CommonProcessNodes>.FindColumn("ST_CommonProcessNodes", "MemoryCritical");
		internal static ExtendedColumn _DBColumn_CPUWarning = DBObject<DatabaseSchema.ST_CommonProcessNodes>.FindColumn("ST_CommonProcessNodes", "CPUWarning");
		internal static ExtendedColumn _DBColumn_CPUCritical = DBObject<DatabaseSchema.ST_CommonProcessNodes>.FindColumn("ST_CommonProcessNodes", "CPUCritical");
		internal static ExtendedColumn _DBColumn_PropagateMemory = DBObject<DatabaseSchema.ST_CommonProcessNodes>.FindColumn("ST_CommonProcessNodes", "PropagateMemory");
		internal static ExtendedColumn _DBColumn_PropagateCPU = DBObject<DatabaseSchema.ST_CommonProcessNodes>.FindColumn("ST_CommonProcessNodes", "PropagateCPU");
		internal static ExtendedColumn _DBColumn_PropagateInstances = DBObject<DatabaseSchema.ST_CommonProcessNodes>.FindColumn("ST_CommonProcessNodes", "PropagateInstances");
		internal static ExtendedColumn _DBColumn_StatusUpdateDelay = DBObject<DatabaseSchema.ST_CommonProcessNodes>.FindColumn("ST_CommonProcessNodes", "StatusUpdateDelay");

		/// <summary>
		/// Backing fields are internal so the accessor classes in this assembly can fill them
		/// during a read without running the setters. Nullable value types let an absent number be
		/// held as null.
		/// </summary>
		internal int _DBField_Id;
		internal string _DBField_Caption;
		internal string _DBField_Device;
		internal string _DBField_Process;
		internal float? _DBField_Warning;
		internal float? _DBField_Critical;
		internal float? _DBField_LowerWarning;
		internal float? _DBField_LowerCritical;
		internal float? _DBField_MemoryWarning;
		internal float? _DBField_MemoryCritical;
		internal float? _DBField_CPUWarning;
		internal float? _DBField_CPUCritical;
		internal bool _DBField_PropagateMemory;
		internal bool _DBField_PropagateCPU;
		internal bool _DBField_PropagateInstances;
		internal int? _DBField_StatusUpdateDelay;
		#region Accessor methods
		[Field]
		public override int Id
		{
			get
			{
				return this._DBField_Id;
			}

			set
			{
				// An equal value returns early, so a no-op assignment neither marks the row dirty
				// nor raises a notification.
				if (this._DBField_Id == value) return;
				this._DBField_Id = value;
				// SetDirty runs before the notification, so a listener reacting to "Id" already
				// sees the effect of SetDirty.
				SetDirty();
				NotifyPropertyChanged("Id");
			}
		}

		[Field]
		public override string Caption
		{
			get
			{
				return this._DBField_Caption;
			}

			set
			{
				// object.Equals compares string contents, and null with null, so assigning an
				// equal "a" over "a" does nothing.
				if (object.Equals(this._DBField_Caption, value)) return;
				this._DBField_Caption = value;
				SetDirty();
				NotifyPropertyChanged("Caption");
			}
		}

		[Field]
		public override string Device
		{
			get
			{
				return this._DBField_Device;
			}

			set
			{
				if (object.Equals(this._DBField_Device, value)) return;
				this._DBField_Device = value;
				SetDirty();
				NotifyPropertyChanged("Device");
			}
		}

		[Field]
		public override string Process
		{
			get
			{
				return this._DBField_Process;
			}

			set
			{
				if (object.Equals(this._DBField_Process, value)) return;
				this._DBField_Process = value;
				SetDirty();
				NotifyPropertyChanged("Process");
			}
		}

		[Field]
		public override float? Warning
		{
			get
			{
				return this._DBField_Warning;
			}

			set
			{
				// Both sides are boxed for the comparison, so null equals null, and a stored NaN
				// equals a new NaN because Single.Equals treats NaN as equal to itself; either
				// assignment returns here.
				if (object.Equals(this._DBField_Warning, value)) return;
				// HasWarning is sampled before the field changes and read again after it. Its own
				// notification is raised only when the two readings differ, after the notification
				// for Warning itself.
				var bNotifyHasValue = this.HasWarning;
				this._DBField_Warning = value;
				SetDirty();
				NotifyPropertyChanged("Warning");
				if (bNotifyHasValue == this.HasWarning) return;
				NotifyPropertyChanged("HasWarning");
			}
		}

		[Field]
		public override float? Critical
		{
			get
			{
				return this._DBField_Critical;
			}

			set
			{
				if (object.Equals(this._DBField_Critical, value)) return;
				// Same before/after sampling as Warning, applied to HasCritical.
				var bNotifyHasValue = this.HasCritical;
				this._DBField_Critical = value;
				SetDirty();
				NotifyPropertyChanged("Critical");
				if (bNotifyHasValue == this.HasCritical) return;
				NotifyPropertyChanged("HasCritical");
			}
		}

		[Field]
		public override float? LowerWarning
		{
			get
			{
				return this._DBField_LowerWarning;
			}

			set
			{
				if (object.Equals(this._DBField_LowerWarning, value)) return;
				// HasLowerWarning is compared across the assignment; only a change in it raises
				// its notification.
				var bNotifyHasValue = this.HasLowerWarning;
				this._DBField_LowerWarning = value;
				SetDirty();
				NotifyPropertyChanged("LowerWarning");
				if (bNotifyHasValue == this.HasLowerWarning) return;
				NotifyPropertyChanged("HasLowerWarning");
			}
		}

		[Field]
		public override float? LowerCritical
		{
			get
			{
				return this._DBField_LowerCritical;
			}

			set
			{
				if (object.Equals(this._DBField_LowerCritical, value)) return;
				// HasLowerCritical is compared across the assignment in the same way.
				var bNotifyHasValue = this.HasLowerCritical;
				this._DBField_LowerCritical = value;
				SetDirty();
				NotifyPropertyChanged("LowerCritical");
				if (bNotifyHasValue == this.HasLowerCritical) return;
				NotifyPropertyChanged("HasLowerCritical");
			}
		}

		[Field]
		public override float? MemoryWarning
		{
			get
			{
				return this._DBField_MemoryWarning;
			}

			set
			{
				if (object.Equals(this._DBField_MemoryWarning, value)) return;
				// HasMemoryWarning is compared across the assignment in the same way.
				var bNotifyHasValue = this.HasMemoryWarning;
				this._DBField_MemoryWarning = value;
				SetDirty();
				NotifyPropertyChanged("MemoryWarning");
				if (bNotifyHasValue == this.HasMemoryWarning) return;
				NotifyPropertyChanged("HasMemoryWarning");
			}
		}

		[Field]
		public override float? MemoryCritical
		{
			get
			{
				return this._DBField_MemoryCritical;
			}

			set
			{
				if (object.Equals(this._DBField_MemoryCritical, value)) return;
				// HasMemoryCritical is compared across the assignment in the same way.
				var bNotifyHasValue = this.HasMemoryCritical;
				this._DBField_MemoryCritical = value;
				SetDirty();
				NotifyPropertyChanged("MemoryCritical");
				if (bNotifyHasValue == this.HasMemoryCritical) return;
				NotifyPropertyChanged("HasMemoryCritical");
			}
		}

		[Field]
		public override float? CPUWarning
		{
			get
			{
				return this._DBField_CPUWarning;
			}

			set
			{
				if (object.Equals(this._DBField_CPUWarning, value)) return;
				// HasCPUWarning is compared across the assignment in the same way.
				var bNotifyHasValue = this.HasCPUWarning;
				this._DBField_CPUWarning = value;
				SetDirty();
				NotifyPropertyChanged("CPUWarning");
				if (bNotifyHasValue == this.HasCPUWarning) return;
				NotifyPropertyChanged("HasCPUWarning");
			}
		}

		[Field]
		public override float? CPUCritical
		{
			get
			{
				return this._DBField_CPUCritical;
			}

			set
			{
				if (object.Equals(this._DBField_CPUCritical, value)) return;
				// HasCPUCritical is compared across the assignment in the same way.
				var bNotifyHasValue = this.HasCPUCritical;
				this._DBField_CPUCritical = value;
				SetDirty();
				NotifyPropertyChanged("CPUCritical");
				if (bNotifyHasValue == this.HasCPUCritical) return;
				NotifyPropertyChanged("HasCPUCritical");
			}
		}

		[Field]
		public override bool PropagateMemory
		{
			get
			{
				return this._DBField_PropagateMemory;
			}

			set
			{
				// Plain bool equality suffices here; these flags have no paired Has property to
				// re-notify.
				if (this._DBField_PropagateMemory == value) return;
				this._DBField_PropagateMemory = value;
				SetDirty();
				NotifyPropertyChanged("PropagateMemory");
			}
		}

		[Field]
		public override bool PropagateCPU
		{
			get
			{
				return this._DBField_PropagateCPU;
			}

			set
			{
				if (this._DBField_PropagateCPU == value) return;
				this._DBField_PropagateCPU = value;
				SetDirty();
				NotifyPropertyChanged("PropagateCPU");
			}
		}

		[Field]
		public override bool PropagateInstances
		{
			get
			{
				return this._DBField_PropagateInstances;
			}

			set
			{
				if (this._DBField_PropagateInstances == value) return;
				this._DBField_PropagateInstances = value;
				SetDirty();
				NotifyPropertyChanged("PropagateInstances");
			}
		}

		[Field]
		public override int? StatusUpdateDelay
		{
			get
			{
				return this._DBField_StatusUpdateDelay;
			}

			set
			{
				// Nullable int uses the same boxed comparison as the floats, so null over null, or
				// 30 over 30, is a no-op.
				if (object.Equals(this._DBField_StatusUpdateDelay, value)) return;
				// HasStatusUpdateDelay is compared across the assignment; only a change in it
				// raises its notification.
				var bNotifyHasValue = this.HasStatusUpdateDelay;
				this._DBField_StatusUpdateDelay = value;
				SetDirty();
				NotifyPropertyChanged("StatusUpdateDelay");
				if (bNotifyHasValue == this.HasStatusUpdateDelay) return;
				NotifyPropertyChanged("HasStatusUpdateDelay");
			}
		}


		#endregion

		#region Dynamic insertion
		/// <summary>
		/// Tests c against the sixteen column handles in declaration order and returns a new
		/// accessor on every call, never a cached one. A column that matches none of them, such as
		/// a column from another table, yields null.
		/// </summary>
		public override IDBColumnAccess GetColumnAccess(Column c)
		{
			if (_DBColumn_Id.Equals(c)) return new ST_CommonProcessNodes_FA_ST_CommonProcessNodes_Id();

			if (_DBColumn_Caption.Equals(c)) return new ST_CommonProcessNodes_FA_ST_CommonProcessNodes_Caption();

			if (_DBColumn_Device.Equals(c)) return new ST_CommonProcessNodes_FA_ST_CommonProcessNodes_Device();

			if (_DBColumn_Process.Equals(c)) return new ST_CommonProcessNodes_FA_ST_CommonProcessNodes_Process();

			if (_DBColumn_Warning.Equals(c)) return new ST_CommonProcessNodes_FA_ST_CommonProcessNodes_Warning();

			if (_DBColumn_Critical.Equals(c)) return new ST_CommonProcessNodes_FA_ST_CommonProcessNodes_Critical();

			if (_DBColumn_LowerWarning.Equals(c)) return new ST_CommonProcessNodes_FA_ST_CommonProcessNodes_LowerWarning();

			if (_DBColumn_LowerCritical.Equals(c)) return new ST_CommonProcessNodes_FA_ST_CommonProcessNodes_LowerCritical();

			if (_DBColumn_MemoryWarning.Equals(c)) return new ST_CommonProcessNodes_FA_ST_CommonProcessNodes_MemoryWarning();

			if (_DBColumn_MemoryCritical.Equals(c)) return new ST_CommonProcessNodes_FA_ST_CommonProcessNodes_MemoryCritical();

			if (_DBColumn_CPUWarning.Equals(c)) return new ST_CommonProcessNodes_FA_ST_CommonProcessNodes_CPUWarning();

			if (_DBColumn_CPUCritical.Equals(c)) return new ST_CommonProcessNodes_FA_ST_CommonProcessNodes_CPUCritical();

			if (_DBColumn_PropagateMemory.Equals(c)) return new ST_CommonProcessNodes_FA_ST_CommonProcessNodes_PropagateMemory();

			if (_DBColumn_PropagateCPU.Equals(c)) return new ST_CommonProcessNodes_FA_ST_CommonProcessNodes_PropagateCPU();

			if (_DBColumn_PropagateInstances.Equals(c)) return new ST_CommonProcessNodes_FA_ST_CommonProcessNodes_PropagateInstances();

			if (_DBColumn_StatusUpdateDelay.Equals(c)) return new ST_CommonProcessNodes_FA_ST_CommonProcessNodes_StatusUpdateDelay();

			return null;
		}
		#endregion

		#region Foreign key updates
		/// <summary>
		/// Runs the base class's foreign-key pass first, then treats this row's own Id as a value
		/// that may still be provisional. The result is false if either the base pass or this step
		/// fails, and a success in one step does not mask a failure in the other.
		/// </summary>
		public override bool UpdateAllForeignKeys(EPO.Interfaces.Database.IDTracer idTracer)
		{
			bool bSuccess = base.UpdateAllForeignKeys(idTracer);
			int id;
			var FKValue_Id = Id;
			// Only a fake id needs translating; a real Id is left as it is and does not change the
			// result.
			if (EPO.Interfaces.Database.IDTracer.IsFakeId(FKValue_Id))
			{
				// If the tracer has no real id yet, the fake Id is kept and false is returned.
				// Otherwise the real id is assigned through the Id setter, which marks the row
				// dirty and raises "Id" if the value differs.
				if (!idTracer.IsRealIdKnown(FKValue_Id, out id)) bSuccess = false;
				else Id = id;
			}
			return bSuccess;
		}
		#endregion
	}

	#endregion

	#region ST_CommonProcessNodes FieldAccessors

	/// <summary>
	/// Accessor for the Id column of ST_CommonProcessNodes; unlike the nullable accessors it has no
	/// null path.
	/// </summary>
	public class ST_CommonProcessNodes_FA_ST_CommonProcessNodes_Id : IDBColumnAccess
	{
		public virtual ExtendedColumn Column { get { return ST_CommonProcessNodes._DBColumn_Id; } }

		public void FromReader(object target, IDataReader reader, int index)
		{
			ST_CommonProcessNodes o = (ST_CommonProcessNodes)target;
			// Read with GetInt32 and no IsDBNull test, so the column is handled as always holding
			// a value.
			o._DBField_Id = reader.GetInt32(index);
		}

		public object GetValue(object target)
		{
			ST_CommonProcessNodes o = (ST_CommonProcessNodes)target;
			return o.Id;
		}

		public void SetValue(object target, object value)
		{
			ST_CommonProcessNodes o = (ST_CommonProcessNodes)target;
			// The unboxing cast accepts a boxed int. A null value throws NullReferenceException,
			// and a boxed long throws InvalidCastException.
			o.Id = (int)value;
		}
	}


	/// <summary>
	/// Accessor for the Caption string column.
	/// </summary>
	public class ST_CommonProcessNodes_FA_ST_CommonProcessNodes_Caption : IDBColumnAccess
	{
		public virtual ExtendedColumn Column { get { return ST_CommonProcessNodes._DBColumn_Caption; } }

		public void FromReader(object target, IDataReader reader, int index)
		{
			ST_CommonProcessNodes o = (ST_CommonProcessNodes)target;
			// Read with GetString and no IsDBNull test, unlike the float accessors, and stored
			// straight into the field.
			o._DBField_Caption = reader.GetString(index);
		}

		public object GetValue(object target)
		{
			ST_CommonProcessNodes o = (ST_CommonProcessNodes)target;
			return o.Caption;
		}

		public void SetValue(object target, object value)
		{
			ST_CommonProcessNodes o = (ST_CommonProcessNodes)target;
			// A reference cast, so a null value passes through and sets Caption to null; a
			// non-string object throws InvalidCastException.
			o.Caption = (string)value;
		}
	}


	/// <summary>
	/// Accessor for the Device string column, built like the Caption accessor.
	/// </summary>
	public class ST_CommonProcessNodes_FA_ST_CommonProcessNodes_Device : IDBColumnAccess
	{
		public virtual ExtendedColumn Column { get { return ST_CommonProcessNodes._DBColumn_Device; } }

		public void FromReader(object target, IDataReader reader, int index)
		{
			ST_CommonProcessNodes o = (ST_CommonProcessNodes)target;
			// No IsDBNull test before GetString; the setter is bypassed.
			o._DBField_Device = reader.GetString(index);
		}

		public object GetValue(object target)
		{
			ST_CommonProcessNodes o = (ST_CommonProcessNodes)target;
			return o.Device;
		}

		public void SetValue(object target, object value)
		{
			ST_CommonProcessNodes o = (ST_CommonProcessNodes)target;
			// Null passes through the reference cast and clears Device.
			o.Device = (string)value;
		}
	}


	/// <summary>
	/// Accessor for the Process string column, built like the Caption accessor.
	/// </summary>
	public class ST_CommonProcessNodes_FA_ST_CommonProcessNodes_Process : IDBColumnAccess
	{
		public virtual ExtendedColumn Column { get { return ST_CommonProcessNodes._DBColumn_Process; } }

		public void FromReader(object target, IDataReader reader, int index)
		{
			ST_CommonProcessNodes o = (ST_CommonProcessNodes)target;
			// No IsDBNull test before GetString; the setter is bypassed.
			o._DBField_Process = reader.GetString(index);
		}

		public object GetValue(object target)
		{
			ST_CommonProcessNodes o = (ST_CommonProcessNodes)target;
			return o.Process;
		}

		public void SetValue(object target, object value)
		{
			ST_CommonProcessNodes o = (ST_CommonProcessNodes)target;
			o.Process = (string)value;
		}
	}


	/// <summary>
	/// Accessor for the nullable float Warning column of ST_CommonProcessNodes.
	/// </summary>
	public class ST_CommonProcessNodes_FA_ST_CommonProcessNodes_Warning : IDBColumnAccess
	{
		public virtual ExtendedColumn Column { get { return ST_CommonProcessNodes._DBColumn_Warning; } }

		public void FromReader(object target, IDataReader reader, int index)
		{
			ST_CommonProcessNodes o = (ST_CommonProcessNodes)target;
			// DBNull becomes null; other cells go through GetFloat into the field, without dirty
			// marking or notification.
			o._DBField_Warning = reader.IsDBNull(index) ? (float? )null : reader.GetFloat(index);
		}

		public object GetValue(object target)
		{
			ST_CommonProcessNodes o = (ST_CommonProcessNodes)target;
			// A present value is returned as a boxed float, an empty one as a null reference.
			return o.Warning.HasValue ? o.Warning.Value : (object)null;
		}

		public void SetValue(object target, object value)
		{
			ST_CommonProcessNodes o = (ST_CommonProcessNodes)target;
			// Assigning through Warning runs the setter, so a real change marks the row dirty and
			// may also raise HasWarning; a boxed double throws on the unboxing cast.
			o.Warning = value == null ? (float? )null : (float? )value;
		}
	}


	/// <summary>
	/// Accessor for the nullable float Critical column of ST_CommonProcessNodes.
	/// </summary>
	public class ST_CommonProcessNodes_FA_ST_CommonProcessNodes_Critical : IDBColumnAccess
	{
		public virtual ExtendedColumn Column { get { return ST_CommonProcessNodes._DBColumn_Critical; } }

		public void FromReader(object target, IDataReader reader, int index)
		{
			ST_CommonProcessNodes o = (ST_CommonProcessNodes)target;
			// DBNull becomes null; other cells are read with GetFloat into the field directly.
			o._DBField_Critical = reader.IsDBNull(index) ? (float? )null : reader.GetFloat(index);
		}

		public object GetValue(object target)
		{
			ST_CommonProcessNodes o = (ST_CommonProcessNodes)target;
			return o.Critical.HasValue ? o.Critical.Value : (object)null;
		}

		public void SetValue(object target, object value)
		{
			ST_CommonProcessNodes o = (ST_CommonProcessNodes)target;
			// Setter path: a change marks the row dirty and may raise HasCritical.
			o.Critical = value == null ? (float? )null : (float? )value;
		}
	}


	/// <summary>
	/// Accessor for the nullable float LowerWarning column of ST_CommonProcessNodes.
	/// </summary>
	public class ST_CommonProcessNodes_FA_ST_CommonProcessNodes_LowerWarning : IDBColumnAccess
	{
		public virtual ExtendedColumn Column { get { return ST_CommonProcessNodes._DBColumn_LowerWarning; } }

		public void FromReader(object target, IDataReader reader, int index)
		{
			ST_CommonProcessNodes o = (ST_CommonProcessNodes)target;
			// DBNull becomes null; other cells are read with GetFloat into the field directly.
			o._DBField_LowerWarning = reader.IsDBNull(index) ? (float? )null : reader.GetFloat(index);
		}

		public object GetValue(object target)
		{
			ST_CommonProcessNodes o = (ST_CommonProcessNodes)target;
			return o.LowerWarning.HasValue ? o.LowerWarning.Value : (object)null;
		}

		public void SetValue(object target, object value)
		{
			ST_CommonProcessNodes o = (ST_CommonProcessNodes)target;
			// Setter path: a change marks the row dirty and may raise HasLowerWarning.
			o.LowerWarning = value == null ? (float? )null : (float? )value;
		}
	}

	#endregion
}
