/*
 * Maps rows of the Modules table onto a sealed subclass of DatabaseSchema.Modules, with backing
 * fields for Id, ModuleName and Revision. The overriding property setters ignore a value equal to
 * the current one; otherwise they update the field, mark the object dirty and raise a change
 * notification. GetColumnAccess matches a schema column against descriptors resolved once per type
 * and returns one of three accessor objects. Each accessor casts its target to Modules. FromReader
 * fills the backing field straight from an IDataReader row, while GetValue and SetValue go through
 * the properties, so only SetValue reaches dirty tracking.
 */
using System;
using EPO.Database.Sql.Queries;
using EPO.Database.Sql.Objects;
using EPO.Interfaces.Database;
using System.Data;
using System.Text;

using DatabaseSchema;

namespace DBObject.Impl_DatabaseSchema
{
	// @Implementation
	[System.Serializable]
	[EPO.Framework.Objects.ShortTypeName("DatabaseSchema.Modules")]
	public sealed class Modules : DatabaseSchema.Modules
	{
		/// <summary>
		/// Backing storage for the three mapped columns. The accessors below write these directly
		/// during a load, which skips SetDirty and NotifyPropertyChanged.
		/// </summary>
		internal int _DBField_Id;
		internal string _DBField_ModuleName;
		internal int _DBField_Revision;

		[EPO.Framework.Objects.Field]
		public override int Id
		{
			get
			{
				return _DBField_Id;
			}
			set
			{
				// Ints compare by value, so reassigning the current Id (7 over 7, for example)
				// leaves the dirty state and listeners untouched.
				if (_DBField_Id == value)
					return;

				_DBField_Id = value;
				this.SetDirty();
				this.NotifyPropertyChanged("Id");
			}
		}

		[EPO.Framework.Objects.Field]
		public override string ModuleName
		{
			get
			{
				return _DBField_ModuleName;
			}
			set
			{
				// object.Equals is null-safe and compares strings by content, so null over null or
				// an identical name is a no-op.
				if (object.Equals(_DBField_ModuleName, value))
					return;

				_DBField_ModuleName = value;
				this.SetDirty();
				this.NotifyPropertyChanged("ModuleName");
			}
		}

		[EPO.Framework.Objects.Field]
		public override int Revision
		{
			get
			{
				return _DBField_Revision;
			}
			set
			{
				if (_DBField_Revision == value)
					return;

				_DBField_Revision = value;
				this.SetDirty();
				this.NotifyPropertyChanged("Revision");
			}
		}

		/// <summary>
		/// Tests each static column descriptor in turn and returns a fresh accessor on the first
		/// match; a column that is none of these three yields null.
		/// </summary>
		public override IDBColumnAccess GetColumnAccess(Column c)
		{
			if (_DBColumn_Id.Equals(c))
				return new Modules_FA_Modules_Id();

			if (_DBColumn_ModuleName.Equals(c))
				return new Modules_FA_Modules_ModuleName();

			if (_DBColumn_Revision.Equals(c))
				return new Modules_FA_Modules_Revision();

			return null;
		}

	    /// <summary>
	    /// Static initialisers run when the type is first used, so these lookups by table and
	    /// column name happen once and are shared by every instance and accessor.
	    /// </summary>
	    internal static ExtendedColumn _DBColumn_Id = DBObject<DatabaseSchema.Modules>.FindColumn("Modules", "Id");
		internal static ExtendedColumn _DBColumn_ModuleName = DBObject<DatabaseSchema.Modules>.FindColumn("Modules", "ModuleName");
		internal static ExtendedColumn _DBColumn_Revision = DBObject<DatabaseSchema.Modules>.FindColumn("Modules", "Revision");

	}

	// @Implementation
	public class Modules_FA_Modules_Id : IDBColumnAccess
	{
		public virtual ExtendedColumn Column
		{
			get
			{
				return Modules._DBColumn_Id;
			}
		}

		public void FromReader(object target, IDataReader reader, int index)
		{
			// The cast throws InvalidCastException when the target is not this Modules
			// implementation.
			var tgt = (Modules)target;

			// No IsDBNull check comes first, so the column is read as a non-null integer.
			int nv = reader.GetInt32(index);
				tgt._DBField_Id = nv;
		}

		public object GetValue(object target)
		{
			var tgt = (Modules)target;
			return tgt.Id;
				}

		public void SetValue(object target, object value)
		{
			var tgt = (Modules)target;
			// Unboxing needs a boxed int; a null or a boxed long throws. Going through the
			// property marks the object dirty only when the value differs.
			tgt.Id = (int)value;
			}
	}

	// @Implementation
	public class Modules_FA_Modules_ModuleName : IDBColumnAccess
	{
		public virtual ExtendedColumn Column
		{
			get
			{
				return Modules._DBColumn_ModuleName;
			}
		}

		public void FromReader(object target, IDataReader reader, int index)
		{
			var tgt = (Modules)target;

			string nv = reader.GetString(index);
				tgt._DBField_ModuleName = nv;
		}

		public object GetValue(object target)
		{
			var tgt = (Modules)target;
			return tgt.ModuleName;
				}

		public void SetValue(object target, object value)
		{
			var tgt = (Modules)target;
			tgt.ModuleName = (string)value;
			}
	}

	// @Implementation
	public class Modules_FA_Modules_Revision : IDBColumnAccess
	{
		public virtual ExtendedColumn Column
		{
			get
			{
				return Modules._DBColumn_Revision;
			}
		}

		public void FromReader(object target, IDataReader reader, int index)
		{
			var tgt = (Modules)target;

			int nv = reader.GetInt32(index);
				tgt._DBField_Revision = nv;
		}

		public object GetValue(object target)
		{
			var tgt = (Modules)target;
			return tgt.Revision;
				}

		public void SetValue(object target, object value)
		{
			var tgt = (Modules)target;
			tgt.Revision = (int)value;
			}
	}
}
