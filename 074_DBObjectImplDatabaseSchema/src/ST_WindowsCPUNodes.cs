/*
 * Maps each row of the CPU node table onto a sealed subclass of DatabaseSchema.ST_WindowsCPUNodes,
 * with one accessor class per column (Id, Caption, Device, CPUNumber, Warning, Critical,
 * StatusUpdateDelay). Rows are loaded through each accessor's FromReader, which writes the
 * internal backing field directly, so a load neither marks the object dirty nor raises change
 * notifications. SetValue and ordinary property assignments go through the setters, which do both.
 * GetColumnAccess matches a query column against the shared static column handles and returns a
 * new accessor. UpdateAllForeignKeys replaces an Id the tracer flags as fake with the real one the
 * tracer knows.
 */
#pragma warning disable 1591

namespace DBObject.Impl_DatabaseSchema
{
	/// <summary>
	/// Sealed override of every data property of the base type. The accessor classes below cast
	/// their untyped target to this class, so passing them any other object throws
	/// InvalidCastException.
	/// </summary>
	[global::System.Serializable]
	[EPO.Framework.Objects.ShortTypeNameAttribute("DatabaseSchema.ST_WindowsCPUNodes")]
	public sealed class ST_WindowsCPUNodes : global::DatabaseSchema.ST_WindowsCPUNodes
	{
		/// <summary>
		/// The backing field is internal so that the accessor classes can fill it while reading a
		/// row without going through the setter.
		/// </summary>
		internal int _DBField_Id;
		[EPO.Framework.Objects.FieldAttribute]
		public override int Id
		{
			get { return _DBField_Id; }
			set 
			{
				// Assigning the same Id returns early, so the dirty state and listeners are left
				// untouched.
				if (_DBField_Id == value) return;
				
				_DBField_Id = value;
				
				// SetDirty runs before the notification, so a handler reacting to the change finds
				// the object already marked dirty.
				this.SetDirty();
				this.NotifyPropertyChanged("Id");
			}
		}
		
		internal string _DBField_Caption;
		[EPO.Framework.Objects.FieldAttribute]
		public override string Caption
		{
			get { return _DBField_Caption; }
			set 
			{
				// object.Equals treats two nulls as equal and compares strings by content. Setting
				// null over null, or an equal string over the current one, is therefore a no-op.
				if (object.Equals(_DBField_Caption, value)) return;
				
				_DBField_Caption = value;
				
				this.SetDirty();
				this.NotifyPropertyChanged("Caption");
			}
		}
		
		internal string _DBField_Device;
		[EPO.Framework.Objects.FieldAttribute]
		public override string Device
		{
			get { return _DBField_Device; }
			set 
			{
				if (object.Equals(_DBField_Device, value)) return;
				
				_DBField_Device = value;
				
				this.SetDirty();
				this.NotifyPropertyChanged("Device");
			}
		}
		
		internal int? _DBField_CPUNumber;
		[EPO.Framework.Objects.FieldAttribute]
		public override int? CPUNumber
		{
			get { return _DBField_CPUNumber; }
			set 
			{
				if (object.Equals(_DBField_CPUNumber, value)) return;
				
				// HasCPUNumber is captured before the field changes. Reading it only afterwards
				// would lose the old state, and the comparison below could never detect a flip.
				var oldHasValue = this.HasCPUNumber;
				
				_DBField_CPUNumber = value;
				
				this.SetDirty();
				this.NotifyPropertyChanged("CPUNumber");
				
				// The Has notification is raised only when the base property HasCPUNumber reports
				// a different result after the write than before it.
				if (oldHasValue == this.HasCPUNumber) return;
				
				this.NotifyPropertyChanged("HasCPUNumber");
			}
		}
		
		internal float? _DBField_Warning;
		[EPO.Framework.Objects.FieldAttribute]
		public override float? Warning
		{
			get { return _DBField_Warning; }
			set 
			{
				// The comparison is on boxed floats, where two NaN values count as equal.
				// Assigning NaN over NaN, like 0.5f over 0.5f, changes nothing and raises nothing.
				if (object.Equals(_DBField_Warning, value)) return;
				
				var oldHasValue = this.HasWarning;
				
				_DBField_Warning = value;
				
				this.SetDirty();
				this.NotifyPropertyChanged("Warning");
				
				if (oldHasValue == this.HasWarning) return;
				
				this.NotifyPropertyChanged("HasWarning");
			}
		}
		
