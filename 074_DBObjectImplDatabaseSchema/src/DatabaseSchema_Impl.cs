using System;
using System.Data;
using System.Text;
using EPO.Database.Sql.Objects;
using EPO.Database.Sql.Queries;
using EPO.Framework.Objects;
using EPO.Interfaces.Database;

namespace DBObject.Impl_DatabaseSchema
{
// Left out of the build: a repeat of the Sec_Users class of Sec_Users.cs, which is built (it maps all five columns).
#if LEFT_OUT
/// <summary>
/// Typed row object for Sec_Users. Each setter ignores equal values, so reassigning a value neither
/// marks the row dirty nor raises a notification.
/// </summary>
[Serializable]
[ShortTypeName("DatabaseSchema.Sec_Users")]
public sealed class Sec_Users : DatabaseSchema.Sec_Users
{
	internal string _DBField_PasswordHash;
	internal string _DBField_Comment;
	[Field]public override string PasswordHash
	{
		get
		{
			return _DBField_PasswordHash;
		}
		set
		{
			if (_DBField_PasswordHash!=value)
			{
				_DBField_PasswordHash=value;
				SetDirty();
				NotifyPropertyChanged("PasswordHash");
			}
		}
	}
	[Field]public override string Comment
	{
		get
		{
			return _DBField_Comment;
		}
		set
		{
			if (_DBField_Comment!=value)
			{
				_DBField_Comment=value;
				SetDirty();
				NotifyPropertyChanged("Comment");
			}
		}
	}
	/// <summary>
	/// Maps a schema column to its accessor, or returns null for a column this class does not map.
	/// Columns are matched by Equals against the static lookups below.
	/// </summary>
	public override EPO.Database.Sql.Objects.IDBColumnAccess GetColumnAccess(EPO.Database.Sql.Queries.Column c)
	{
		if (_DBColumn_PasswordHash.Equals(c))
			return new Sec_Users_FA_Sec_Users_PasswordHash();
		if (_DBColumn_Comment.Equals(c))
			return new Sec_Users_FA_Sec_Users_Comment();
		return null;
	}
	/// <summary>
	/// These static lookups run once per type, when the class is initialized. A missing table or
	/// column therefore fails on first use of the type, not at each read.
	/// </summary>
	internal static ExtendedColumn _DBColumn_PasswordHash=EPO.Database.Sql.Objects.DBObject<DatabaseSchema.Sec_Users>.FindColumn("Sec_Users","PasswordHash");
	internal static ExtendedColumn _DBColumn_Comment=EPO.Database.Sql.Objects.DBObject<DatabaseSchema.Sec_Users>.FindColumn("Sec_Users","Comment");
} // end of class
#endif

public class Sec_Users_FA_Sec_Users_PasswordHash : IDBColumnAccess
{
	public virtual ExtendedColumn Column { get { return Sec_Users._DBColumn_PasswordHash; } }

	/// <summary>
	/// Loading writes the backing field directly, so a row read from the database is not marked
	/// dirty and raises no change notifications.
	/// </summary>
	public void FromReader(object target,System.Data.IDataReader reader, int index)
   	{
      	Sec_Users t=(Sec_Users)target;

		// A nullable column: DBNull becomes a null string. GetString is not called on a null cell.
		string val; if (reader.IsDBNull(index)) val=null;
		else val=reader.GetString(index);
		t._DBField_PasswordHash=val;
	}

	/// <summary>
	/// GetValue and SetValue go through the public properties, so a SetValue with a changed value
	/// marks the row dirty and notifies, unlike FromReader. The cast in SetValue requires the exact
	/// column type; a boxed value of another numeric type fails the unbox.
	/// </summary>
	public object GetValue(object target)
	{
		Sec_Users t=(Sec_Users)target;
		return t.PasswordHash;
	}
	public void SetValue(object target, object value)
	{
		Sec_Users t=(Sec_Users)target;
		t.PasswordHash=(string)value;
	}
}

public class Sec_Users_FA_Sec_Users_Comment : IDBColumnAccess
{
	public virtual ExtendedColumn Column { get { return Sec_Users._DBColumn_Comment; } }

