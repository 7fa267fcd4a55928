using System;
using System.Data;

using EPO.Database.Sql;
using EPO.Database.Sql.Objects;
using EPO.Database.Sql.Queries;
using EPO.Framework.Objects;

namespace DBObject.Impl_DatabaseSchema
{

	/// <summary>
	/// Entity for one row of ST_Nodes. Property setters mark the object dirty and raise change
	/// notifications, while the column accessors below write straight into the fields when loading,
	/// so a freshly read row starts clean and raises no events.
	/// </summary>
	[System.SerializableAttribute()]
	[ShortTypeNameAttribute("DatabaseSchema.ST_Nodes")]
	public sealed class ST_Nodes : global::DatabaseSchema.ST_Nodes
	{

		/// <summary>
		/// Backing fields are internal so the accessor classes in this namespace can fill them from
		/// a reader without going through the setters.
		/// </summary>
		internal int _DBField_Id;
		internal int _DBField_TreeId;
		internal System.Nullable<int> _DBField_ParentId;
		internal System.Nullable<int> _DBField_ServiceWindowId;
		internal System.Nullable<int> _DBField_BusinessViewId;
		internal bool _DBField_PropagateBusinessView;
		internal bool _DBField_Propagate;
		internal System.DateTime _DBField_Created;

			[FieldAttribute]
			public override int Id
			{
				get
				{
						return this._DBField_Id;
				}
				set
				{
					// An assignment of the same value returns early, so it neither marks the row
					// dirty nor raises an event.
					if (this._DBField_Id == value)
						return;

						this._DBField_Id = value;
						this.SetDirty();
						NotifyPropertyChanged("Id");
				}
			}

			[FieldAttribute]
			public override int TreeId
			{
				get
				{
						return this._DBField_TreeId;
				}
				set
				{
					if (this._DBField_TreeId == value)
						return;

						this._DBField_TreeId = value;
						this.SetDirty();
						NotifyPropertyChanged("TreeId");
				}
			}

			[FieldAttribute]
			public override System.Nullable<int> ParentId
			{
				get
				{
						return this._DBField_ParentId;
				}
				set
				{
					// Object.Equals is used so that two nulls count as equal and null against a
					// value counts as a change without throwing.
					if (Object.Equals(this._DBField_ParentId, value))
						return;

							// HasParentId is read before the change so a second notification is
							// raised only when the value flips between null and non-null, for
							// example null to 5, but not 5 to 7.
							var oldValue = this.HasParentId;
						this._DBField_ParentId = value;
						this.SetDirty();
						NotifyPropertyChanged("ParentId");

							if (oldValue == this.HasParentId)
								return;
							NotifyPropertyChanged("HasParentId");
				}
			}

			[FieldAttribute]
			public override System.Nullable<int> ServiceWindowId
			{
				get
				{
						return this._DBField_ServiceWindowId;
				}
				set
				{
					if (Object.Equals(this._DBField_ServiceWindowId, value))
						return;

							// Same pattern as ParentId: HasServiceWindowId is announced only when
							// nullness actually changes.
							var oldValue = this.HasServiceWindowId;
						this._DBField_ServiceWindowId = value;
						this.SetDirty();
						NotifyPropertyChanged("ServiceWindowId");

							if (oldValue == this.HasServiceWindowId)
								return;
							NotifyPropertyChanged("HasServiceWindowId");
				}
			}

			[FieldAttribute]
			public override System.Nullable<int> BusinessViewId
			{
				get
				{
						return this._DBField_BusinessViewId;
				}
				set
				{
					if (Object.Equals(this._DBField_BusinessViewId, value))
						return;

							// Same pattern as ParentId: HasBusinessViewId is announced only when
							// nullness actually changes.
							var oldValue = this.HasBusinessViewId;
						this._DBField_BusinessViewId = value;
						this.SetDirty();
						NotifyPropertyChanged("BusinessViewId");

							if (oldValue == this.HasBusinessViewId)
								return;
							NotifyPropertyChanged("HasBusinessViewId");
				}
			}