		internal float? _DBField_Critical;
		[EPO.Framework.Objects.FieldAttribute]
		public override float? Critical
		{
			get { return _DBField_Critical; }
			set 
			{
				if (object.Equals(_DBField_Critical, value)) return;
				
				var oldHasValue = this.HasCritical;
				
				_DBField_Critical = value;
				
				this.SetDirty();
				this.NotifyPropertyChanged("Critical");
				
				if (oldHasValue == this.HasCritical) return;
				
				this.NotifyPropertyChanged("HasCritical");
			}
		}
		
		internal int? _DBField_StatusUpdateDelay;
		[EPO.Framework.Objects.FieldAttribute]
		public override int? StatusUpdateDelay
		{
			get { return _DBField_StatusUpdateDelay; }
			set 
			{
				if (object.Equals(_DBField_StatusUpdateDelay, value)) return;
				
				var oldHasValue = this.HasStatusUpdateDelay;
				
				_DBField_StatusUpdateDelay = value;
				
				this.SetDirty();
				this.NotifyPropertyChanged("StatusUpdateDelay");
				
				if (oldHasValue == this.HasStatusUpdateDelay) return;
				
				this.NotifyPropertyChanged("HasStatusUpdateDelay");
			}
		}
		
		// Accessors.
		public override EPO.Database.Sql.Objects.IDBColumnAccess GetColumnAccess(EPO.Database.Sql.Queries.Column c)
		{
			// The seven handles are tested in declaration order, and each match yields a new
			// accessor instance. A column equal to none of them falls through to null, which
			// callers must handle.
			if (_DBColumn_Id.Equals(c)) return new ST_WindowsCPUNodes_FA_ST_WindowsCPUNodes_Id();
			if (_DBColumn_Caption.Equals(c)) return new ST_WindowsCPUNodes_FA_ST_WindowsCPUNodes_Caption();
			if (_DBColumn_Device.Equals(c)) return new ST_WindowsCPUNodes_FA_ST_WindowsCPUNodes_Device();
			if (_DBColumn_CPUNumber.Equals(c)) return new ST_WindowsCPUNodes_FA_ST_WindowsCPUNodes_CPUNumber();
			if (_DBColumn_Warning.Equals(c)) return new ST_WindowsCPUNodes_FA_ST_WindowsCPUNodes_Warning();
			if (_DBColumn_Critical.Equals(c)) return new ST_WindowsCPUNodes_FA_ST_WindowsCPUNodes_Critical();
			if (_DBColumn_StatusUpdateDelay.Equals(c)) return new ST_WindowsCPUNodes_FA_ST_WindowsCPUNodes_StatusUpdateDelay();
			
			return null;
		}
		
		// Override to update foreign keys.
		public override bool UpdateAllForeignKeys(EPO.Interfaces.Database.IDTracer idTracer)
		{
			// The base class resolves its own keys first, and its result seeds the success flag. A
			// failure there is kept even if the Id below resolves.
			bool success = base.UpdateAllForeignKeys(idTracer);
					
			int actualId;
					
			int currentIdForId = this.Id;
					
			// Only an Id the tracer flags as fake is touched; a real Id passes through. For
			// example, a fake Id that the tracer maps to 42 is set to 42 through the property,
			// which marks the object dirty and raises the Id notification. If the tracer has no
			// mapping, the Id stays as it is and the method returns false.
			if (EPO.Interfaces.Database.IDTracer.IsFakeId(currentIdForId))
			{
				if (idTracer.IsRealIdKnown(currentIdForId, out actualId))
					this.Id = actualId;
				else
					success = false;
			}
			
			return success;
		}
		
		// Constructor
		public ST_WindowsCPUNodes()
		{
		}
		