	public void FromReader(object target,System.Data.IDataReader reader, int index)
   	{
      	Sec_Users t=(Sec_Users)target;

		string val; if (reader.IsDBNull(index)) val=null;
		else val=reader.GetString(index);
		t._DBField_Comment=val;
	}

	public object GetValue(object target)
	{
		Sec_Users t=(Sec_Users)target;
		return t.Comment;
	}
	public void SetValue(object target, object value)
	{
		Sec_Users t=(Sec_Users)target;
		t.Comment=(string)value;
	}
}

[Serializable]
[ShortTypeName("DatabaseSchema.Sec_UsersInGroup")]
public sealed class Sec_UsersInGroup : DatabaseSchema.Sec_UsersInGroup
{
	internal int _DBField_UserId;
	internal int _DBField_GroupId;
	[Field]public override int UserId
	{
		get
		{
			return _DBField_UserId;
		}
		set
		{
			if (_DBField_UserId!=value)
			{
				_DBField_UserId=value;
				SetDirty();
				NotifyPropertyChanged("UserId");
			}
		}
	}
	[Field]public override int GroupId
	{
		get
		{
			return _DBField_GroupId;
		}
		set
		{
			if (_DBField_GroupId!=value)
			{
				_DBField_GroupId=value;
				SetDirty();
				NotifyPropertyChanged("GroupId");
			}
		}
	}
	public override EPO.Database.Sql.Objects.IDBColumnAccess GetColumnAccess(EPO.Database.Sql.Queries.Column c)
	{
		if (_DBColumn_UserId.Equals(c))
			return new Sec_UsersInGroup_FA_Sec_UsersInGroup_UserId();
		if (_DBColumn_GroupId.Equals(c))
			return new Sec_UsersInGroup_FA_Sec_UsersInGroup_GroupId();
		return null;
	}
	/// <summary>
	/// Temporary ids on UserId and GroupId are swapped for the real ids the tracer has recorded.
	/// The method returns false while either one is still unresolved, and the caller can run it
	/// again once the referenced rows have been saved.
	/// </summary>
	public override bool UpdateAllForeignKeys(IDTracer idTracer)
	{
		// The base result is kept, so a failure in base resolution still makes the whole call fail
		// even when both ids here resolve.
		bool ok=base.UpdateAllForeignKeys(idTracer);
		int t;
		int id=UserId;
		if (IDTracer.IsFakeId(id))
		{
			// Assigning through the property, not the field, marks the row dirty, so the remapped
			// key is written back. A fake id with no known real id is left as it is, and the
			// result becomes false.
			if (idTracer.IsRealIdKnown(id,out t)) { UserId=t; } else { ok=false; }
		}
		id=GroupId;
		if (IDTracer.IsFakeId(id))
		{
			if (idTracer.IsRealIdKnown(id,out t)) { GroupId=t; } else { ok=false; }
		}
		return ok;
	}
	internal static ExtendedColumn _DBColumn_UserId=EPO.Database.Sql.Objects.DBObject<DatabaseSchema.Sec_UsersInGroup>.FindColumn("Sec_UsersInGroup","UserId");
	internal static ExtendedColumn _DBColumn_GroupId=EPO.Database.Sql.Objects.DBObject<DatabaseSchema.Sec_UsersInGroup>.FindColumn("Sec_UsersInGroup","GroupId");
} // end of class

public class Sec_UsersInGroup_FA_Sec_UsersInGroup_UserId : IDBColumnAccess
{
	public virtual ExtendedColumn Column { get { return Sec_UsersInGroup._DBColumn_UserId; } }

	public void FromReader(object target,System.Data.IDataReader reader, int index)
   	{
      	Sec_UsersInGroup t=(Sec_UsersInGroup)target;
		int val=reader.GetInt32(index);
		t._DBField_UserId=val;
	}