			[FieldAttribute]
			public override bool PropagateBusinessView
			{
				get
				{
						return this._DBField_PropagateBusinessView;
				}
				set
				{
					if (this._DBField_PropagateBusinessView == value)
						return;

						this._DBField_PropagateBusinessView = value;
						this.SetDirty();
						NotifyPropertyChanged("PropagateBusinessView");
				}
			}

			[FieldAttribute]
			public override bool Propagate
			{
				get
				{
						return this._DBField_Propagate;
				}
				set
				{
					if (this._DBField_Propagate == value)
						return;

						this._DBField_Propagate = value;
						this.SetDirty();
						NotifyPropertyChanged("Propagate");
				}
			}

			[FieldAttribute]
			public override System.DateTime Created
			{
				get
				{
						return this._DBField_Created;
				}
				set
				{
					// DateTime is a value type, so Object.Equals boxes both sides here; it
					// compares the same way as the int setters, just through boxing.
					if (Object.Equals(this._DBField_Created, value))
						return;

						this._DBField_Created = value;
						this.SetDirty();
						NotifyPropertyChanged("Created");
				}
			}

		/// <summary>
		/// Maps a column description to the accessor that reads or writes it. A new accessor is
		/// created on each call, and an unknown column gives null, so callers must check for null.
		/// </summary>
		public override IDBColumnAccess GetColumnAccess(Column c)
		{
				if (_DBColumn_Id.Equals(c))
					return new ST_Nodes_FA_ST_Nodes_Id();
				if (_DBColumn_TreeId.Equals(c))
					return new ST_Nodes_FA_ST_Nodes_TreeId();
				if (_DBColumn_ParentId.Equals(c))
					return new ST_Nodes_FA_ST_Nodes_ParentId();
				if (_DBColumn_ServiceWindowId.Equals(c))
					return new ST_Nodes_FA_ST_Nodes_ServiceWindowId();
				if (_DBColumn_BusinessViewId.Equals(c))
					return new ST_Nodes_FA_ST_Nodes_BusinessViewId();
				if (_DBColumn_PropagateBusinessView.Equals(c))
					return new ST_Nodes_FA_ST_Nodes_PropagateBusinessView();
				if (_DBColumn_Propagate.Equals(c))
					return new ST_Nodes_FA_ST_Nodes_Propagate();
				if (_DBColumn_Created.Equals(c))
					return new ST_Nodes_FA_ST_Nodes_Created();
	
			return null;
		}

		// Is called to update all foreign keys to the new values
		// This can happen after all new records of the current transaction
		// have been inserted and one tries to modify values
		public override bool UpdateAllForeignKeys(EPO.Interfaces.Database.IDTracer idTracer)
		{
			// The base result is kept and only ever lowered to false, so one unresolved key
			// anywhere makes the whole call report false.
			var result = base.UpdateAllForeignKeys(idTracer);

			int newId;

			{
				// TreeId is not nullable, so it is always checked. A fake id is replaced through
				// the setter, which marks the row dirty so the real key gets written back.
				var id = this.TreeId;
				if (EPO.Interfaces.Database.IDTracer.IsFakeId(id))
				{
					// When the real id is not known yet, the fake value is left in place and false
					// is returned, so the call can be repeated once more rows have been inserted.
					if (idTracer.IsRealIdKnown(id, out newId))
						this.TreeId = newId;
					else
						result = false;
				}
			}
			// A null ParentId has no key to translate and is skipped without affecting the result.
			if (this.ParentId.HasValue)
			{
				var id = this.ParentId.Value;
				if (EPO.Interfaces.Database.IDTracer.IsFakeId(id))
				{
					if (idTracer.IsRealIdKnown(id, out newId))
						this.ParentId = newId;
					else
						result = false;
				}
			}
			if (this.ServiceWindowId.HasValue)
			{
				var id = this.ServiceWindowId.Value;
				if (EPO.Interfaces.Database.IDTracer.IsFakeId(id))
				{
					if (idTracer.IsRealIdKnown(id, out newId))
						this.ServiceWindowId = newId;
					else
						result = false;
				}
			}
			// An early return for a null BusinessViewId; it gives the same result as the guarded
			// blocks above, since nothing is left to check after it.
			if (!this.BusinessViewId.HasValue)
				return result;

			{
				var id = this.BusinessViewId.Value;
				if (EPO.Interfaces.Database.IDTracer.IsFakeId(id))
				{
					if (idTracer.IsRealIdKnown(id, out newId))
						this.BusinessViewId = newId;
					else
						result = false;
				}
			}

			return result;
		}