		// Columns
		internal static EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_Id = EPO.Database.Sql.Objects.DBObject<DatabaseSchema.ST_WindowsCPUNodes>.FindColumn("ST_WindowsCPUNodes", "Id");
		/// <summary>
		/// Each handle is resolved once, during type initialisation, by FindColumn from the table
		/// and column names. GetColumnAccess and every accessor's Column getter return these same
		/// instances.
		/// </summary>
		internal static EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_Caption = EPO.Database.Sql.Objects.DBObject<DatabaseSchema.ST_WindowsCPUNodes>.FindColumn("ST_WindowsCPUNodes", "Caption");
		internal static EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_Device = EPO.Database.Sql.Objects.DBObject<DatabaseSchema.ST_WindowsCPUNodes>.FindColumn("ST_WindowsCPUNodes", "Device");
		internal static EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_CPUNumber = EPO.Database.Sql.Objects.DBObject<DatabaseSchema.ST_WindowsCPUNodes>.FindColumn("ST_WindowsCPUNodes", "CPUNumber");
		internal static EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_Warning = EPO.Database.Sql.Objects.DBObject<DatabaseSchema.ST_WindowsCPUNodes>.FindColumn("ST_WindowsCPUNodes", "Warning");
		internal static EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_Critical = EPO.Database.Sql.Objects.DBObject<DatabaseSchema.ST_WindowsCPUNodes>.FindColumn("ST_WindowsCPUNodes", "Critical");
		internal static EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_StatusUpdateDelay = EPO.Database.Sql.Objects.DBObject<DatabaseSchema.ST_WindowsCPUNodes>.FindColumn("ST_WindowsCPUNodes", "StatusUpdateDelay");
	}
	
	/// <summary>
	/// Accessor for the non-nullable Id column.
	/// </summary>
	public class ST_WindowsCPUNodes_FA_ST_WindowsCPUNodes_Id : EPO.Database.Sql.Objects.IDBColumnAccess
	{
		public virtual EPO.Database.Sql.Objects.ExtendedColumn Column
		{
			get { return global::DBObject.Impl_DatabaseSchema.ST_WindowsCPUNodes._DBColumn_Id; }
		}
		
		/// <summary>
		/// Writes the backing field directly, bypassing SetDirty and notification, so a freshly
		/// loaded row does not look modified. GetInt32 is called without an IsDBNull test, unlike
		/// the nullable columns below.
		/// </summary>
		public void FromReader(object target, global::System.Data.IDataReader reader, int index)
		{
			var casted = (global::DBObject.Impl_DatabaseSchema.ST_WindowsCPUNodes)target;
			
			var value = reader.GetInt32(index);
			
			casted._DBField_Id = value;
		}
		
		public object GetValue(object target)
		{
			var casted = (global::DBObject.Impl_DatabaseSchema.ST_WindowsCPUNodes)target;
			
			return casted.Id;
		}
		
		/// <summary>
		/// Goes through the property setter, so, unlike FromReader, it marks the object dirty. The
		/// (int) unbox needs a boxed Int32: a boxed long throws InvalidCastException, and null
		/// throws NullReferenceException.
		/// </summary>
		public void SetValue(object target, object value)
		{
			var casted = (global::DBObject.Impl_DatabaseSchema.ST_WindowsCPUNodes)target;
			
			casted.Id = (int)value;
		}
	}
	
	public class ST_WindowsCPUNodes_FA_ST_WindowsCPUNodes_Caption : EPO.Database.Sql.Objects.IDBColumnAccess
	{
		public virtual EPO.Database.Sql.Objects.ExtendedColumn Column
		{
			get { return global::DBObject.Impl_DatabaseSchema.ST_WindowsCPUNodes._DBColumn_Caption; }
		}
		
		public void FromReader(object target, global::System.Data.IDataReader reader, int index)
		{
			var casted = (global::DBObject.Impl_DatabaseSchema.ST_WindowsCPUNodes)target;
			
			// The column is loaded with GetString and stored without a setter call, so Caption
			// listeners hear nothing during a load.
			var value = reader.GetString(index);
			
			casted._DBField_Caption = value;
		}
		