	public object GetValue(object target)
	{
		Sec_UsersInGroup t=(Sec_UsersInGroup)target;
		return t.UserId;
	}
	public void SetValue(object target, object value)
	{
		Sec_UsersInGroup t=(Sec_UsersInGroup)target;
		t.UserId=(int)value;
	}
}

public class Sec_UsersInGroup_FA_Sec_UsersInGroup_GroupId : IDBColumnAccess
{
	public virtual ExtendedColumn Column { get { return Sec_UsersInGroup._DBColumn_GroupId; } }

	public void FromReader(object target,System.Data.IDataReader reader, int index)
   	{
      	Sec_UsersInGroup t=(Sec_UsersInGroup)target;
		int val=reader.GetInt32(index);
		t._DBField_GroupId=val;
	}

	public object GetValue(object target)
	{
		Sec_UsersInGroup t=(Sec_UsersInGroup)target;
		return t.GroupId;
	}
	public void SetValue(object target, object value)
	{
		Sec_UsersInGroup t=(Sec_UsersInGroup)target;
		t.GroupId=(int)value;
	}
}

[Serializable]
[ShortTypeName("DatabaseSchema.Sec_RolesInGroup")]
public sealed class Sec_RolesInGroup : DatabaseSchema.Sec_RolesInGroup
{
	internal int _DBField_GroupId;
	internal string _DBField_RoleName;
	[Field]public override int GroupId
	{
		get
		{
			return _DBField_GroupId;
		}
		set
		{
			if (_DBField_GroupId!=value)
			{
				_DBField_GroupId=value;
				SetDirty();
				NotifyPropertyChanged("GroupId");
			}
		}
	}
	[Field]public override string RoleName
	{
		get
		{
			return _DBField_RoleName;
		}
		set
		{
			if (_DBField_RoleName!=value)
			{
				_DBField_RoleName=value;
				SetDirty();
				NotifyPropertyChanged("RoleName");
			}
		}
	}
	public override EPO.Database.Sql.Objects.IDBColumnAccess GetColumnAccess(EPO.Database.Sql.Queries.Column c)
	{
		if (_DBColumn_GroupId.Equals(c))
			return new Sec_RolesInGroup_FA_Sec_RolesInGroup_GroupId();
		if (_DBColumn_RoleName.Equals(c))
			return new Sec_RolesInGroup_FA_Sec_RolesInGroup_RoleName();
		return null;
	}
	/// <summary>
	/// Only GroupId is remapped here. RoleName is a plain string and has nothing to resolve.
	/// </summary>
	public override bool UpdateAllForeignKeys(IDTracer idTracer)
	{
		bool ok=base.UpdateAllForeignKeys(idTracer);
		int t;
		int id=GroupId;
		if (IDTracer.IsFakeId(id))
		{
			if (idTracer.IsRealIdKnown(id,out t)) { GroupId=t; } else { ok=false; }
		}
		return ok;
	}
	internal static ExtendedColumn _DBColumn_GroupId=EPO.Database.Sql.Objects.DBObject<DatabaseSchema.Sec_RolesInGroup>.FindColumn("Sec_RolesInGroup","GroupId");
	internal static ExtendedColumn _DBColumn_RoleName=EPO.Database.Sql.Objects.DBObject<DatabaseSchema.Sec_RolesInGroup>.FindColumn("Sec_RolesInGroup","RoleName");
} // end of class

public class Sec_RolesInGroup_FA_Sec_RolesInGroup_GroupId : IDBColumnAccess
{
	public virtual ExtendedColumn Column { get { return Sec_RolesInGroup._DBColumn_GroupId; } }

	public void FromReader(object target,System.Data.IDataReader reader, int index)
   	{
      	Sec_RolesInGroup t=(Sec_RolesInGroup)target;
		int val=reader.GetInt32(index);
		t._DBField_GroupId=val;
	}

