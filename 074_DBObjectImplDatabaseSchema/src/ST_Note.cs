using System;
using System.Data;

using EPO.Database.Sql;
using EPO.Database.Sql.Objects;
using EPO.Database.Sql.Queries;
using EPO.Framework.Objects;

namespace DBObject.Impl_DatabaseSchema
{

	/// <summary>
	/// Entity for one row of ST_Note. Setters mark the object dirty and raise notifications, while
	/// the loading accessors write the fields directly.
	/// </summary>
	[System.SerializableAttribute()]
	[ShortTypeNameAttribute("DatabaseSchema.ST_Note")]
	public sealed class ST_Note : global::DatabaseSchema.ST_Note
	{

		internal int _DBField_Id;
		internal System.Nullable<int> _DBField_NodeId;
		internal string _DBField_NoteDataKey;
		internal System.DateTime _DBField_When;
		internal string _DBField_UserName;
		internal string _DBField_Note;

			[FieldAttribute]
			public override int Id
			{
				get
				{
						return this._DBField_Id;
				}
				set
				{
					if (this._DBField_Id == value)
						return;

						this._DBField_Id = value;
						this.SetDirty();
						NotifyPropertyChanged("Id");
				}
			}

			[FieldAttribute]
			public override System.Nullable<int> NodeId
			{
				get
				{
						return this._DBField_NodeId;
				}
				set
				{
					// Object.Equals treats null equal to null, so reassigning a missing NodeId
					// does nothing.
					if (Object.Equals(this._DBField_NodeId, value))
						return;

							// HasNodeId is captured first so its notification is raised only when
							// the key changes between null and a value.
							var oldValue = this.HasNodeId;
						this._DBField_NodeId = value;
						this.SetDirty();
						NotifyPropertyChanged("NodeId");

							if (oldValue == this.HasNodeId)
								return;
							NotifyPropertyChanged("HasNodeId");
				}
			}

			[FieldAttribute]
			public override string NoteDataKey
			{
				get
				{
						return this._DBField_NoteDataKey;
				}
				set
				{
					if (Object.Equals(this._DBField_NoteDataKey, value))
						return;

							// HasNoteDataKey is announced only when its value changes. What it
							// tests is decided by the base type.
							var oldValue = this.HasNoteDataKey;
						this._DBField_NoteDataKey = value;
						this.SetDirty();
						NotifyPropertyChanged("NoteDataKey");

							if (oldValue == this.HasNoteDataKey)
								return;
							NotifyPropertyChanged("HasNoteDataKey");
				}
			}

			[FieldAttribute]
			public override System.DateTime When
			{
				get
				{
						return this._DBField_When;
				}
				set
				{
					if (Object.Equals(this._DBField_When, value))
						return;

						this._DBField_When = value;
						this.SetDirty();
						NotifyPropertyChanged("When");
				}
			}

			[FieldAttribute]
			public override string UserName
			{
				get
				{
						return this._DBField_UserName;
				}
				set
				{
					// String comparison through Object.Equals is by value and ordinal, so a change
					// of letter case alone still counts as a change.
					if (Object.Equals(this._DBField_UserName, value))
						return;

						this._DBField_UserName = value;
						this.SetDirty();
						NotifyPropertyChanged("UserName");
				}
			}

			[FieldAttribute]
			public override string Note
			{
				get
				{
						return this._DBField_Note;
				}
				set
				{
					if (Object.Equals(this._DBField_Note, value))
						return;

						this._DBField_Note = value;
						this.SetDirty();
						NotifyPropertyChanged("Note");
				}
			}

		/// <summary>
		/// Gives a new accessor for a known column and null for any other column.
		/// </summary>
		public override IDBColumnAccess GetColumnAccess(Column c)
		{
				if (_DBColumn_Id.Equals(c))
					return new ST_Note_FA_ST_Note_Id();
				if (_DBColumn_NodeId.Equals(c))
					return new ST_Note_FA_ST_Note_NodeId();
				if (_DBColumn_NoteDataKey.Equals(c))
					return new ST_Note_FA_ST_Note_NoteDataKey();
				if (_DBColumn_When.Equals(c))
					return new ST_Note_FA_ST_Note_When();
				if (_DBColumn_UserName.Equals(c))
					return new ST_Note_FA_ST_Note_UserName();
				if (_DBColumn_Note.Equals(c))
					return new ST_Note_FA_ST_Note_Note();
	
			return null;
		}