		/// <summary>
		/// Column descriptions are looked up once per type when the class is first used, and are
		/// shared by GetColumnAccess and the accessor classes.
		/// </summary>
		internal static ExtendedColumn _DBColumn_Id = global::EPO.Database.Sql.Objects.DBObject<global::DatabaseSchema.ST_Nodes>.FindColumn("ST_Nodes", "Id");
		internal static ExtendedColumn _DBColumn_TreeId = global::EPO.Database.Sql.Objects.DBObject<global::DatabaseSchema.ST_Nodes>.FindColumn("ST_Nodes", "TreeId");
		internal static ExtendedColumn _DBColumn_ParentId = global::EPO.Database.Sql.Objects.DBObject<global::DatabaseSchema.ST_Nodes>.FindColumn("ST_Nodes", "ParentId");
		internal static ExtendedColumn _DBColumn_ServiceWindowId = global::EPO.Database.Sql.Objects.DBObject<global::DatabaseSchema.ST_Nodes>.FindColumn("ST_Nodes", "ServiceWindowId");
		internal static ExtendedColumn _DBColumn_BusinessViewId = global::EPO.Database.Sql.Objects.DBObject<global::DatabaseSchema.ST_Nodes>.FindColumn("ST_Nodes", "BusinessViewId");
		internal static ExtendedColumn _DBColumn_PropagateBusinessView = global::EPO.Database.Sql.Objects.DBObject<global::DatabaseSchema.ST_Nodes>.FindColumn("ST_Nodes", "PropagateBusinessView");
		internal static ExtendedColumn _DBColumn_Propagate = global::EPO.Database.Sql.Objects.DBObject<global::DatabaseSchema.ST_Nodes>.FindColumn("ST_Nodes", "Propagate");
		internal static ExtendedColumn _DBColumn_Created = global::EPO.Database.Sql.Objects.DBObject<global::DatabaseSchema.ST_Nodes>.FindColumn("ST_Nodes", "Created");

	}

	// The class which supports GetColumnAccess for the property Id
    public class ST_Nodes_FA_ST_Nodes_Id : IDBColumnAccess
	{

			// Base column on which this property is based on
        public virtual ExtendedColumn Column { get { return ST_Nodes._DBColumn_Id; } }

			// Set a value on target from a reader
        public void FromReader(object target, IDataReader reader, int index)
		{
			// The cast throws InvalidCastException if the target is not an ST_Nodes.
			var t = (ST_Nodes)target;

			// GetInt32 throws on a database NULL, so this accessor assumes the column is never
			// NULL.
			var value = reader.GetInt32(index);

			// Writes the field directly, so loading raises no notification and leaves the dirty
			// state alone.
			t._DBField_Id = value;
		}

			// Get a value from target
        public object GetValue(object target)
		{
			var t = (ST_Nodes)target;
			return t.Id;
		} // public object GetValue(object target)

			// Set a value on target
        public void SetValue(object target, object value)
		{
			var t = (ST_Nodes)target;
			// Goes through the property, unlike FromReader, so a change is marked dirty and
			// announced. A null or non-int value throws on unboxing.
			t.Id = (int)value;
		} // public void SetValue(object target, object value)
	} // public class ST_Nodes_FA_ST_Nodes_Id : IDBColumnAccess

	// The class which supports GetColumnAccess for the property TreeId
    public class ST_Nodes_FA_ST_Nodes_TreeId : IDBColumnAccess
	{