	public object GetValue(object target)
	{
		Sec_RolesInGroup t=(Sec_RolesInGroup)target;
		return t.GroupId;
	}
	public void SetValue(object target, object value)
	{
		Sec_RolesInGroup t=(Sec_RolesInGroup)target;
		t.GroupId=(int)value;
	}
}

public class Sec_RolesInGroup_FA_Sec_RolesInGroup_RoleName : IDBColumnAccess
{
	public virtual ExtendedColumn Column { get { return Sec_RolesInGroup._DBColumn_RoleName; } }

	/// <summary>
	/// RoleName is read without a DBNull check, unlike Comment and Description, so the column must
	/// not hold NULL.
	/// </summary>
	public void FromReader(object target,System.Data.IDataReader reader, int index)
   	{
      	Sec_RolesInGroup t=(Sec_RolesInGroup)target;
		string val=reader.GetString(index);
		t._DBField_RoleName=val;
	}

	public object GetValue(object target)
	{
		Sec_RolesInGroup t=(Sec_RolesInGroup)target;
		return t.RoleName;
	}
	public void SetValue(object target, object value)
	{
		Sec_RolesInGroup t=(Sec_RolesInGroup)target;
		t.RoleName=(string)value;
	}
}

[Serializable]
[ShortTypeName("DatabaseSchema.SW_ServiceWindow")]
public sealed class SW_ServiceWindow : DatabaseSchema.SW_ServiceWindow
{
	internal int _DBField_Id;
	internal string _DBField_Name;
	internal string _DBField_Description;
	[Field]public override int Id
	{
		get
		{
			return _DBField_Id;
		}
		set
		{
			if (_DBField_Id!=value)
			{
				_DBField_Id=value;
				SetDirty();
				NotifyPropertyChanged("Id");
			}
		}
	}
	[Field]public override string Name
	{
		get
		{
			return _DBField_Name;
		}
		set
		{
			if (_DBField_Name!=value)
			{
				_DBField_Name=value;
				SetDirty();
				NotifyPropertyChanged("Name");
			}
		}
	}
	[Field]public override string Description
	{
		get
		{
			return _DBField_Description;
		}
		set
		{
			if (_DBField_Description!=value)
			{
				// HasDescription is read before the field changes so its old value can be compared
				// afterwards; the base class supplies it, so any change in its rule changes when
				// the extra notification fires.
				bool wasNull=base.HasDescription;
				_DBField_Description=value;
				SetDirty();
				NotifyPropertyChanged("Description");
				// HasDescription is raised only when a set flips it, for example null to "x". A
				// change from "a" to "b" leaves it alone, so bindings to it see no spurious
				// refresh.
				if (wasNull==base.HasDescription) return;
				NotifyPropertyChanged("HasDescription");
			}
		}
	}
	public override EPO.Database.Sql.Objects.IDBColumnAccess GetColumnAccess(EPO.Database.Sql.Queries.Column c)
	{
		if (_DBColumn_Id.Equals(c))
			return new SW_ServiceWindow_FA_SW_ServiceWindow_Id();
		if (_DBColumn_Name.Equals(c))
			return new SW_ServiceWindow_FA_SW_ServiceWindow_Name();
		if (_DBColumn_Description.Equals(c))
			return new SW_ServiceWindow_FA_SW_ServiceWindow_Description();
		return null;
	}
	internal static ExtendedColumn _DBColumn_Id=EPO.Database.Sql.Objects.DBObject<DatabaseSchema.SW_ServiceWindow>.FindColumn("SW_ServiceWindow","Id");
	internal static ExtendedColumn _DBColumn_Name=EPO.Database.Sql.Objects.DBObject<DatabaseSchema.SW_ServiceWindow>.FindColumn("SW_ServiceWindow","Name");
	internal static ExtendedColumn _DBColumn_Description=EPO.Database.Sql.Objects.DBObject<DatabaseSchema.SW_ServiceWindow>.FindColumn("SW_ServiceWindow","Description");
} // end of class

public class SW_ServiceWindow_FA_SW_ServiceWindow_Id : IDBColumnAccess
{
	public virtual ExtendedColumn Column { get { return SW_ServiceWindow._DBColumn_Id; } }

