/*
 * Maps each column of the node-link table to a small accessor object implementing IDBColumnAccess.
 * Code that holds only a column and an object can use it to load a row value, or to get or set the
 * matching property, without knowing the concrete type. GetColumnAccess is the entry point: it
 * returns a new accessor for the first matching descriptor, or null. Each accessor pairs the
 * shared ExtendedColumn with three operations on a BV_BusinessViewNodeLink passed as object.
 * FromReader copies the reader value straight into the backing field, while GetValue and SetValue
 * go through the public property, so only SetValue marks the object dirty and raises
 * notifications.
 */
using System;
using System.Data;
using EPO.Database.Sql.Objects;

namespace DBObject.Impl_DatabaseSchema
{
	/// <copydoc cref="DatabaseSchema.BV_BusinessViewNodeLink"/>
	public partial class BV_BusinessViewNodeLink
	{
		/// <copydoc cref="DBObject.Impl_DatabaseSchema.BV_BusinessViewNodeLink.GetColumnAccess"/>
		public override IDBColumnAccess GetColumnAccess(EPO.Database.Sql.Queries.Column c)
		{
			// The tests run top to bottom using the static descriptors' Equals, so a lookup for
			// Round makes nineteen comparisons. Each match allocates a new accessor, so every call
			// gets a separate instance.
			if (_DBColumn_Id.Equals(c)) return new BV_BusinessViewNodeLink_FA_BV_BusinessViewNodeLink_Id();
			if (_DBColumn_BusinessViewId.Equals(c)) return new BV_BusinessViewNodeLink_FA_BV_BusinessViewNodeLink_BusinessViewId();
			if (_DBColumn_NodeId.Equals(c)) return new BV_BusinessViewNodeLink_FA_BV_BusinessViewNodeLink_NodeId();
			if (_DBColumn_NodeSubPath.Equals(c)) return new BV_BusinessViewNodeLink_FA_BV_BusinessViewNodeLink_NodeSubPath();
			if (_DBColumn_X.Equals(c)) return new BV_BusinessViewNodeLink_FA_BV_BusinessViewNodeLink_X();
			if (_DBColumn_Y.Equals(c)) return new BV_BusinessViewNodeLink_FA_BV_BusinessViewNodeLink_Y();
			if (_DBColumn_FillColorRGB.Equals(c)) return new BV_BusinessViewNodeLink_FA_BV_BusinessViewNodeLink_FillColorRGB();
			if (_DBColumn_UseBorder.Equals(c)) return new BV_BusinessViewNodeLink_FA_BV_BusinessViewNodeLink_UseBorder();
			if (_DBColumn_BorderColorRGB.Equals(c)) return new BV_BusinessViewNodeLink_FA_BV_BusinessViewNodeLink_BorderColorRGB();
			if (_DBColumn_ToleranceRGB.Equals(c)) return new BV_BusinessViewNodeLink_FA_BV_BusinessViewNodeLink_ToleranceRGB();
			if (_DBColumn_DontColorNormal.Equals(c)) return new BV_BusinessViewNodeLink_FA_BV_BusinessViewNodeLink_DontColorNormal();
			if (_DBColumn_Opacity.Equals(c)) return new BV_BusinessViewNodeLink_FA_BV_BusinessViewNodeLink_Opacity();
			if (_DBColumn_DataKey.Equals(c)) return new BV_BusinessViewNodeLink_FA_BV_BusinessViewNodeLink_DataKey();
			if (_DBColumn_IsVirtual.Equals(c)) return new BV_BusinessViewNodeLink_FA_BV_BusinessViewNodeLink_IsVirtual();
			if (_DBColumn_DisplayAs.Equals(c)) return new BV_BusinessViewNodeLink_FA_BV_BusinessViewNodeLink_DisplayAs();
			if (_DBColumn_NFontName.Equals(c)) return new BV_BusinessViewNodeLink_FA_BV_BusinessViewNodeLink_NFontName();
			if (_DBColumn_NFontSize.Equals(c)) return new BV_BusinessViewNodeLink_FA_BV_BusinessViewNodeLink_NFontSize();
			if (_DBColumn_NFontStyle.Equals(c)) return new BV_BusinessViewNodeLink_FA_BV_BusinessViewNodeLink_NFontStyle();
			if (_DBColumn_Round.Equals(c)) return new BV_BusinessViewNodeLink_FA_BV_BusinessViewNodeLink_Round();
			// Null means the column is none of this table's descriptors, and callers have to check
			// for it before using the result.
			return null;
		}
	}

