/*
 * Maps each row of the disk node table onto a sealed subclass of
 * DatabaseSchema.ST_WindowsDiskNodes, covering eleven columns. Besides the CPU-style fields, it
 * has the string columns Disk, GraphMode and Scale, plus LowerWarning and LowerCritical
 * thresholds. Accessor FromReader calls fill the internal backing fields directly, so loading
 * leaves the object clean and silent. Setters and SetValue mark it dirty and raise property
 * notifications. GetColumnAccess maps a query column to a new accessor, and UpdateAllForeignKeys
 * replaces an Id the tracer flags as fake.
 */
#pragma warning disable 1591

namespace DBObject.Impl_DatabaseSchema
{
	/// <summary>
	/// The accessors below cast their target to this sealed class, so another object type throws
	/// InvalidCastException.
	/// </summary>
	[global::System.Serializable]
	[EPO.Framework.Objects.ShortTypeNameAttribute("DatabaseSchema.ST_WindowsDiskNodes")]
	public sealed class ST_WindowsDiskNodes : global::DatabaseSchema.ST_WindowsDiskNodes
	{
		/// <summary>
		/// Internal so that accessors can write the field while loading, without triggering the
		/// setter.
		/// </summary>
		internal int _DBField_Id;
		[EPO.Framework.Objects.FieldAttribute]
		public override int Id
		{
			get { return _DBField_Id; }
			set 
			{
				// An unchanged Id leaves the dirty flag and listeners untouched.
				if (_DBField_Id == value) return;
				
				_DBField_Id = value;
				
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
		
		internal string _DBField_Disk;
		[EPO.Framework.Objects.FieldAttribute]
		public override string Disk
		{
			get { return _DBField_Disk; }
			set 
			{
				// Disk has no Has companion, so a change raises only the Disk notification.
				if (object.Equals(_DBField_Disk, value)) return;
				
				_DBField_Disk = value;
				
				this.SetDirty();
				this.NotifyPropertyChanged("Disk");
			}
		}
		
		internal string _DBField_GraphMode;
		[EPO.Framework.Objects.FieldAttribute]
		public override string GraphMode
		{
			get { return _DBField_GraphMode; }
			set 
			{
				if (object.Equals(_DBField_GraphMode, value)) return;
				
				_DBField_GraphMode = value;
				
				this.SetDirty();
				this.NotifyPropertyChanged("GraphMode");
			}
		}
		
		internal string _DBField_Scale;
		[EPO.Framework.Objects.FieldAttribute]
		public override string Scale
		{
			get { return _DBField_Scale; }
			set 
			{
				if (object.Equals(_DBField_Scale, value)) return;
				
				// Scale is the only string property here with a Has companion. HasScale is read
				// before the write so that a flip can be detected after it.
				var oldHasValue = this.HasScale;
				
				_DBField_Scale = value;
				
				this.SetDirty();
				this.NotifyPropertyChanged("Scale");
				
				// If HasScale reports the same result before and after, for instance when one
				// non-empty scale replaces another, only Scale is raised.
				if (oldHasValue == this.HasScale) return;
				
				this.NotifyPropertyChanged("HasScale");
			}
		}
		
		internal float? _DBField_Warning;
		[EPO.Framework.Objects.FieldAttribute]
		public override float? Warning
		{
			get { return _DBField_Warning; }
			set 
			{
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
				// object.Equals on boxed floats counts NaN as equal to NaN, so re-assigning NaN
				// does nothing.
				if (object.Equals(_DBField_Critical, value)) return;
				
				var oldHasValue = this.HasCritical;
				
				_DBField_Critical = value;
				
				this.SetDirty();
				this.NotifyPropertyChanged("Critical");
				
				if (oldHasValue == this.HasCritical) return;
				
				this.NotifyPropertyChanged("HasCritical");
			}
		}
		
		internal float? _DBField_LowerWarning;
		[EPO.Framework.Objects.FieldAttribute]
		public override float? LowerWarning
		{
			get { return _DBField_LowerWarning; }
			set 
			{
				if (object.Equals(_DBField_LowerWarning, value)) return;
				
				// The lower thresholds follow the same order: capture the Has flag, write, mark
				// dirty, notify the value, then notify the flag only if it flipped.
				var oldHasValue = this.HasLowerWarning;
				
				_DBField_LowerWarning = value;
				
				this.SetDirty();
				this.NotifyPropertyChanged("LowerWarning");
				
				if (oldHasValue == this.HasLowerWarning) return;
				
				this.NotifyPropertyChanged("HasLowerWarning");
			}
		}
		
		internal float? _DBField_LowerCritical;
		[EPO.Framework.Objects.FieldAttribute]
		public override float? LowerCritical
		{
			get { return _DBField_LowerCritical; }
			set 
			{
				if (object.Equals(_DBField_LowerCritical, value)) return;
				
				var oldHasValue = this.HasLowerCritical;
				
				_DBField_LowerCritical = value;
				
				this.SetDirty();
				this.NotifyPropertyChanged("LowerCritical");
				
				if (oldHasValue == this.HasLowerCritical) return;
				
				this.NotifyPropertyChanged("HasLowerCritical");
			}
		}
		
		internal int? _DBField_StatusUpdateDelay;
		[EPO.Framework.Objects.FieldAttribute]
		public override int? StatusUpdateDelay
		{
			get { return _DBField_StatusUpdateDelay; }
			set 
			{
				// Comparison of boxed int? values: 30 over 30 is a no-op, while 30 over null
				// passes and proceeds.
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
			// The eleven handles are checked in declaration order, and each match returns a new
			// accessor instance. A column equal to none of them gives null.
			if (_DBColumn_Id.Equals(c)) return new ST_WindowsDiskNodes_FA_ST_WindowsDiskNodes_Id();
			if (_DBColumn_Caption.Equals(c)) return new ST_WindowsDiskNodes_FA_ST_WindowsDiskNodes_Caption();
			if (_DBColumn_Device.Equals(c)) return new ST_WindowsDiskNodes_FA_ST_WindowsDiskNodes_Device();
			if (_DBColumn_Disk.Equals(c)) return new ST_WindowsDiskNodes_FA_ST_WindowsDiskNodes_Disk();
			if (_DBColumn_GraphMode.Equals(c)) return new ST_WindowsDiskNodes_FA_ST_WindowsDiskNodes_GraphMode();
			if (_DBColumn_Scale.Equals(c)) return new ST_WindowsDiskNodes_FA_ST_WindowsDiskNodes_Scale();
			if (_DBColumn_Warning.Equals(c)) return new ST_WindowsDiskNodes_FA_ST_WindowsDiskNodes_Warning();
			if (_DBColumn_Critical.Equals(c)) return new ST_WindowsDiskNodes_FA_ST_WindowsDiskNodes_Critical();
			if (_DBColumn_LowerWarning.Equals(c)) return new ST_WindowsDiskNodes_FA_ST_WindowsDiskNodes_LowerWarning();
			if (_DBColumn_LowerCritical.Equals(c)) return new ST_WindowsDiskNodes_FA_ST_WindowsDiskNodes_LowerCritical();
			if (_DBColumn_StatusUpdateDelay.Equals(c)) return new ST_WindowsDiskNodes_FA_ST_WindowsDiskNodes_StatusUpdateDelay();
			
			return null;
		}
		
		// Override to update foreign keys.
		public override bool UpdateAllForeignKeys(EPO.Interfaces.Database.IDTracer idTracer)
		{
			// The base class settles its keys first, and its result seeds the success flag
			// returned below.
			bool success = base.UpdateAllForeignKeys(idTracer);
					
			int actualId;
					
			int currentIdForId = this.Id;
					
			// A fake Id with a known mapping is replaced through the setter, which raises the Id
			// notification. Without a mapping, the Id is left as is and success becomes false.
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
		public ST_WindowsDiskNodes()
		{
		}
		
		// Columns
		internal static EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_Id = EPO.Database.Sql.Objects.DBObject<DatabaseSchema.ST_WindowsDiskNodes>.FindColumn("ST_WindowsDiskNodes", "Id");
		/// <summary>
		/// Each handle is resolved once, at type initialisation, and shared by GetColumnAccess and
		/// every accessor's Column getter.
		/// </summary>
		internal static EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_Caption = EPO.Database.Sql.Objects.DBObject<DatabaseSchema.ST_WindowsDiskNodes>.FindColumn("ST_WindowsDiskNodes", "Caption");
		internal static EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_Device = EPO.Database.Sql.Objects.DBObject<DatabaseSchema.ST_WindowsDiskNodes>.FindColumn("ST_WindowsDiskNodes", "Device");
		internal static EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_Disk = EPO.Database.Sql.Objects.DBObject<DatabaseSchema.ST_WindowsDiskNodes>.FindColumn("ST_WindowsDiskNodes", "Disk");
		internal static EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_GraphMode = EPO.Database.Sql.Objects.DBObject<DatabaseSchema.ST_WindowsDiskNodes>.FindColumn("ST_WindowsDiskNodes", "GraphMode");
		internal static EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_Scale = EPO.Database.Sql.Objects.DBObject<DatabaseSchema.ST_WindowsDiskNodes>.FindColumn("ST_WindowsDiskNodes", "Scale");
		internal static EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_Warning = EPO.Database.Sql.Objects.DBObject<DatabaseSchema.ST_WindowsDiskNodes>.FindColumn("ST_WindowsDiskNodes", "Warning");
		internal static EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_Critical = EPO.Database.Sql.Objects.DBObject<DatabaseSchema.ST_WindowsDiskNodes>.FindColumn("ST_WindowsDiskNodes", "Critical");
		internal static EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_LowerWarning = EPO.Database.Sql.Objects.DBObject<DatabaseSchema.ST_WindowsDiskNodes>.FindColumn("ST_WindowsDiskNodes", "LowerWarning");
		internal static EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_LowerCritical = EPO.Database.Sql.Objects.DBObject<DatabaseSchema.ST_WindowsDiskNodes>.FindColumn("ST_WindowsDiskNodes", "LowerCritical");
		internal static EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_StatusUpdateDelay = EPO.Database.Sql.Objects.DBObject<DatabaseSchema.ST_WindowsDiskNodes>.FindColumn("ST_WindowsDiskNodes", "StatusUpdateDelay");
	}
	
	/// <summary>
	/// Accessor for the non-nullable Id column of the disk node class.
	/// </summary>
	public class ST_WindowsDiskNodes_FA_ST_WindowsDiskNodes_Id : EPO.Database.Sql.Objects.IDBColumnAccess
	{
		public virtual EPO.Database.Sql.Objects.ExtendedColumn Column
		{
			get { return global::DBObject.Impl_DatabaseSchema.ST_WindowsDiskNodes._DBColumn_Id; }
		}
		
		/// <summary>
		/// Writes the field directly, so a loaded row is not marked dirty. GetInt32 is called
		/// without an IsDBNull test.
		/// </summary>
		public void FromReader(object target, global::System.Data.IDataReader reader, int index)
		{
			var casted = (global::DBObject.Impl_DatabaseSchema.ST_WindowsDiskNodes)target;
			
			var value = reader.GetInt32(index);
			
			casted._DBField_Id = value;
		}
		
		public object GetValue(object target)
		{
			var casted = (global::DBObject.Impl_DatabaseSchema.ST_WindowsDiskNodes)target;
			
			return casted.Id;
		}
		
		/// <summary>
		/// The (int) unbox accepts only a boxed Int32. A boxed long throws InvalidCastException,
		/// and null throws NullReferenceException.
		/// </summary>
		public void SetValue(object target, object value)
		{
			var casted = (global::DBObject.Impl_DatabaseSchema.ST_WindowsDiskNodes)target;
			
			casted.Id = (int)value;
		}
	}
	
	public class ST_WindowsDiskNodes_FA_ST_WindowsDiskNodes_Caption : EPO.Database.Sql.Objects.IDBColumnAccess
	{
		public virtual EPO.Database.Sql.Objects.ExtendedColumn Column
		{
			get { return global::DBObject.Impl_DatabaseSchema.ST_WindowsDiskNodes._DBColumn_Caption; }
		}
		
		/// <summary>
		/// Caption loads straight into the backing field, so no Caption notification fires during a
		/// read.
		/// </summary>
		public void FromReader(object target, global::System.Data.IDataReader reader, int index)
		{
			var casted = (global::DBObject.Impl_DatabaseSchema.ST_WindowsDiskNodes)target;
			
			var value = reader.GetString(index);
			
			casted._DBField_Caption = value;
		}
		
		public object GetValue(object target)
		{
			var casted = (global::DBObject.Impl_DatabaseSchema.ST_WindowsDiskNodes)target;
			
			return casted.Caption;
		}
		
		public void SetValue(object target, object value)
		{
			var casted = (global::DBObject.Impl_DatabaseSchema.ST_WindowsDiskNodes)target;
			
			// A null value casts to a null string and is stored. Non-string values throw
			// InvalidCastException.
			casted.Caption = (string)value;
		}
	}
	
	/// <summary>
	/// Accessor for the Device string column.
	/// </summary>
	public class ST_WindowsDiskNodes_FA_ST_WindowsDiskNodes_Device : EPO.Database.Sql.Objects.IDBColumnAccess
	{
		public virtual EPO.Database.Sql.Objects.ExtendedColumn Column
		{
			get { return global::DBObject.Impl_DatabaseSchema.ST_WindowsDiskNodes._DBColumn_Device; }
		}
		
		public void FromReader(object target, global::System.Data.IDataReader reader, int index)
		{
			var casted = (global::DBObject.Impl_DatabaseSchema.ST_WindowsDiskNodes)target;
			
			// Read with GetString and stored without an IsDBNull test.
			var value = reader.GetString(index);
			
			casted._DBField_Device = value;
		}
		
		public object GetValue(object target)
		{
			var casted = (global::DBObject.Impl_DatabaseSchema.ST_WindowsDiskNodes)target;
			
			return casted.Device;
		}
		
		public void SetValue(object target, object value)
		{
			var casted = (global::DBObject.Impl_DatabaseSchema.ST_WindowsDiskNodes)target;
			
			// Assigning through Device marks the object dirty and notifies listeners, unlike
			// FromReader above.
			casted.Device = (string)value;
		}
	}
}

#pragma warning restore 1591