	public void FromReader(object target,System.Data.IDataReader reader, int index)
   	{
      	SW_ServiceWindow t=(SW_ServiceWindow)target;
		int val=reader.GetInt32(index);
		t._DBField_Id=val;
	}

	public object GetValue(object target)
	{
		SW_ServiceWindow t=(SW_ServiceWindow)target;
		return t.Id;
	}
	public void SetValue(object target, object value)
	{
		SW_ServiceWindow t=(SW_ServiceWindow)target;
		t.Id=(int)value;
	}
}

public class SW_ServiceWindow_FA_SW_ServiceWindow_Name : IDBColumnAccess
{
	public virtual ExtendedColumn Column { get { return SW_ServiceWindow._DBColumn_Name; } }

	public void FromReader(object target,System.Data.IDataReader reader, int index)
   	{
      	// Name is read without a DBNull check, unlike Description, so it must not be NULL.
      	SW_ServiceWindow t=(SW_ServiceWindow)target;
		string val=reader.GetString(index);
		t._DBField_Name=val;
	}

	public object GetValue(object target)
	{
		SW_ServiceWindow t=(SW_ServiceWindow)target;
		return t.Name;
	}
	public void SetValue(object target, object value)
	{
		SW_ServiceWindow t=(SW_ServiceWindow)target;
		t.Name=(string)value;
	}
}

public class SW_ServiceWindow_FA_SW_ServiceWindow_Description : IDBColumnAccess
{
	public virtual ExtendedColumn Column { get { return SW_ServiceWindow._DBColumn_Description; } }

	public void FromReader(object target,System.Data.IDataReader reader, int index)
   	{
      	SW_ServiceWindow t=(SW_ServiceWindow)target;

		string val; if (reader.IsDBNull(index)) val=null;
		else val=reader.GetString(index);
		t._DBField_Description=val;
	}

