/*
 * Maps the Sec_Groups table onto a sealed schema subclass with Id and GroupName backing fields.
 * The setters skip equal values and otherwise mark the object dirty and notify. GetColumnAccess
 * resolves a schema column to one of two accessor classes. These load fields from an IDataReader
 * without dirty tracking, or read and write through the properties.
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
	[EPO.Framework.Objects.ShortTypeName("DatabaseSchema.Sec_Groups")]
	public sealed class Sec_Groups : DatabaseSchema.Sec_Groups
	{
		/// <summary>
		/// Filled directly by the accessors during a load, bypassing the setters.
		/// </summary>
		internal int _DBField_Id;
		internal string _DBField_GroupName;

		[EPO.Framework.Objects.Field]
		public override int Id
		{
			get
			{
				return _DBField_Id;
			}
			set
			{
				if (_DBField_Id == value)
					return;

				_DBField_Id = value;
				this.SetDirty();
				this.NotifyPropertyChanged("Id");
			}
		}

		[EPO.Framework.Objects.Field]
		public override string GroupName
		{
			get
			{
				return _DBField_GroupName;
			}
			set
			{
				// The comparison is by content and null-safe, so assigning an identical name
				// leaves the object clean.
				if (object.Equals(_DBField_GroupName, value))
					return;

				_DBField_GroupName = value;
				this.SetDirty();
				this.NotifyPropertyChanged("GroupName");
			}
		}

		/// <summary>
		/// There are two candidate columns; any other column returns null.
		/// </summary>
		public override IDBColumnAccess GetColumnAccess(Column c)
		{
			if (_DBColumn_Id.Equals(c))
				return new Sec_Groups_FA_Sec_Groups_Id();

			if (_DBColumn_GroupName.Equals(c))
				return new Sec_Groups_FA_Sec_Groups_GroupName();

			return null;
		}

	    /// <summary>
	    /// Looked up once when the type initialises and shared with the accessor classes' Column
	    /// properties.
	    /// </summary>
	    internal static ExtendedColumn _DBColumn_Id = DBObject<DatabaseSchema.Sec_Groups>.FindColumn("Sec_Groups", "Id");
		internal static ExtendedColumn _DBColumn_GroupName = DBObject<DatabaseSchema.Sec_Groups>.FindColumn("Sec_Groups", "GroupName");

	}

	// @Implementation
	public class Sec_Groups_FA_Sec_Groups_Id : IDBColumnAccess
	{
		public virtual ExtendedColumn Column
		{
			get
			{
				return Sec_Groups._DBColumn_Id;
			}
		}

		public void FromReader(object target, IDataReader reader, int index)
		{
			var tgt = (Sec_Groups)target;

			int nv = reader.GetInt32(index);
				tgt._DBField_Id = nv;
		}

		public object GetValue(object target)
		{
			var tgt = (Sec_Groups)target;
			return tgt.Id;
				}

		public void SetValue(object target, object value)
		{
			var tgt = (Sec_Groups)target;
			// Unboxes to int, throwing for null or other boxed types; the setter marks the object
			// dirty only if the Id differs.
			tgt.Id = (int)value;
			}
	}

	// @Implementation
	public class Sec_Groups_FA_Sec_Groups_GroupName : IDBColumnAccess
	{
		public virtual ExtendedColumn Column
		{
			get
			{
				return Sec_Groups._DBColumn_GroupName;
			}
		}

		public void FromReader(object target, IDataReader reader, int index)
		{
			var tgt = (Sec_Groups)target;

			// Read as a non-null string, with no IsDBNull check first.
			string nv = reader.GetString(index);
				tgt._DBField_GroupName = nv;
		}

		public object GetValue(object target)
		{
			var tgt = (Sec_Groups)target;
			return tgt.GroupName;
				}

		public void SetValue(object target, object value)
		{
			var tgt = (Sec_Groups)target;
			tgt.GroupName = (string)value;
			}
	}
}