			// Base column on which this property is based on
        public virtual ExtendedColumn Column { get { return ST_Nodes._DBColumn_TreeId; } }

			// Set a value on target from a reader
        public void FromReader(object target, IDataReader reader, int index)
		{
			var t = (ST_Nodes)target;

			var value = reader.GetInt32(index);

			t._DBField_TreeId = value;
		}

			// Get a value from target
        public object GetValue(object target)
		{
			var t = (ST_Nodes)target;
			return t.TreeId;
		} // public object GetValue(object target)

			// Set a value on target
        public void SetValue(object target, object value)
		{
			var t = (ST_Nodes)target;
			t.TreeId = (int)value;
		} // public void SetValue(object target, object value)
	} // public class ST_Nodes_FA_ST_Nodes_TreeId : IDBColumnAccess

	// The class which supports GetColumnAccess for the property ParentId
    public class ST_Nodes_FA_ST_Nodes_ParentId : IDBColumnAccess
	{

			// Base column on which this property is based on
        public virtual ExtendedColumn Column { get { return ST_Nodes._DBColumn_ParentId; } }

			// Set a value on target from a reader
        public void FromReader(object target, IDataReader reader, int index)
		{
			var t = (ST_Nodes)target;

				// Sign: HasNull
			System.Nullable<int> value;
			// NULL is tested first because GetInt32 throws on a database NULL.
			if (reader.IsDBNull(index))
				value = null;
			else
				value = reader.GetInt32(index);

			t._DBField_ParentId = value;
		}

			// Get a value from target
        public object GetValue(object target)
		{
			var t = (ST_Nodes)target;
				// Returns null, not a boxed empty Nullable, so callers see a plain null for a
				// missing key.
				if (!t.ParentId.HasValue)
					return null;
				return t.ParentId.Value;
		} // public object GetValue(object target)

			// Set a value on target
        public void SetValue(object target, object value)
		{
			var t = (ST_Nodes)target;
			// A null value is handled on its own because the cast below needs a boxed int.
			if (value == null)
				t.ParentId = null;
			else
				t.ParentId = (System.Nullable<int>)value;
		} // public void SetValue(object target, object value)
	} // public class ST_Nodes_FA_ST_Nodes_ParentId : IDBColumnAccess

	// The class which supports GetColumnAccess for the property ServiceWindowId
    public class ST_Nodes_FA_ST_Nodes_ServiceWindowId : IDBColumnAccess
	{

			// Base column on which this property is based on
        public virtual ExtendedColumn Column { get { return ST_Nodes._DBColumn_ServiceWindowId; } }

			// Set a value on target from a reader
        public void FromReader(object target, IDataReader reader, int index)
		{
			var t = (ST_Nodes)target;

				// Sign: HasNull
			System.Nullable<int> value;
			if (reader.IsDBNull(index))
				value = null;
			else
				value = reader.GetInt32(index);

			t._DBField_ServiceWindowId = value;
		}

			// Get a value from target
        public object GetValue(object target)
		{
			var t = (ST_Nodes)target;
				if (!t.ServiceWindowId.HasValue)
					return null;
				return t.ServiceWindowId.Value;
		} // public object GetValue(object target)

			// Set a value on target
        public void SetValue(object target, object value)
		{
			var t = (ST_Nodes)target;
			if (value == null)
				t.ServiceWindowId = null;
			else
				t.ServiceWindowId = (System.Nullable<int>)value;
		} // public void SetValue(object target, object value)
	} // public class ST_Nodes_FA_ST_Nodes_ServiceWindowId : IDBColumnAccess

	// The class which supports GetColumnAccess for the property BusinessViewId
    public class ST_Nodes_FA_ST_Nodes_BusinessViewId : IDBColumnAccess
	{

			// Base column on which this property is based on
        public virtual ExtendedColumn Column { get { return ST_Nodes._DBColumn_BusinessViewId; } }