	public object GetValue(object target)
	{
		SW_ServiceWindow t=(SW_ServiceWindow)target;
		return t.Description;
	}
	public void SetValue(object target, object value)
	{
		SW_ServiceWindow t=(SW_ServiceWindow)target;
		t.Description=(string)value;
	}
}

/// <summary>
/// A weekly shift belongs to a service window through ServiceWindowId. Day, START and End are
/// stored as plain ints with no range check in this class.
/// </summary>
[Serializable]
[ShortTypeName("DatabaseSchema.SW_WeeklyShift")]
public sealed class SW_WeeklyShift : DatabaseSchema.SW_WeeklyShift
{
	internal int _DBField_Id;
	internal int _DBField_ServiceWindowId;
	internal int _DBField_Day;
	internal int _DBField_START;
	internal int _DBField_End;
	[Field]public override int Id
	{
		get
		{
			return _DBField_Id;
		}
		set
		{
			if (_DBField_Id!=value)
			{
				_DBField_Id=value;
				SetDirty();
				NotifyPropertyChanged("Id");
			}
		}
	}
	[Field]public override int ServiceWindowId
	{
		get
		{
			return _DBField_ServiceWindowId;
		}
		set
		{
			if (_DBField_ServiceWindowId!=value)
			{
				_DBField_ServiceWindowId=value;
				SetDirty();
				NotifyPropertyChanged("ServiceWindowId");
			}
		}
	}
	[Field]public override int Day
	{
		get
		{
			return _DBField_Day;
		}
		set
		{
			if (_DBField_Day!=value)
			{
				_DBField_Day=value;
				SetDirty();
				// ChangedDay runs after the field and dirty flag are set, so it sees the new
				// value, and before the Day notification, so listeners see any state it derives.
				ChangedDay();
				NotifyPropertyChanged("Day");
			}
		}
	}
	[Field]public override int START
	{
		get
		{
			return _DBField_START;
		}
		set
		{
			if (_DBField_START!=value)
			{
				_DBField_START=value;
				SetDirty();
				NotifyPropertyChanged("START");
			}
		}
	}
	[Field]public override int End
	{
		get
		{
			return _DBField_End;
		}
		set
		{
			if (_DBField_End!=value)
			{
				_DBField_End=value;
				SetDirty();
				// ChangedEnd is ordered as in Day: it sees the new End and runs before the End
				// notification.
				ChangedEnd();
				NotifyPropertyChanged("End");
			}
		}
	}
	public override EPO.Database.Sql.Objects.IDBColumnAccess GetColumnAccess(EPO.Database.Sql.Queries.Column c)
	{
		if (_DBColumn_Id.Equals(c))
			return new SW_WeeklyShift_FA_SW_WeeklyShift_Id();
		if (_DBColumn_ServiceWindowId.Equals(c))
			return new SW_WeeklyShift_FA_SW_WeeklyShift_ServiceWindowId();
		if (_DBColumn_Day.Equals(c))
			return new SW_WeeklyShift_FA_SW_WeeklyShift_Day();
		if (_DBColumn_START.Equals(c))
			return new SW_WeeklyShift_FA_SW_WeeklyShift_START();
		if (_DBColumn_End.Equals(c))
			return new SW_WeeklyShift_FA_SW_WeeklyShift_End();
		return null;
	}
	/// <summary>
	/// Only ServiceWindowId can hold a temporary id from an unsaved service window. Id itself is
	/// not remapped here.
	/// </summary>
	public override bool UpdateAllForeignKeys(IDTracer idTracer)
	{
		bool ok=base.UpdateAllForeignKeys(idTracer);
		int t;
		int id=ServiceWindowId;
		if (IDTracer.IsFakeId(id))
		{
			if (idTracer.IsRealIdKnown(id,out t)) { ServiceWindowId=t; } else { ok=false; }
		}
		return ok;
	}
	/// <summary>
	/// Validation is keyed on the name "EndTime", not the mapped column "End". Any exception from
	/// the check becomes the error text, so the check never throws to the binding caller.
	/// </summary>
	protected override string GetColumnError(string columnName)
	{
		try
		{
			if (columnName=="EndTime")
			{
				string error=ValidateEndTime(EndTime);
				// A null or empty result means no error, and the call falls through to the base
				// checks.
				if (!String.IsNullOrEmpty(error)) { return error; }
			}
		}
		catch (Exception ex) { return ex.Message; }
		return base.GetColumnError(columnName); 
	}
	internal static ExtendedColumn _DBColumn_Id=EPO.Database.Sql.Objects.DBObject<DatabaseSchema.SW_WeeklyShift>.FindColumn("SW_WeeklyShift","Id");
	internal static ExtendedColumn _DBColumn_ServiceWindowId=EPO.Database.Sql.Objects.DBObject<DatabaseSchema.SW_WeeklyShift>.FindColumn("SW_WeeklyShift","ServiceWindowId");
	internal static ExtendedColumn _DBColumn_Day=EPO.Database.Sql.Objects.DBObject<DatabaseSchema.SW_WeeklyShift>.FindColumn("SW_WeeklyShift","Day");
	internal static ExtendedColumn _DBColumn_START=EPO.Database.Sql.Objects.DBObject<DatabaseSchema.SW_WeeklyShift>.FindColumn("SW_WeeklyShift","START");
	internal static ExtendedColumn _DBColumn_End=EPO.Database.Sql.Objects.DBObject<DatabaseSchema.SW_WeeklyShift>.FindColumn("SW_WeeklyShift","End");
} // end of class

public class SW_WeeklyShift_FA_SW_WeeklyShift_Id : IDBColumnAccess
{
	public virtual ExtendedColumn Column { get { return SW_WeeklyShift._DBColumn_Id; } }

	public void FromReader(object target,System.Data.IDataReader reader, int index)
   	{
      	SW_WeeklyShift t=(SW_WeeklyShift)target;
		int val=reader.GetInt32(index);
		t._DBField_Id=val;
	}

	public object GetValue(object target)
	{
		SW_WeeklyShift t=(SW_WeeklyShift)target;
		return t.Id;
	}
	public void SetValue(object target, object value)
	{
		SW_WeeklyShift t=(SW_WeeklyShift)target;
		t.Id=(int)value;
	}
}

public class SW_WeeklyShift_FA_SW_WeeklyShift_ServiceWindowId : IDBColumnAccess
{
	public virtual ExtendedColumn Column { get { return SW_WeeklyShift._DBColumn_ServiceWindowId; } }