	/// <copydoc cref="BV_BusinessViewNodeLink.Id"/>
	public class BV_BusinessViewNodeLink_FA_BV_BusinessViewNodeLink_Id: IDBColumnAccess
	{
		/// <copydoc cref="BV_BusinessViewNodeLink.Id"/>
		public virtual ExtendedColumn Column { get { return BV_BusinessViewNodeLink._DBColumn_Id; } }

		/// <copydoc cref="BV_BusinessViewNodeLink.Id"/>
		public void FromReader(object target, IDataReader reader, int index)
		{
			// The cast throws InvalidCastException for any other type, and the class is sealed, so
			// only BV_BusinessViewNodeLink instances work. A null target passes the cast and then
			// fails on the field access.
			BV_BusinessViewNodeLink obj=(BV_BusinessViewNodeLink)target;
			// GetInt32 reads the value as a plain int, with no IsDBNull check as there is for
			// NodeSubPath.
			int v=reader.GetInt32(index);
			// Writing the field instead of Id bypasses the equality guard, SetDirty and
			// NotifyPropertyChanged, so a freshly loaded object is not flagged as modified.
			obj._DBField_Id=v;
		}

		/// <copydoc cref="BV_BusinessViewNodeLink.Id"/>
		public object GetValue(object target)
		{
			BV_BusinessViewNodeLink obj=(BV_BusinessViewNodeLink)target;
			// Reading through the property returns the int boxed as an object.
			return obj.Id;
		}

		/// <copydoc cref="BV_BusinessViewNodeLink.Id"/>
		public void SetValue(object target,object value)
		{
			BV_BusinessViewNodeLink obj=(BV_BusinessViewNodeLink)target;
			// Unboxing needs exactly a boxed int. A boxed long throws InvalidCastException, and
			// null throws NullReferenceException. The setter then applies its no-change guard,
			// SetDirty and notification.
			obj.Id=(int)value;
		}
	}

	/// <copydoc cref="BV_BusinessViewNodeLink.BusinessViewId"/>
	public class BV_BusinessViewNodeLink_FA_BV_BusinessViewNodeLink_BusinessViewId: IDBColumnAccess
	{
		/// <copydoc cref="BV_BusinessViewNodeLink.BusinessViewId"/>
		public virtual ExtendedColumn Column { get { return BV_BusinessViewNodeLink._DBColumn_BusinessViewId; } }

		/// <copydoc cref="BV_BusinessViewNodeLink.BusinessViewId"/>
		public void FromReader(object target, IDataReader reader, int index)
		{
			BV_BusinessViewNodeLink obj=(BV_BusinessViewNodeLink)target;
			// This load path writes the key directly, whereas UpdateAllForeignKeys replaces a fake
			// id through the setter.
			int v=reader.GetInt32(index);
			obj._DBField_BusinessViewId=v;
		}

		/// <copydoc cref="BV_BusinessViewNodeLink.BusinessViewId"/>
		public object GetValue(object target)
		{
			BV_BusinessViewNodeLink obj=(BV_BusinessViewNodeLink)target;
			return obj.BusinessViewId;
		}

		/// <copydoc cref="BV_BusinessViewNodeLink.BusinessViewId"/>
		public void SetValue(object target,object value)
		{
			BV_BusinessViewNodeLink obj=(BV_BusinessViewNodeLink)target;
			// Assigning BusinessViewId here follows the same setter path as the key replacement in
			// UpdateAllForeignKeys, including SetDirty.
			obj.BusinessViewId=(int)value;
		}
	}

	/// <copydoc cref="BV_BusinessViewNodeLink.NodeId"/>
	public class BV_BusinessViewNodeLink_FA_BV_BusinessViewNodeLink_NodeId: IDBColumnAccess
	{
		/// <copydoc cref="BV_BusinessViewNodeLink.NodeId"/>
		public virtual ExtendedColumn Column { get { return BV_BusinessViewNodeLink._DBColumn_NodeId; } }

		/// <copydoc cref="BV_BusinessViewNodeLink.NodeId"/>
		public void FromReader(object target, IDataReader reader, int index)
		{
			BV_BusinessViewNodeLink obj=(BV_BusinessViewNodeLink)target;
			// NodeId loads as a plain int like BusinessViewId, and any fake id stored here is left
			// for UpdateAllForeignKeys to resolve.
			int v=reader.GetInt32(index);
			obj._DBField_NodeId=v;
		}

