/*
 * Maps Sec_Users rows onto a sealed schema subclass holding Id, Enabled, UserName, PasswordHash
 * and Comment. Each setter returns early on an equal value; otherwise it updates the backing
 * field, marks the object dirty and raises a notification. PasswordHash and Comment also compare
 * the base HasPasswordHash and HasComment flags before and after the change, and announce a flag
 * when it flips. GetColumnAccess maps schema columns, resolved once per type, to accessor objects.
 * The accessors here load Id, Enabled and UserName straight into the fields from an IDataReader,
 * and otherwise go through the properties.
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
	[EPO.Framework.Objects.ShortTypeName("DatabaseSchema.Sec_Users")]
	public sealed class Sec_Users : DatabaseSchema.Sec_Users
	{
		internal int _DBField_Id;
		/// <summary>
		/// A non-nullable bool; its accessor reads it with GetBoolean and no null check.
		/// </summary>
		internal bool _DBField_Enabled;
		internal string _DBField_UserName;
		internal string _DBField_PasswordHash;
		internal string _DBField_Comment;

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
		public override bool Enabled
		{
			get
			{
				return _DBField_Enabled;
			}
			set
			{
				// A plain value comparison, so setting false over false changes nothing.
				if (_DBField_Enabled == value)
					return;

				_DBField_Enabled = value;
				this.SetDirty();
				this.NotifyPropertyChanged("Enabled");
			}
		}

		[EPO.Framework.Objects.Field]
		public override string UserName
		{
			get
			{
				return _DBField_UserName;
			}
			set
			{
				if (object.Equals(_DBField_UserName, value))
					return;

				_DBField_UserName = value;
				this.SetDirty();
				this.NotifyPropertyChanged("UserName");
			}
		}

		[EPO.Framework.Objects.Field]
		public override string PasswordHash
		{
			get
			{
				return _DBField_PasswordHash;
			}
			set
			{
				if (object.Equals(_DBField_PasswordHash, value))
					return;

				// HasPasswordHash is captured first so its value after the assignment can be
				// compared with it.
				bool bPreviousHasValue = base.HasPasswordHash;

				_DBField_PasswordHash = value;
				this.SetDirty();
				this.NotifyPropertyChanged("PasswordHash");

				// When the flag is unchanged the setter stops after the PasswordHash notification;
				// only a flip adds HasPasswordHash.
				if (bPreviousHasValue == base.HasPasswordHash)
					return;

				this.NotifyPropertyChanged("HasPasswordHash");
			}
		}

		[EPO.Framework.Objects.Field]
		public override string Comment
		{
			get
			{
				return _DBField_Comment;
			}
			set
			{
				if (object.Equals(_DBField_Comment, value))
					return;

				// The same before-and-after check as PasswordHash, applied to the base HasComment
				// flag.
				bool bPreviousHasValue = base.HasComment;

				_DBField_Comment = value;
				this.SetDirty();
				this.NotifyPropertyChanged("Comment");

				if (bPreviousHasValue == base.HasComment)
					return;

				this.NotifyPropertyChanged("HasComment");
			}
		}

		/// <summary>
		/// The five columns are tested in order, and each match builds a new accessor; an unknown
		/// column gives null.
		/// </summary>
		public override IDBColumnAccess GetColumnAccess(Column c)
		{
			if (_DBColumn_Id.Equals(c))
				return new Sec_Users_FA_Sec_Users_Id();

			if (_DBColumn_Enabled.Equals(c))
				return new Sec_Users_FA_Sec_Users_Enabled();

			if (_DBColumn_UserName.Equals(c))
				return new Sec_Users_FA_Sec_Users_UserName();

			if (_DBColumn_PasswordHash.Equals(c))
				return new Sec_Users_FA_Sec_Users_PasswordHash();

			if (_DBColumn_Comment.Equals(c))
				return new Sec_Users_FA_Sec_Users_Comment();

			return null;
		}

	    /// <summary>
	    /// These static lookups run once at type initialisation, in declaration order.
	    /// </summary>
	    internal static ExtendedColumn _DBColumn_Id = DBObject<DatabaseSchema.Sec_Users>.FindColumn("Sec_Users", "Id");
		internal static ExtendedColumn _DBColumn_Enabled = DBObject<DatabaseSchema.Sec_Users>.FindColumn("Sec_Users", "Enabled");
		internal static ExtendedColumn _DBColumn_UserName = DBObject<DatabaseSchema.Sec_Users>.FindColumn("Sec_Users", "UserName");
		internal static ExtendedColumn _DBColumn_PasswordHash = DBObject<DatabaseSchema.Sec_Users>.FindColumn("Sec_Users", "PasswordHash");
		internal static ExtendedColumn _DBColumn_Comment = DBObject<DatabaseSchema.Sec_Users>.FindColumn("Sec_Users", "Comment");

	}

	// @Implementation
	public class Sec_Users_FA_Sec_Users_Id : IDBColumnAccess
	{
		public virtual ExtendedColumn Column
		{
			get
			{
				return Sec_Users._DBColumn_Id;
			}
		}

		public void FromReader(object target, IDataReader reader, int index)
		{
			var tgt = (Sec_Users)target;

			int nv = reader.GetInt32(index);
				tgt._DBField_Id = nv;
		}

		public object GetValue(object target)
		{
			var tgt = (Sec_Users)target;
			return tgt.Id;
				}

		public void SetValue(object target, object value)
		{
			var tgt = (Sec_Users)target;
			tgt.Id = (int)value;
			}
	}

	// @Implementation
	public class Sec_Users_FA_Sec_Users_Enabled : IDBColumnAccess
	{
		public virtual ExtendedColumn Column
		{
			get
			{
				return Sec_Users._DBColumn_Enabled;
			}
		}

		public void FromReader(object target, IDataReader reader, int index)
		{
			var tgt = (Sec_Users)target;

			// GetBoolean expects a non-null boolean column. The value goes straight into the field
			// without marking the object dirty.
			bool nv = reader.GetBoolean(index);
				tgt._DBField_Enabled = nv;
		}

		public object GetValue(object target)
		{
			var tgt = (Sec_Users)target;
			return tgt.Enabled;
				}

		public void SetValue(object target, object value)
		{
			var tgt = (Sec_Users)target;
			// Unboxing needs a boxed bool; a null, or an int such as 1, throws instead of
			// converting.
			tgt.Enabled = (bool)value;
			}
	}

	// @Implementation
	public class Sec_Users_FA_Sec_Users_UserName : IDBColumnAccess
	{
		public virtual ExtendedColumn Column
		{
			get
			{
				return Sec_Users._DBColumn_UserName;
			}
		}

		public void FromReader(object target, IDataReader reader, int index)
		{
			var tgt = (Sec_Users)target;

			// Loaded without an IsDBNull check and without raising the UserName notification.
			string nv = reader.GetString(index);
				tgt._DBField_UserName = nv;
		}

		public object GetValue(object target)
		{
			var tgt = (Sec_Users)target;
			return tgt.UserName;
				}

		public void SetValue(object target, object value)
		{
			var tgt = (Sec_Users)target;
			tgt.UserName = (string)value;
			}
	}
}