		public object GetValue(object target)
		{
			var casted = (global::DBObject.Impl_DatabaseSchema.ST_WindowsCPUNodes)target;
			
			return casted.Caption;
		}
		
		public void SetValue(object target, object value)
		{
			var casted = (global::DBObject.Impl_DatabaseSchema.ST_WindowsCPUNodes)target;
			
			// Casting null to string yields null, which the setter stores. Any non-string value
			// throws InvalidCastException.
			casted.Caption = (string)value;
		}
	}
	
	public class ST_WindowsCPUNodes_FA_ST_WindowsCPUNodes_Device : EPO.Database.Sql.Objects.IDBColumnAccess
	{
		public virtual EPO.Database.Sql.Objects.ExtendedColumn Column
		{
			get { return global::DBObject.Impl_DatabaseSchema.ST_WindowsCPUNodes._DBColumn_Device; }
		}
		
		public void FromReader(object target, global::System.Data.IDataReader reader, int index)
		{
			var casted = (global::DBObject.Impl_DatabaseSchema.ST_WindowsCPUNodes)target;
			
			var value = reader.GetString(index);
			
			casted._DBField_Device = value;
		}
		
		public object GetValue(object target)
		{
			var casted = (global::DBObject.Impl_DatabaseSchema.ST_WindowsCPUNodes)target;
			
			return casted.Device;
		}
		
		public void SetValue(object target, object value)
		{
			var casted = (global::DBObject.Impl_DatabaseSchema.ST_WindowsCPUNodes)target;
			
			casted.Device = (string)value;
		}
	}
	
	public class ST_WindowsCPUNodes_FA_ST_WindowsCPUNodes_CPUNumber : EPO.Database.Sql.Objects.IDBColumnAccess
	{
		public virtual EPO.Database.Sql.Objects.ExtendedColumn Column
		{
			get { return global::DBObject.Impl_DatabaseSchema.ST_WindowsCPUNodes._DBColumn_CPUNumber; }
		}
		
		public void FromReader(object target, global::System.Data.IDataReader reader, int index)
		{
			var casted = (global::DBObject.Impl_DatabaseSchema.ST_WindowsCPUNodes)target;
			
			int? value;
			
			// DBNull becomes a null int?, so an empty CPUNumber column loads as no value rather
			// than 0.
			if (reader.IsDBNull(index))
				value = null;
			else
			{
				value = reader.GetInt32(index);
			}
			
			casted._DBField_CPUNumber = value;
		}
		
		public object GetValue(object target)
		{
			var casted = (global::DBObject.Impl_DatabaseSchema.ST_WindowsCPUNodes)target;
			
			// Returns null when there is no value, and otherwise the boxed Int32; a CPUNumber of 3
			// comes back as a boxed 3.
			if (!casted.CPUNumber.HasValue) return null;
			
			return (object)casted.CPUNumber.Value;
		}
		
		public void SetValue(object target, object value)
		{
			var casted = (global::DBObject.Impl_DatabaseSchema.ST_WindowsCPUNodes)target;
			
			// Between them, the null branch and the (int?) unbox accept null or a boxed Int32. A
			// boxed long such as 3L throws InvalidCastException.
			if (value == null)
				casted.CPUNumber = (int?)null;
			else
			{
				casted.CPUNumber = (int?)value;
			}
		}
	}
	
	public class ST_WindowsCPUNodes_FA_ST_WindowsCPUNodes_Warning : EPO.Database.Sql.Objects.IDBColumnAccess
	{
		public virtual EPO.Database.Sql.Objects.ExtendedColumn Column
		{
			get { return global::DBObject.Impl_DatabaseSchema.ST_WindowsCPUNodes._DBColumn_Warning; }
		}
		
		public void FromReader(object target, global::System.Data.IDataReader reader, int index)
		{
			var casted = (global::DBObject.Impl_DatabaseSchema.ST_WindowsCPUNodes)target;
			
			float? value;
			
			if (reader.IsDBNull(index))
				value = null;
			else
			{
				// GetFloat reads the column as single precision, and the result is stored in the
				// float? field without rounding through double.
				value = reader.GetFloat(index);
			}
			
			casted._DBField_Warning = value;
		}
		