		// Is called to update all foreign keys to the new values
		// This can happen after all new records of the current transaction
		// have been inserted and one tries to modify values
		public override bool UpdateAllForeignKeys(EPO.Interfaces.Database.IDTracer idTracer)
		{
			// Starts from the base result, and only a fake NodeId with no known real id lowers it.
			var result = base.UpdateAllForeignKeys(idTracer);

			int newId;

			// A note with no node has no key to translate, so the base result is returned
			// unchanged.
			if (!this.NodeId.HasValue)
				return result;

			{
				var id = this.NodeId.Value;
				if (EPO.Interfaces.Database.IDTracer.IsFakeId(id))
				{
					// The fake id stays in place and false is returned until the tracer knows the
					// real id, for example after the node row has been inserted.
					if (idTracer.IsRealIdKnown(id, out newId))
						this.NodeId = newId;
					else
						result = false;
				}
			}

			return result;
		}

		internal static ExtendedColumn _DBColumn_Id = global::EPO.Database.Sql.Objects.DBObject<global::DatabaseSchema.ST_Note>.FindColumn("ST_Note", "Id");
		internal static ExtendedColumn _DBColumn_NodeId = global::EPO.Database.Sql.Objects.DBObject<global::DatabaseSchema.ST_Note>.FindColumn("ST_Note", "NodeId");
		internal static ExtendedColumn _DBColumn_NoteDataKey = global::EPO.Database.Sql.Objects.DBObject<global::DatabaseSchema.ST_Note>.FindColumn("ST_Note", "NoteDataKey");
		internal static ExtendedColumn _DBColumn_When = global::EPO.Database.Sql.Objects.DBObject<global::DatabaseSchema.ST_Note>.FindColumn("ST_Note", "When");
		internal static ExtendedColumn _DBColumn_UserName = global::EPO.Database.Sql.Objects.DBObject<global::DatabaseSchema.ST_Note>.FindColumn("ST_Note", "UserName");
		internal static ExtendedColumn _DBColumn_Note = global::EPO.Database.Sql.Objects.DBObject<global::DatabaseSchema.ST_Note>.FindColumn("ST_Note", "Note");

	}

	// The class which supports GetColumnAccess for the property Id
    public class ST_Note_FA_ST_Note_Id : IDBColumnAccess
	{

			// Base column on which this property is based on
        public virtual ExtendedColumn Column { get { return ST_Note._DBColumn_Id; } }

			// Set a value on target from a reader
        public void FromReader(object target, IDataReader reader, int index)
		{
			var t = (ST_Note)target;

			var value = reader.GetInt32(index);

			t._DBField_Id = value;
		}

			// Get a value from target
        public object GetValue(object target)
		{
			var t = (ST_Note)target;
			return t.Id;
		} // public object GetValue(object target)

			// Set a value on target
        public void SetValue(object target, object value)
		{
			var t = (ST_Note)target;
			t.Id = (int)value;
		} // public void SetValue(object target, object value)
	} // public class ST_Note_FA_ST_Note_Id : IDBColumnAccess

	// The class which supports GetColumnAccess for the property NodeId
    public class ST_Note_FA_ST_Note_NodeId : IDBColumnAccess
	{

			// Base column on which this property is based on
        public virtual ExtendedColumn Column { get { return ST_Note._DBColumn_NodeId; } }

			// Set a value on target from a reader
        public void FromReader(object target, IDataReader reader, int index)
		{
			var t = (ST_Note)target;

				// Sign: HasNull
			System.Nullable<int> value;
			if (reader.IsDBNull(index))
				value = null;
			else
				value = reader.GetInt32(index);

			t._DBField_NodeId = value;
		}

			// Get a value from target
        public object GetValue(object target)
		{
			var t = (ST_Note)target;
				if (!t.NodeId.HasValue)
					return null;
				return t.NodeId.Value;
		} // public object GetValue(object target)