	public void FromReader(object target,System.Data.IDataReader reader, int index)
   	{
      	SW_WeeklyShift t=(SW_WeeklyShift)target;
		int val=reader.GetInt32(index);
		t._DBField_ServiceWindowId=val;
	}

	public object GetValue(object target)
	{
		SW_WeeklyShift t=(SW_WeeklyShift)target;
		return t.ServiceWindowId;
	}
	public void SetValue(object target, object value)
	{
		SW_WeeklyShift t=(SW_WeeklyShift)target;
		t.ServiceWindowId=(int)value;
	}
}

public class SW_WeeklyShift_FA_SW_WeeklyShift_Day : IDBColumnAccess
{
	public virtual ExtendedColumn Column { get { return SW_WeeklyShift._DBColumn_Day; } }

	public void FromReader(object target,System.Data.IDataReader reader, int index)
   	{
      	SW_WeeklyShift t=(SW_WeeklyShift)target;
		int val=reader.GetInt32(index);
		t._DBField_Day=val;
	}

	public object GetValue(object target)
	{
		SW_WeeklyShift t=(SW_WeeklyShift)target;
		return t.Day;
	}
	public void SetValue(object target, object value)
	{
		SW_WeeklyShift t=(SW_WeeklyShift)target;
		t.Day=(int)value;
	}
}

public class SW_WeeklyShift_FA_SW_WeeklyShift_START : IDBColumnAccess
{
	public virtual ExtendedColumn Column { get { return SW_WeeklyShift._DBColumn_START; } }

	public void FromReader(object target,System.Data.IDataReader reader, int index)
   	{
      	SW_WeeklyShift t=(SW_WeeklyShift)target;
		int val=reader.GetInt32(index);
		t._DBField_START=val;
	}

	public object GetValue(object target)
	{
		SW_WeeklyShift t=(SW_WeeklyShift)target;
		return t.START;
	}
	public void SetValue(object target, object value)
	{
		SW_WeeklyShift t=(SW_WeeklyShift)target;
		t.START=(int)value;
	}
}

public class SW_WeeklyShift_FA_SW_WeeklyShift_End : IDBColumnAccess
{
	public virtual ExtendedColumn Column { get { return SW_WeeklyShift._DBColumn_End; } }

	public void FromReader(object target,System.Data.IDataReader reader, int index)
   	{
      	SW_WeeklyShift t=(SW_WeeklyShift)target;
		int val=reader.GetInt32(index);
		t._DBField_End=val;
	}