			// Set a value on target from a reader
        public void FromReader(object target, IDataReader reader, int index)
		{
			var t = (ST_Nodes)target;

				// Sign: HasNull
			System.Nullable<int> value;
			if (reader.IsDBNull(index))
				value = null;
			else
				value = reader.GetInt32(index);

			t._DBField_BusinessViewId = value;
		}

			// Get a value from target
        public object GetValue(object target)
		{
			var t = (ST_Nodes)target;
				if (!t.BusinessViewId.HasValue)
					return null;
				return t.BusinessViewId.Value;
		} // public object GetValue(object target)

			// Set a value on target
        public void SetValue(object target, object value)
		{
			var t = (ST_Nodes)target;
			if (value == null)
				t.BusinessViewId = null;
			else
				t.BusinessViewId = (System.Nullable<int>)value;
		} // public void SetValue(object target, object value)
	} // public class ST_Nodes_FA_ST_Nodes_BusinessViewId : IDBColumnAccess

	// The class which supports GetColumnAccess for the property PropagateBusinessView
    public class ST_Nodes_FA_ST_Nodes_PropagateBusinessView : IDBColumnAccess
	{

			// Base column on which this property is based on
        public virtual ExtendedColumn Column { get { return ST_Nodes._DBColumn_PropagateBusinessView; } }

			// Set a value on target from a reader
        public void FromReader(object target, IDataReader reader, int index)
		{
			var t = (ST_Nodes)target;

			// GetBoolean throws on a database NULL, so this column must be non-null.
			var value = reader.GetBoolean(index);

			t._DBField_PropagateBusinessView = value;
		}

			// Get a value from target
        public object GetValue(object target)
		{
			var t = (ST_Nodes)target;
			return t.PropagateBusinessView;
		} // public object GetValue(object target)

			// Set a value on target
        public void SetValue(object target, object value)
		{
			var t = (ST_Nodes)target;
			t.PropagateBusinessView = (bool)value;
		} // public void SetValue(object target, object value)
	} // public class ST_Nodes_FA_ST_Nodes_PropagateBusinessView : IDBColumnAccess

	// The class which supports GetColumnAccess for the property Propagate
    public class ST_Nodes_FA_ST_Nodes_Propagate : IDBColumnAccess
	{

			// Base column on which this property is based on
        public virtual ExtendedColumn Column { get { return ST_Nodes._DBColumn_Propagate; } }

			// Set a value on target from a reader
        public void FromReader(object target, IDataReader reader, int index)
		{
			var t = (ST_Nodes)target;

			var value = reader.GetBoolean(index);

			t._DBField_Propagate = value;
		}

			// Get a value from target
        public object GetValue(object target)
		{
			var t = (ST_Nodes)target;
			return t.Propagate;
		} // public object GetValue(object target)

			// Set a value on target
        public void SetValue(object target, object value)
		{
			var t = (ST_Nodes)target;
			t.Propagate = (bool)value;
		} // public void SetValue(object target, object value)
	} // public class ST_Nodes_FA_ST_Nodes_Propagate : IDBColumnAccess

	// The class which supports GetColumnAccess for the property Created
    public class ST_Nodes_FA_ST_Nodes_Created : IDBColumnAccess
	{

			// Base column on which this property is based on
        public virtual ExtendedColumn Column { get { return ST_Nodes._DBColumn_Created; } }

			// Set a value on target from a reader
        public void FromReader(object target, IDataReader reader, int index)
		{
			var t = (ST_Nodes)target;

			// GetDateTime throws on a database NULL, so Created must always be set in the row.
			var value = reader.GetDateTime(index);

			t._DBField_Created = value;
		}

			// Get a value from target
        public object GetValue(object target)
		{
			var t = (ST_Nodes)target;
			return t.Created;
		} // public object GetValue(object target)

			// Set a value on target
        public void SetValue(object target, object value)
		{
			var t = (ST_Nodes)target;
			t.Created = (System.DateTime)value;
		} // public void SetValue(object target, object value)
	} // public class ST_Nodes_FA_ST_Nodes_Created : IDBColumnAccess

} // namespace DBObject.Impl_DatabaseSchema
