using System;
using System.Data;

using EPO.Database.Sql;
using EPO.Database.Sql.Objects;
using EPO.Database.Sql.Queries;
using EPO.Framework.Objects;

namespace DBObject.Impl_DatabaseSchema
{

	/// <summary>
	/// Entity for one row of ST_Trees. It has no foreign keys, so it does not override
	/// UpdateAllForeignKeys and relies on the base implementation.
	/// </summary>
	[System.SerializableAttribute()]
	[ShortTypeNameAttribute("DatabaseSchema.ST_Trees")]
	public sealed class ST_Trees : global::DatabaseSchema.ST_Trees
	{

		internal int _DBField_Id;
		internal string _DBField_TreeName;
		internal bool _DBField_NoGroupsMeansAll;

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
			public override string TreeName
			{
				get
				{
						return this._DBField_TreeName;
				}
				set
				{
					// Object.Equals gives an ordinal, null-aware comparison, so setting the same
					// name again does not mark the row dirty.
					if (Object.Equals(this._DBField_TreeName, value))
						return;

						this._DBField_TreeName = value;
						this.SetDirty();
						NotifyPropertyChanged("TreeName");
				}
			}

			[FieldAttribute]
			public override bool NoGroupsMeansAll
			{
				get
				{
						return this._DBField_NoGroupsMeansAll;
				}
				set
				{
					// Booleans are compared directly; only a real flip marks the row dirty and
					// notifies.
					if (this._DBField_NoGroupsMeansAll == value)
						return;

						this._DBField_NoGroupsMeansAll = value;
						this.SetDirty();
						NotifyPropertyChanged("NoGroupsMeansAll");
				}
			}

		/// <summary>
		/// Resolves one of three columns to a new accessor and returns null for anything else.
		/// </summary>
		public override IDBColumnAccess GetColumnAccess(Column c)
		{
				if (_DBColumn_Id.Equals(c))
					return new ST_Trees_FA_ST_Trees_Id();
				if (_DBColumn_TreeName.Equals(c))
					return new ST_Trees_FA_ST_Trees_TreeName();
				if (_DBColumn_NoGroupsMeansAll.Equals(c))
					return new ST_Trees_FA_ST_Trees_NoGroupsMeansAll();
	
			return null;
		}

		/// <summary>
		/// Looked up once when the type is first used. The table and column names must match the
		/// database schema exactly for FindColumn to resolve them.
		/// </summary>
		internal static ExtendedColumn _DBColumn_Id = global::EPO.Database.Sql.Objects.DBObject<global::DatabaseSchema.ST_Trees>.FindColumn("ST_Trees", "Id");
		internal static ExtendedColumn _DBColumn_TreeName = global::EPO.Database.Sql.Objects.DBObject<global::DatabaseSchema.ST_Trees>.FindColumn("ST_Trees", "TreeName");
		internal static ExtendedColumn _DBColumn_NoGroupsMeansAll = global::EPO.Database.Sql.Objects.DBObject<global::DatabaseSchema.ST_Trees>.FindColumn("ST_Trees", "NoGroupsMeansAll");

	}

	// The class which supports GetColumnAccess for the property Id
    public class ST_Trees_FA_ST_Trees_Id : IDBColumnAccess
	{

			// Base column on which this property is based on
        public virtual ExtendedColumn Column { get { return ST_Trees._DBColumn_Id; } }

			// Set a value on target from a reader
        public void FromReader(object target, IDataReader reader, int index)
		{
			var t = (ST_Trees)target;

			var value = reader.GetInt32(index);

			t._DBField_Id = value;
		}

			// Get a value from target
        public object GetValue(object target)
		{
			var t = (ST_Trees)target;
			return t.Id;
		} // public object GetValue(object target)

			// Set a value on target
        public void SetValue(object target, object value)
		{
			var t = (ST_Trees)target;
			t.Id = (int)value;
		} // public void SetValue(object target, object value)
	} // public class ST_Trees_FA_ST_Trees_Id : IDBColumnAccess

	// The class which supports GetColumnAccess for the property TreeName
    public class ST_Trees_FA_ST_Trees_TreeName : IDBColumnAccess
	{

			// Base column on which this property is based on
        public virtual ExtendedColumn Column { get { return ST_Trees._DBColumn_TreeName; } }

			// Set a value on target from a reader
        public void FromReader(object target, IDataReader reader, int index)
		{
			var t = (ST_Trees)target;

			// GetString throws on a database NULL, so every tree row must have a name.
			var value = reader.GetString(index);

			t._DBField_TreeName = value;
		}

			// Get a value from target
        public object GetValue(object target)
		{
			var t = (ST_Trees)target;
			return t.TreeName;
		} // public object GetValue(object target)

			// Set a value on target
        public void SetValue(object target, object value)
		{
			var t = (ST_Trees)target;
			t.TreeName = (string)value;
		} // public void SetValue(object target, object value)
	} // public class ST_Trees_FA_ST_Trees_TreeName : IDBColumnAccess

	// The class which supports GetColumnAccess for the property NoGroupsMeansAll
    public class ST_Trees_FA_ST_Trees_NoGroupsMeansAll : IDBColumnAccess
	{

			// Base column on which this property is based on
        public virtual ExtendedColumn Column { get { return ST_Trees._DBColumn_NoGroupsMeansAll; } }

			// Set a value on target from a reader
        public void FromReader(object target, IDataReader reader, int index)
		{
			var t = (ST_Trees)target;

			// GetBoolean throws on NULL, so the flag must be stored for every row.
			var value = reader.GetBoolean(index);

			t._DBField_NoGroupsMeansAll = value;
		}

			// Get a value from target
        public object GetValue(object target)
		{
			var t = (ST_Trees)target;
			return t.NoGroupsMeansAll;
		} // public object GetValue(object target)

			// Set a value on target
        public void SetValue(object target, object value)
		{
			var t = (ST_Trees)target;
			// Unboxing throws if value is null or not a bool; the setter then marks the row dirty
			// only when the flag actually changes.
			t.NoGroupsMeansAll = (bool)value;
		} // public void SetValue(object target, object value)
	} // public class ST_Trees_FA_ST_Trees_NoGroupsMeansAll : IDBColumnAccess

} // namespace DBObject.Impl_DatabaseSchema