	public object GetValue(object target)
	{
		SW_WeeklyShift t=(SW_WeeklyShift)target;
		return t.End;
	}
	public void SetValue(object target, object value)
	{
		SW_WeeklyShift t=(SW_WeeklyShift)target;
		t.End=(int)value;
	}
}

/// <summary>
/// Known data key row. DataKeyHash is an independent column here, and setting DataKey does not
/// update it; callers keep the two consistent.
/// </summary>
[Serializable]
[ShortTypeName("DatabaseSchema.MS_KnownDataKeys")]
public sealed class MS_KnownDataKeys : DatabaseSchema.MS_KnownDataKeys
{
	internal int _DBField_Id;
	internal int _DBField_DataKeyHash;
	internal string _DBField_DataKey;
	internal bool _DBField_Alive;
	internal DateTime _DBField_Added;
	[Field]public override int Id
	{
		get
		{
			return _DBField_Id;
		}
		set
		{
			if (_DBField_Id!=value)
			{
				_DBField_Id=value;
				SetDirty();
				NotifyPropertyChanged("Id");
			}
		}
	}
	[Field]public override int DataKeyHash
	{
		get
		{
			return _DBField_DataKeyHash;
		}
		set
		{
			if (_DBField_DataKeyHash!=value)
			{
				_DBField_DataKeyHash=value;
				SetDirty();
				NotifyPropertyChanged("DataKeyHash");
			}
		}
	}
	[Field]public override string DataKey
	{
		get
		{
			return _DBField_DataKey;
		}
		set
		{
			if (_DBField_DataKey!=value)
			{
				_DBField_DataKey=value;
				SetDirty();
				NotifyPropertyChanged("DataKey");
			}
		}
	}
	[Field]public override bool Alive
	{
		get
		{
			return _DBField_Alive;
		}
		set
		{
			if (_DBField_Alive!=value)
			{
				_DBField_Alive=value;
				SetDirty();
				NotifyPropertyChanged("Alive");
			}
		}
	}
	[Field]public override DateTime Added
	{
		get
		{
			return _DBField_Added;
		}
		set
		{
			// DateTime inequality compares ticks only, so a value differing only in Kind counts as
			// unchanged and is not written.
			if (_DBField_Added!=value)
			{
				_DBField_Added=value;
				SetDirty();
				NotifyPropertyChanged("Added");
			}
		}
	}
	/// <summary>
	/// This class has accessors for all five columns, but only the Id accessor class follows in
	/// this file.
	/// </summary>
	public override EPO.Database.Sql.Objects.IDBColumnAccess GetColumnAccess(EPO.Database.Sql.Queries.Column c)
	{
		if (_DBColumn_Id.Equals(c))
			return new MS_KnownDataKeys_FA_MS_KnownDataKeys_Id();
		if (_DBColumn_DataKeyHash.Equals(c))
			return new MS_KnownDataKeys_FA_MS_KnownDataKeys_DataKeyHash();
		if (_DBColumn_DataKey.Equals(c))
			return new MS_KnownDataKeys_FA_MS_KnownDataKeys_DataKey();
		if (_DBColumn_Alive.Equals(c))
			return new MS_KnownDataKeys_FA_MS_KnownDataKeys_Alive();
		if (_DBColumn_Added.Equals(c))
			return new MS_KnownDataKeys_FA_MS_KnownDataKeys_Added();
		return null;
	}
	internal static ExtendedColumn _DBColumn_Id=EPO.Database.Sql.Objects.DBObject<DatabaseSchema.MS_KnownDataKeys>.FindColumn("MS_KnownDataKeys","Id");
	internal static ExtendedColumn _DBColumn_DataKeyHash=EPO.Database.Sql.Objects.DBObject<DatabaseSchema.MS_KnownDataKeys>.FindColumn("MS_KnownDataKeys","DataKeyHash");
	internal static ExtendedColumn _DBColumn_DataKey=EPO.Database.Sql.Objects.DBObject<DatabaseSchema.MS_KnownDataKeys>.FindColumn("MS_KnownDataKeys","DataKey");
	internal static ExtendedColumn _DBColumn_Alive=EPO.Database.Sql.Objects.DBObject<DatabaseSchema.MS_KnownDataKeys>.FindColumn("MS_KnownDataKeys","Alive");
	internal static ExtendedColumn _DBColumn_Added=EPO.Database.Sql.Objects.DBObject<DatabaseSchema.MS_KnownDataKeys>.FindColumn("MS_KnownDataKeys","Added");
} // end of class

public class MS_KnownDataKeys_FA_MS_KnownDataKeys_Id : IDBColumnAccess
{
	public virtual ExtendedColumn Column { get { return MS_KnownDataKeys._DBColumn_Id; } }

	public void FromReader(object target,System.Data.IDataReader reader, int index)
   	{
      	MS_KnownDataKeys t=(MS_KnownDataKeys)target;
		int val=reader.GetInt32(index);
		t._DBField_Id=val;
	}

	public object GetValue(object target)
	{
		MS_KnownDataKeys t=(MS_KnownDataKeys)target;
		return t.Id;
	}
	public void SetValue(object target, object value)
	{
		MS_KnownDataKeys t=(MS_KnownDataKeys)target;
		t.Id=(int)value;
	}
}
}