		/// <copydoc cref="BV_BusinessViewNodeLink.NodeId"/>
		public object GetValue(object target)
		{
			BV_BusinessViewNodeLink obj=(BV_BusinessViewNodeLink)target;
			return obj.NodeId;
		}

		/// <copydoc cref="BV_BusinessViewNodeLink.NodeId"/>
		public void SetValue(object target,object value)
		{
			BV_BusinessViewNodeLink obj=(BV_BusinessViewNodeLink)target;
			obj.NodeId=(int)value;
		}
	}

	/// <copydoc cref="BV_BusinessViewNodeLink.NodeSubPath"/>
	public class BV_BusinessViewNodeLink_FA_BV_BusinessViewNodeLink_NodeSubPath: IDBColumnAccess
	{
		/// <copydoc cref="BV_BusinessViewNodeLink.NodeSubPath"/>
		public virtual ExtendedColumn Column { get { return BV_BusinessViewNodeLink._DBColumn_NodeSubPath; } }

		/// <copydoc cref="BV_BusinessViewNodeLink.NodeSubPath"/>
		public void FromReader(object target, IDataReader reader, int index)
		{
			BV_BusinessViewNodeLink obj=(BV_BusinessViewNodeLink)target;
			string v;
			// NodeSubPath is the only one of these accessors that checks IsDBNull first, mapping a
			// database NULL to a null string instead of calling GetString on it.
			if (reader.IsDBNull(index)) v=null;
			else v=reader.GetString(index);
			// The direct write also skips the before-and-after HasNodeSubPath comparison that the
			// setter makes.
			obj._DBField_NodeSubPath=v;
		}

		/// <copydoc cref="BV_BusinessViewNodeLink.NodeSubPath"/>
		public object GetValue(object target)
		{
			BV_BusinessViewNodeLink obj=(BV_BusinessViewNodeLink)target;
			return obj.NodeSubPath;
		}

		/// <copydoc cref="BV_BusinessViewNodeLink.NodeSubPath"/>
		public void SetValue(object target,object value)
		{
			BV_BusinessViewNodeLink obj=(BV_BusinessViewNodeLink)target;
			// The string cast passes null through, so SetValue(target, null) clears the path
			// through the setter. Any value that is not a string throws InvalidCastException.
			obj.NodeSubPath=(string)value;
		}
	}

	/// <copydoc cref="BV_BusinessViewNodeLink.X"/>
	public class BV_BusinessViewNodeLink_FA_BV_BusinessViewNodeLink_X: IDBColumnAccess
	{
		/// <copydoc cref="BV_BusinessViewNodeLink.X"/>
		public virtual ExtendedColumn Column { get { return BV_BusinessViewNodeLink._DBColumn_X; } }

		/// <copydoc cref="BV_BusinessViewNodeLink.X"/>
		public void FromReader(object target, IDataReader reader, int index)
		{
			BV_BusinessViewNodeLink obj=(BV_BusinessViewNodeLink)target;
			int v=reader.GetInt32(index);
			// X and Y load like the other int columns, with no range check, so negative values
			// pass through unchanged.
			obj._DBField_X=v;
		}

		/// <copydoc cref="BV_BusinessViewNodeLink.X"/>
		public object GetValue(object target)
		{
			BV_BusinessViewNodeLink obj=(BV_BusinessViewNodeLink)target;
			return obj.X;
		}

		/// <copydoc cref="BV_BusinessViewNodeLink.X"/>
		public void SetValue(object target,object value)
		{
			BV_BusinessViewNodeLink obj=(BV_BusinessViewNodeLink)target;
			obj.X=(int)value;
		}
	}

	/// <copydoc cref="BV_BusinessViewNodeLink.Y"/>
	public class BV_BusinessViewNodeLink_FA_BV_BusinessViewNodeLink_Y: IDBColumnAccess
	{
		/// <copydoc cref="BV_BusinessViewNodeLink.Y"/>
		public virtual ExtendedColumn Column { get { return BV_BusinessViewNodeLink._DBColumn_Y; } }

		/// <copydoc cref="BV_BusinessViewNodeLink.Y"/>
		public void FromReader(object target, IDataReader reader, int index)
		{
			BV_BusinessViewNodeLink obj=(BV_BusinessViewNodeLink)target;
			int v=reader.GetInt32(index);
			obj._DBField_Y=v;
		}

		/// <copydoc cref="BV_BusinessViewNodeLink.Y"/>
		public object GetValue(object target)
		{
			BV_BusinessViewNodeLink obj=(BV_BusinessViewNodeLink)target;
			return obj.Y;
		}