		public object GetValue(object target)
		{
			var casted = (global::DBObject.Impl_DatabaseSchema.ST_WindowsCPUNodes)target;
			
			if (!casted.Warning.HasValue) return null;
			
			return casted.Warning.Value;
		}
		
		public void SetValue(object target, object value)
		{
			var casted = (global::DBObject.Impl_DatabaseSchema.ST_WindowsCPUNodes)target;
			
			if (value == null)
				casted.Warning = (float?)null;
			else
			{
				// Unboxing to float? requires a boxed float. 80f is accepted, while a boxed double
				// such as 80.0 throws InvalidCastException.
				casted.Warning = (float?)value;
			}
		}
	}
	
	public class ST_WindowsCPUNodes_FA_ST_WindowsCPUNodes_Critical : EPO.Database.Sql.Objects.IDBColumnAccess
	{
		public virtual EPO.Database.Sql.Objects.ExtendedColumn Column
		{
			get { return global::DBObject.Impl_DatabaseSchema.ST_WindowsCPUNodes._DBColumn_Critical; }
		}
		
		/// <summary>
		/// Accessor for Critical, with the same DBNull-to-null and boxed-float rules as Warning.
		/// </summary>
		public void FromReader(object target, global::System.Data.IDataReader reader, int index)
		{
			var casted = (global::DBObject.Impl_DatabaseSchema.ST_WindowsCPUNodes)target;
			
			float? value;
			
			if (reader.IsDBNull(index))
				value = null;
			else
			{
				value = reader.GetFloat(index);
			}
			
			// Because the field is written directly, loading a Critical value raises neither
			// Critical nor HasCritical.
			casted._DBField_Critical = value;
		}
		
		public object GetValue(object target)
		{
			var casted = (global::DBObject.Impl_DatabaseSchema.ST_WindowsCPUNodes)target;
			
			if (!casted.Critical.HasValue) return null;
			
			return casted.Critical.Value;
		}
		
		public void SetValue(object target, object value)
		{
			var casted = (global::DBObject.Impl_DatabaseSchema.ST_WindowsCPUNodes)target;
			
			if (value == null)
				casted.Critical = (float?)null;
			else
			{
				// Assigning through the property raises Critical and, when HasCritical changes as
				// a result, HasCritical as well.
				casted.Critical = (float?)value;
			}
		}
	}
	
	public class ST_WindowsCPUNodes_FA_ST_WindowsCPUNodes_StatusUpdateDelay : EPO.Database.Sql.Objects.IDBColumnAccess
	{
		public virtual EPO.Database.Sql.Objects.ExtendedColumn Column
		{
			get { return global::DBObject.Impl_DatabaseSchema.ST_WindowsCPUNodes._DBColumn_StatusUpdateDelay; }
		}
		
		public void FromReader(object target, global::System.Data.IDataReader reader, int index)
		{
			var casted = (global::DBObject.Impl_DatabaseSchema.ST_WindowsCPUNodes)target;
			
			int? value;
			
			// A DBNull StatusUpdateDelay loads as no value instead of 0.
			if (reader.IsDBNull(index))
				value = null;
			else
			{
				value = reader.GetInt32(index);
			}
			
			casted._DBField_StatusUpdateDelay = value;
		}
		
		public object GetValue(object target)
		{
			var casted = (global::DBObject.Impl_DatabaseSchema.ST_WindowsCPUNodes)target;
			
			if (!casted.StatusUpdateDelay.HasValue) return null;
			
			return (object)casted.StatusUpdateDelay.Value;
		}
		
		public void SetValue(object target, object value)
		{
			var casted = (global::DBObject.Impl_DatabaseSchema.ST_WindowsCPUNodes)target;
			
			if (value == null)
				casted.StatusUpdateDelay = (int?)null;
			else
			{
				// The setter raises StatusUpdateDelay, and HasStatusUpdateDelay only if that flag
				// changes.
				casted.StatusUpdateDelay = (int?)value;
			}
		}
	}
}

#pragma warning restore 1591