			// Set a value on target
        public void SetValue(object target, object value)
		{
			var t = (ST_Note)target;
			if (value == null)
				t.NodeId = null;
			else
				t.NodeId = (System.Nullable<int>)value;
		} // public void SetValue(object target, object value)
	} // public class ST_Note_FA_ST_Note_NodeId : IDBColumnAccess

	// The class which supports GetColumnAccess for the property NoteDataKey
    public class ST_Note_FA_ST_Note_NoteDataKey : IDBColumnAccess
	{

			// Base column on which this property is based on
        public virtual ExtendedColumn Column { get { return ST_Note._DBColumn_NoteDataKey; } }

			// Set a value on target from a reader
        public void FromReader(object target, IDataReader reader, int index)
		{
			var t = (ST_Note)target;

				// Sign: HasNull
			string value;
			// NoteDataKey may be NULL in the database and is loaded as a null string.
			if (reader.IsDBNull(index))
				value = null;
			else
				value = reader.GetString(index);

			t._DBField_NoteDataKey = value;
		}

			// Get a value from target
        public object GetValue(object target)
		{
			var t = (ST_Note)target;
			return t.NoteDataKey;
		} // public object GetValue(object target)

			// Set a value on target
        public void SetValue(object target, object value)
		{
			var t = (ST_Note)target;
			t.NoteDataKey = (string)value;
		} // public void SetValue(object target, object value)
	} // public class ST_Note_FA_ST_Note_NoteDataKey : IDBColumnAccess

	// The class which supports GetColumnAccess for the property When
    public class ST_Note_FA_ST_Note_When : IDBColumnAccess
	{

			// Base column on which this property is based on
        public virtual ExtendedColumn Column { get { return ST_Note._DBColumn_When; } }

			// Set a value on target from a reader
        public void FromReader(object target, IDataReader reader, int index)
		{
			var t = (ST_Note)target;

			var value = reader.GetDateTime(index);

			t._DBField_When = value;
		}

			// Get a value from target
        public object GetValue(object target)
		{
			var t = (ST_Note)target;
			return t.When;
		} // public object GetValue(object target)

			// Set a value on target
        public void SetValue(object target, object value)
		{
			var t = (ST_Note)target;
			t.When = (System.DateTime)value;
		} // public void SetValue(object target, object value)
	} // public class ST_Note_FA_ST_Note_When : IDBColumnAccess

	// The class which supports GetColumnAccess for the property UserName
    public class ST_Note_FA_ST_Note_UserName : IDBColumnAccess
	{

			// Base column on which this property is based on
        public virtual ExtendedColumn Column { get { return ST_Note._DBColumn_UserName; } }

			// Set a value on target from a reader
        public void FromReader(object target, IDataReader reader, int index)
		{
			var t = (ST_Note)target;

			// GetString throws on a database NULL, so UserName is treated as a required column,
			// unlike NoteDataKey.
			var value = reader.GetString(index);

			t._DBField_UserName = value;
		}

			// Get a value from target
        public object GetValue(object target)
		{
			var t = (ST_Note)target;
			return t.UserName;
		} // public object GetValue(object target)

			// Set a value on target
        public void SetValue(object target, object value)
		{
			var t = (ST_Note)target;
			t.UserName = (string)value;
		} // public void SetValue(object target, object value)
	} // public class ST_Note_FA_ST_Note_UserName : IDBColumnAccess

	// The class which supports GetColumnAccess for the property Note
    public class ST_Note_FA_ST_Note_Note : IDBColumnAccess
	{

			// Base column on which this property is based on
        public virtual ExtendedColumn Column { get { return ST_Note._DBColumn_Note; } }

			// Set a value on target from a reader
        public void FromReader(object target, IDataReader reader, int index)
		{
			var t = (ST_Note)target;

			// GetString throws on NULL, so Note must always be present in the row.
			var value = reader.GetString(index);

			t._DBField_Note = value;
		}

			// Get a value from target
        public object GetValue(object target)
		{
			var t = (ST_Note)target;
			return t.Note;
		} // public object GetValue(object target)

			// Set a value on target
        public void SetValue(object target, object value)
		{
			var t = (ST_Note)target;
			t.Note = (string)value;
		} // public void SetValue(object target, object value)
	} // public class ST_Note_FA_ST_Note_Note : IDBColumnAccess

} // namespace DBObject.Impl_DatabaseSchema