		/// <copydoc cref="BV_BusinessViewNodeLink.Y"/>
		public void SetValue(object target,object value)
		{
			BV_BusinessViewNodeLink obj=(BV_BusinessViewNodeLink)target;
			obj.Y=(int)value;
		}
	}

	/// <copydoc cref="BV_BusinessViewNodeLink.FillColorRGB"/>
	public class BV_BusinessViewNodeLink_FA_BV_BusinessViewNodeLink_FillColorRGB: IDBColumnAccess
	{
		/// <copydoc cref="BV_BusinessViewNodeLink.FillColorRGB"/>
		public virtual ExtendedColumn Column { get { return BV_BusinessViewNodeLink._DBColumn_FillColorRGB; } }

		/// <copydoc cref="BV_BusinessViewNodeLink.FillColorRGB"/>
		public void FromReader(object target, IDataReader reader, int index)
		{
			BV_BusinessViewNodeLink obj=(BV_BusinessViewNodeLink)target;
			int v=reader.GetInt32(index);
			// Loading FillColorRGB this way does not call ChangedFillColorRGB; only SetValue,
			// through the property setter, runs that hook.
			obj._DBField_FillColorRGB=v;
		}

		/// <copydoc cref="BV_BusinessViewNodeLink.FillColorRGB"/>
		public object GetValue(object target)
		{
			BV_BusinessViewNodeLink obj=(BV_BusinessViewNodeLink)target;
			return obj.FillColorRGB;
		}

		/// <copydoc cref="BV_BusinessViewNodeLink.FillColorRGB"/>
		public void SetValue(object target,object value)
		{
			BV_BusinessViewNodeLink obj=(BV_BusinessViewNodeLink)target;
			obj.FillColorRGB=(int)value;
		}
	}

	/// <copydoc cref="BV_BusinessViewNodeLink.UseBorder"/>
	public class BV_BusinessViewNodeLink_FA_BV_BusinessViewNodeLink_UseBorder: IDBColumnAccess
	{
		/// <copydoc cref="BV_BusinessViewNodeLink.UseBorder"/>
		public virtual ExtendedColumn Column { get { return BV_BusinessViewNodeLink._DBColumn_UseBorder; } }

		/// <copydoc cref="BV_BusinessViewNodeLink.UseBorder"/>
		public void FromReader(object target, IDataReader reader, int index)
		{
			BV_BusinessViewNodeLink obj=(BV_BusinessViewNodeLink)target;
			// Boolean columns use GetBoolean, so the reader has to supply a value it can return as
			// bool.
			bool v=reader.GetBoolean(index);
			obj._DBField_UseBorder=v;
		}

		/// <copydoc cref="BV_BusinessViewNodeLink.UseBorder"/>
		public object GetValue(object target)
		{
			BV_BusinessViewNodeLink obj=(BV_BusinessViewNodeLink)target;
			return obj.UseBorder;
		}

		/// <copydoc cref="BV_BusinessViewNodeLink.UseBorder"/>
		public void SetValue(object target,object value)
		{
			BV_BusinessViewNodeLink obj=(BV_BusinessViewNodeLink)target;
			// (bool)value needs a boxed bool. A boxed int such as 1 does not convert and throws
			// InvalidCastException.
			obj.UseBorder=(bool)value;
		}
	}

	/// <copydoc cref="BV_BusinessViewNodeLink.BorderColorRGB"/>
	public class BV_BusinessViewNodeLink_FA_BV_BusinessViewNodeLink_BorderColorRGB: IDBColumnAccess
	{
		/// <copydoc cref="BV_BusinessViewNodeLink.BorderColorRGB"/>
		public virtual ExtendedColumn Column { get { return BV_BusinessViewNodeLink._DBColumn_BorderColorRGB; } }

		/// <copydoc cref="BV_BusinessViewNodeLink.BorderColorRGB"/>
		public void FromReader(object target, IDataReader reader, int index)
		{
			BV_BusinessViewNodeLink obj=(BV_BusinessViewNodeLink)target;
			int v=reader.GetInt32(index);
			// As with FillColorRGB, ChangedBorderColorRGB is not called when the column is loaded.
			obj._DBField_BorderColorRGB=v;
		}

		/// <copydoc cref="BV_BusinessViewNodeLink.BorderColorRGB"/>
		public object GetValue(object target)
		{
			BV_BusinessViewNodeLink obj=(BV_BusinessViewNodeLink)target;
			return obj.BorderColorRGB;
		}

		/// <copydoc cref="BV_BusinessViewNodeLink.BorderColorRGB"/>
		public void SetValue(object target,object value)
		{
			BV_BusinessViewNodeLink obj=(BV_BusinessViewNodeLink)target;
			obj.BorderColorRGB=(int)value;
		}
	}

	/// <copydoc cref="BV_BusinessViewNodeLink.ToleranceRGB"/>
	public class BV_BusinessViewNodeLink_FA_BV_BusinessViewNodeLink_ToleranceRGB: IDBColumnAccess
	{
		/// <copydoc cref="BV_BusinessViewNodeLink.ToleranceRGB"/>
		public virtual ExtendedColumn Column { get { return BV_BusinessViewNodeLink._DBColumn_ToleranceRGB; } }

		/// <copydoc cref="BV_BusinessViewNodeLink.ToleranceRGB"/>
		public void FromReader(object target, IDataReader reader, int index)
		{
			BV_BusinessViewNodeLink obj=(BV_BusinessViewNodeLink)target;
			int v=reader.GetInt32(index);
			// ChangedToleranceRGB likewise runs only through SetValue, not when the column is
			// loaded here.
			obj._DBField_ToleranceRGB=v;
		}

		/// <copydoc cref="BV_BusinessViewNodeLink.ToleranceRGB"/>
		public object GetValue(object target)
		{
			BV_BusinessViewNodeLink obj=(BV_BusinessViewNodeLink)target;
			return obj.ToleranceRGB;
		}

		/// <copydoc cref="BV_BusinessViewNodeLink.ToleranceRGB"/>
		public void SetValue(object target,object value)
		{
			BV_BusinessViewNodeLink obj=(BV_BusinessViewNodeLink)target;
			obj.ToleranceRGB=(int)value;
		}
	}

	/// <copydoc cref="BV_BusinessViewNodeLink.DontColorNormal"/>
	public class BV_BusinessViewNodeLink_FA_BV_BusinessViewNodeLink_DontColorNormal: IDBColumnAccess
	{
		/// <copydoc cref="BV_BusinessViewNodeLink.DontColorNormal"/>
		public virtual ExtendedColumn Column { get { return BV_BusinessViewNodeLink._DBColumn_DontColorNormal; } }

		/// <copydoc cref="BV_BusinessViewNodeLink.DontColorNormal"/>
		public void FromReader(object target, IDataReader reader, int index)
		{
			BV_BusinessViewNodeLink obj=(BV_BusinessViewNodeLink)target;
			bool v=reader.GetBoolean(index);
			obj._DBField_DontColorNormal=v;
		}

		/// <copydoc cref="BV_BusinessViewNodeLink.DontColorNormal"/>
		public object GetValue(object target)
		{
			BV_BusinessViewNodeLink obj=(BV_BusinessViewNodeLink)target;
			return obj.DontColorNormal;
		}

		/// <copydoc cref="BV_BusinessViewNodeLink.DontColorNormal"/>
		public void SetValue(object target,object value)
		{
			BV_BusinessViewNodeLink obj=(BV_BusinessViewNodeLink)target;
			obj.DontColorNormal=(bool)value;
		}
	}

	/// <copydoc cref="BV_BusinessViewNodeLink.Opacity"/>
	public class BV_BusinessViewNodeLink_FA_BV_BusinessViewNodeLink_Opacity: IDBColumnAccess
	{
		/// <copydoc cref="BV_BusinessViewNodeLink.Opacity"/>
		public virtual ExtendedColumn Column { get { return BV_BusinessViewNodeLink._DBColumn_Opacity; } }

		/// <copydoc cref="BV_BusinessViewNodeLink.Opacity"/>
		public void FromReader(object target, IDataReader reader, int index)
		{
			BV_BusinessViewNodeLink obj=(BV_BusinessViewNodeLink)target;
			int v=reader.GetInt32(index);
			// Opacity is stored exactly as read, with no clamping to any range.
			obj._DBField_Opacity=v;
		}

		/// <copydoc cref="BV_BusinessViewNodeLink.Opacity"/>
		public object GetValue(object target)
		{
			BV_BusinessViewNodeLink obj=(BV_BusinessViewNodeLink)target;
			return obj.Opacity;
		}

		/// <copydoc cref="BV_BusinessViewNodeLink.Opacity"/>
		public void SetValue(object target,object value)
		{
			BV_BusinessViewNodeLink obj=(BV_BusinessViewNodeLink)target;
			// Same pattern as the other int columns: unbox to int, then assign through the
			// property so that the no-change guard, SetDirty and the notification apply.
			obj.Opacity=(int)value;
		}
	}
}
