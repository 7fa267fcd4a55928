/*
 * Maps rows of the LinkedNodes and ST_MetaDataNode tables, and of the ST_DisabledInfoPerNode and
 * ST_UserIdsPerTree views, onto sealed classes that override the matching types under the
 * DatabaseSchema namespace. Each entity keeps column values in internal backing fields behind
 * property setters that ignore equal values and otherwise call SetDirty and raise change
 * notifications. Every column also gets an IDBColumnAccess class whose FromReader loads a row
 * value straight into the field, while GetValue and SetValue go through the public property. A
 * table class's GetColumnAccess compares the requested column with its static ExtendedColumn
 * fields and returns a new accessor. ST_MetaDataNode also swaps a fake Id for its real one through
 * an IDTracer, and missing XML documentation warnings are silenced for this file.
 */
#pragma warning disable 1591

namespace DBObject.Impl_DatabaseSchema
{
	// *** FieldAccess ***

	public class ST_LabelNodes_FA_ST_LabelNodes_Name : global::EPO.Database.Sql.Objects.IDBColumnAccess
	{
		/// <summary>
		/// Returns the static ExtendedColumn _DBColumn_Name of ST_LabelNodes, so this accessor and
		/// that class refer to the same column object.
		/// </summary>
		public virtual global::EPO.Database.Sql.Objects.ExtendedColumn Column { get { return global::DBObject.Impl_DatabaseSchema.ST_LabelNodes._DBColumn_Name; } }

		/// <summary>
		/// target must be an ST_LabelNodes from this namespace, or the cast throws
		/// InvalidCastException.
		/// </summary>
		public void FromReader (object target, global::System.Data.IDataReader reader, int index)
		{
			global::DBObject.Impl_DatabaseSchema.ST_LabelNodes t = (global::DBObject.Impl_DatabaseSchema.ST_LabelNodes)target;

			string _Value = reader.GetString(index);

			// Writes the backing field rather than the Name property, so loading a row runs
			// neither SetDirty nor a change notification.
			t._DBField_Name = _Value;
		}

		public object GetValue (object target)
		{
			global::DBObject.Impl_DatabaseSchema.ST_LabelNodes t = (global::DBObject.Impl_DatabaseSchema.ST_LabelNodes)target;

			// Reads through the public Name property.
			return t.Name;
		}

		/// <summary>
		/// Unlike FromReader, this goes through the Name setter, so a differing value marks the
		/// object dirty and notifies; value must be a string or null, or the cast throws.
		/// </summary>
		public void SetValue (object target, object value)
		{
			global::DBObject.Impl_DatabaseSchema.ST_LabelNodes t = (global::DBObject.Impl_DatabaseSchema.ST_LabelNodes)target;

			t.Name = (string)value;
		}
	}

	/// <summary>
	/// Same pattern as the Name accessor, bound to ST_LabelNodes._DBColumn_Text and its Text
	/// property.
	/// </summary>
	public class ST_LabelNodes_FA_ST_LabelNodes_Text : global::EPO.Database.Sql.Objects.IDBColumnAccess
	{
		public virtual global::EPO.Database.Sql.Objects.ExtendedColumn Column { get { return global::DBObject.Impl_DatabaseSchema.ST_LabelNodes._DBColumn_Text; } }

		public void FromReader (object target, global::System.Data.IDataReader reader, int index)
		{
			global::DBObject.Impl_DatabaseSchema.ST_LabelNodes t = (global::DBObject.Impl_DatabaseSchema.ST_LabelNodes)target;

			string _Value = reader.GetString(index);

			// Direct field write; the Text setter and its dirty marking are skipped during a load.
			t._DBField_Text = _Value;
		}

		public object GetValue (object target)
		{
			global::DBObject.Impl_DatabaseSchema.ST_LabelNodes t = (global::DBObject.Impl_DatabaseSchema.ST_LabelNodes)target;

			return t.Text;
		}

		public void SetValue (object target, object value)
		{
			global::DBObject.Impl_DatabaseSchema.ST_LabelNodes t = (global::DBObject.Impl_DatabaseSchema.ST_LabelNodes)target;

			t.Text = (string)value;
		}
	}

	// *** Table ***

	[global::System.SerializableAttribute()]
	[global::EPO.Framework.Objects.ShortTypeName("DatabaseSchema.LinkedNodes")]
	public sealed class LinkedNodes : global::DatabaseSchema.LinkedNodes
	{
		/// <summary>
		/// Backing field for Id. LinkedNodes_FA_LinkedNodes_Id.FromReader fills it directly, and
		/// every other write goes through the setter.
		/// </summary>
		internal int _DBField_Id;

		[global::EPO.Framework.Objects.FieldAttribute()]
		public override int Id
		{
			get { return _DBField_Id; }
			set
			{ 
				// Equal values return early with no dirty marking or event: setting Id from 7 to 7
				// does nothing, while 7 to 8 stores 8, calls SetDirty and raises "Id".
				if ((_DBField_Id == value))
				  return; 
				_DBField_Id = value; 
				// The field is already updated before NotifyPropertyChanged runs, so listeners
				// read the new value.
				SetDirty(); 
				NotifyPropertyChanged ("Id"); 
			}
		}

		internal int _DBField_LinkedNode;

		[global::EPO.Framework.Objects.FieldAttribute()]
		public override int LinkedNode
		{
			get { return _DBField_LinkedNode; }
			set
			{ 
				// Same early return as Id: an unchanged LinkedNode neither marks the object dirty
				// nor notifies.
				if ((_DBField_LinkedNode == value))
				  return; 
				_DBField_LinkedNode = value; 
				SetDirty(); 
				NotifyPropertyChanged ("LinkedNode"); 
			}
		}

		/// <summary>
		/// Static column lookups by table and column name, run when this type is first initialised,
		/// for example when an accessor's Column getter first reads them.
		/// </summary>
		static internal global::EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_Id = global::EPO.Database.Sql.Objects.DBObject<global::DatabaseSchema.LinkedNodes>.FindColumn ("LinkedNodes", "Id");

		static internal global::EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_LinkedNode = global::EPO.Database.Sql.Objects.DBObject<global::DatabaseSchema.LinkedNodes>.FindColumn ("LinkedNodes", "LinkedNode");

		/// <summary>
		/// Tests the two columns in declaration order and builds a fresh accessor on every call.
		/// </summary>
		public override global::EPO.Database.Sql.Objects.IDBColumnAccess GetColumnAccess (global::EPO.Database.Sql.Queries.Column c)
		{
			if (_DBColumn_Id.Equals(c)) return new global::DBObject.Impl_DatabaseSchema.LinkedNodes_FA_LinkedNodes_Id();
			else if (_DBColumn_LinkedNode.Equals(c)) return new global::DBObject.Impl_DatabaseSchema.LinkedNodes_FA_LinkedNodes_LinkedNode();
			// Any column other than Id or LinkedNode yields null.
			return null;
		}
	}

	// *** FieldAccess ***

	public class LinkedNodes_FA_LinkedNodes_Id : global::EPO.Database.Sql.Objects.IDBColumnAccess
	{
		/// <summary>
		/// Binds to the same static column object that LinkedNodes.GetColumnAccess tests for, so a
		/// lookup and this property agree.
		/// </summary>
		public virtual global::EPO.Database.Sql.Objects.ExtendedColumn Column { get { return global::DBObject.Impl_DatabaseSchema.LinkedNodes._DBColumn_Id; } }

		public void FromReader (object target, global::System.Data.IDataReader reader, int index)
		{
			global::DBObject.Impl_DatabaseSchema.LinkedNodes t = (global::DBObject.Impl_DatabaseSchema.LinkedNodes)target;

			// GetInt32 requires the column at index to hold an integer value.
			int _Value = reader.GetInt32(index);

			// Skips the Id setter, so a freshly loaded object is not marked dirty.
			t._DBField_Id = _Value;
		}

		public object GetValue (object target)
		{
			global::DBObject.Impl_DatabaseSchema.LinkedNodes t = (global::DBObject.Impl_DatabaseSchema.LinkedNodes)target;

			return t.Id;
		}

		public void SetValue (object target, object value)
		{
			global::DBObject.Impl_DatabaseSchema.LinkedNodes t = (global::DBObject.Impl_DatabaseSchema.LinkedNodes)target;

			// value must be a boxed int; unboxing a boxed long or short throws
			// InvalidCastException.
			t.Id = (int)value;
		}
	}

	public class LinkedNodes_FA_LinkedNodes_LinkedNode : global::EPO.Database.Sql.Objects.IDBColumnAccess
	{
		public virtual global::EPO.Database.Sql.Objects.ExtendedColumn Column { get { return global::DBObject.Impl_DatabaseSchema.LinkedNodes._DBColumn_LinkedNode; } }

		public void FromReader (object target, global::System.Data.IDataReader reader, int index)
		{
			global::DBObject.Impl_DatabaseSchema.LinkedNodes t = (global::DBObject.Impl_DatabaseSchema.LinkedNodes)target;

			// Loads LinkedNode as an int straight into the backing field.
			int _Value = reader.GetInt32(index);

			t._DBField_LinkedNode = _Value;
		}

		public object GetValue (object target)
		{
			global::DBObject.Impl_DatabaseSchema.LinkedNodes t = (global::DBObject.Impl_DatabaseSchema.LinkedNodes)target;

			return t.LinkedNode;
		}

		public void SetValue (object target, object value)
		{
			global::DBObject.Impl_DatabaseSchema.LinkedNodes t = (global::DBObject.Impl_DatabaseSchema.LinkedNodes)target;

			// Goes through the LinkedNode setter, so a differing value marks the object dirty and
			// raises "LinkedNode".
			t.LinkedNode = (int)value;
		}
	}

	// *** FieldAccess ***

	public class ST_MetaDataNode_FA_ST_MetaDataNode_Id : global::EPO.Database.Sql.Objects.IDBColumnAccess
	{
		/// <summary>
		/// Accessor for ST_MetaDataNode.Id; FromReader writes the field, while SetValue uses the
		/// setter, which is also what UpdateAllForeignKeys uses.
		/// </summary>
		public virtual global::EPO.Database.Sql.Objects.ExtendedColumn Column { get { return global::DBObject.Impl_DatabaseSchema.ST_MetaDataNode._DBColumn_Id; } }

		public void FromReader (object target, global::System.Data.IDataReader reader, int index)
		{
			global::DBObject.Impl_DatabaseSchema.ST_MetaDataNode t = (global::DBObject.Impl_DatabaseSchema.ST_MetaDataNode)target;

			int _Value = reader.GetInt32(index);

			t._DBField_Id = _Value;
		}

		public object GetValue (object target)
		{
			global::DBObject.Impl_DatabaseSchema.ST_MetaDataNode t = (global::DBObject.Impl_DatabaseSchema.ST_MetaDataNode)target;

			return t.Id;
		}

		public void SetValue (object target, object value)
		{
			global::DBObject.Impl_DatabaseSchema.ST_MetaDataNode t = (global::DBObject.Impl_DatabaseSchema.ST_MetaDataNode)target;

			// Needs a boxed int; the setter ignores a value equal to the current Id.
			t.Id = (int)value;
		}
	}

	public class ST_MetaDataNode_FA_ST_MetaDataNode_Caption : global::EPO.Database.Sql.Objects.IDBColumnAccess
	{
		public virtual global::EPO.Database.Sql.Objects.ExtendedColumn Column { get { return global::DBObject.Impl_DatabaseSchema.ST_MetaDataNode._DBColumn_Caption; } }

		public void FromReader (object target, global::System.Data.IDataReader reader, int index)
		{
			global::DBObject.Impl_DatabaseSchema.ST_MetaDataNode t = (global::DBObject.Impl_DatabaseSchema.ST_MetaDataNode)target;

			// Caption is read with GetString and stored without running the Caption setter.
			string _Value = reader.GetString(index);

			t._DBField_Caption = _Value;
		}

		public object GetValue (object target)
		{
			global::DBObject.Impl_DatabaseSchema.ST_MetaDataNode t = (global::DBObject.Impl_DatabaseSchema.ST_MetaDataNode)target;

			return t.Caption;
		}

		public void SetValue (object target, object value)
		{
			global::DBObject.Impl_DatabaseSchema.ST_MetaDataNode t = (global::DBObject.Impl_DatabaseSchema.ST_MetaDataNode)target;

			t.Caption = (string)value;
		}
	}

	public class ST_MetaDataNode_FA_ST_MetaDataNode_Warning : global::EPO.Database.Sql.Objects.IDBColumnAccess
	{
		public virtual global::EPO.Database.Sql.Objects.ExtendedColumn Column { get { return global::DBObject.Impl_DatabaseSchema.ST_MetaDataNode._DBColumn_Warning; } }

		public void FromReader (object target, global::System.Data.IDataReader reader, int index)
		{
			global::DBObject.Impl_DatabaseSchema.ST_MetaDataNode t = (global::DBObject.Impl_DatabaseSchema.ST_MetaDataNode)target;

			// A database NULL becomes a null float?, and any other value is read with GetFloat,
			// for example 0.75 gives 0.75f.
			float? _Value = reader.IsDBNull(index) ? (float?)null : (float?)reader.GetFloat(index);

			// Direct field write, so neither "Warning" nor "HasWarning" is raised while loading.
			t._DBField_Warning = _Value;
		}

		public object GetValue (object target)
		{
			global::DBObject.Impl_DatabaseSchema.ST_MetaDataNode t = (global::DBObject.Impl_DatabaseSchema.ST_MetaDataNode)target;

			// Returns the boxed float, or null when Warning has no value.
			return t.Warning.HasValue ? (object)t.Warning.Value : null;
		}

		public void SetValue (object target, object value)
		{
			global::DBObject.Impl_DatabaseSchema.ST_MetaDataNode t = (global::DBObject.Impl_DatabaseSchema.ST_MetaDataNode)target;

			// value must be null or a boxed float; a boxed double such as 0.5 throws
			// InvalidCastException when unboxed to float?.
			t.Warning = value == null ? (float?)null : ((float?)value);
		}
	}

	public class ST_MetaDataNode_FA_ST_MetaDataNode_Critical : global::EPO.Database.Sql.Objects.IDBColumnAccess
	{
		public virtual global::EPO.Database.Sql.Objects.ExtendedColumn Column { get { return global::DBObject.Impl_DatabaseSchema.ST_MetaDataNode._DBColumn_Critical; } }

		public void FromReader (object target, global::System.Data.IDataReader reader, int index)
		{
			global::DBObject.Impl_DatabaseSchema.ST_MetaDataNode t = (global::DBObject.Impl_DatabaseSchema.ST_MetaDataNode)target;

			// Same NULL handling as Warning: NULL becomes null, otherwise GetFloat.
			float? _Value = reader.IsDBNull(index) ? (float?)null : (float?)reader.GetFloat(index);

			t._DBField_Critical = _Value;
		}

		public object GetValue (object target)
		{
			global::DBObject.Impl_DatabaseSchema.ST_MetaDataNode t = (global::DBObject.Impl_DatabaseSchema.ST_MetaDataNode)target;

			return t.Critical.HasValue ? (object)t.Critical.Value : null;
		}

		public void SetValue (object target, object value)
		{
			global::DBObject.Impl_DatabaseSchema.ST_MetaDataNode t = (global::DBObject.Impl_DatabaseSchema.ST_MetaDataNode)target;

			// Goes through the Critical setter, which may also raise "HasCritical".
			t.Critical = value == null ? (float?)null : ((float?)value);
		}
	}

	public class ST_MetaDataNode_FA_ST_MetaDataNode_MDType : global::EPO.Database.Sql.Objects.IDBColumnAccess
	{
		public virtual global::EPO.Database.Sql.Objects.ExtendedColumn Column { get { return global::DBObject.Impl_DatabaseSchema.ST_MetaDataNode._DBColumn_MDType; } }

		public void FromReader (object target, global::System.Data.IDataReader reader, int index)
		{
			global::DBObject.Impl_DatabaseSchema.ST_MetaDataNode t = (global::DBObject.Impl_DatabaseSchema.ST_MetaDataNode)target;

			// MDType is loaded as a string into its field, bypassing the setter.
			string _Value = reader.GetString(index);

			t._DBField_MDType = _Value;
		}

		public object GetValue (object target)
		{
			global::DBObject.Impl_DatabaseSchema.ST_MetaDataNode t = (global::DBObject.Impl_DatabaseSchema.ST_MetaDataNode)target;

			return t.MDType;
		}

		public void SetValue (object target, object value)
		{
			global::DBObject.Impl_DatabaseSchema.ST_MetaDataNode t = (global::DBObject.Impl_DatabaseSchema.ST_MetaDataNode)target;

			t.MDType = (string)value;
		}
	}

	// *** Table ***

	[global::System.SerializableAttribute()]
	[global::EPO.Framework.Objects.ShortTypeName("DatabaseSchema.ST_MetaDataNode")]
	public sealed class ST_MetaDataNode : global::DatabaseSchema.ST_MetaDataNode
	{
		/// <summary>
		/// Id can hold a fake value until UpdateAllForeignKeys replaces it.
		/// </summary>
		internal int _DBField_Id;

		[global::EPO.Framework.Objects.FieldAttribute()]
		public override int Id
		{
			get { return _DBField_Id; }
			set
			{ 
				if ((_DBField_Id == value))
				  return; 
				_DBField_Id = value; 
				SetDirty(); 
				NotifyPropertyChanged ("Id"); 
			}
		}

		internal string _DBField_Caption;

		[global::EPO.Framework.Objects.FieldAttribute()]
		public override string Caption
		{
			get { return _DBField_Caption; }
			set
			{ 
				// object.Equals copes with null on either side: null to null returns early, while
				// null to "x" stores, marks dirty and notifies.
				if (object.Equals(_DBField_Caption, value))
				  return; 
				_DBField_Caption = value; 
				SetDirty(); 
				NotifyPropertyChanged ("Caption"); 
			}
		}

		internal global::System.Nullable<float> _DBField_Warning;

		[global::EPO.Framework.Objects.FieldAttribute()]
		public override global::System.Nullable<float> Warning
		{
			get { return _DBField_Warning; }
			set
			{ 
				// Both nullables are boxed for the comparison, so two nulls compare equal, and
				// since float.Equals treats NaN as equal to NaN, assigning NaN over NaN also
				// returns early.
				if (object.Equals(_DBField_Warning, value))
				  return; 
				// HasWarning is read before the assignment so it can be compared with its value
				// afterwards.
				bool bWasHasWarning = HasWarning;
				_DBField_Warning = value; 
				SetDirty(); 
				NotifyPropertyChanged ("Warning"); 
				// "HasWarning" is raised only when the value read after the assignment differs
				// from the one read before; otherwise only "Warning" fires.
				if (bWasHasWarning == HasWarning)
				  return;
				NotifyPropertyChanged ("HasWarning"); 
			}
		}

		internal global::System.Nullable<float> _DBField_Critical;

		[global::EPO.Framework.Objects.FieldAttribute()]
		public override global::System.Nullable<float> Critical
		{
			get { return _DBField_Critical; }
			set
			{ 
				if (object.Equals(_DBField_Critical, value))
				  return; 
				// Same before-and-after capture as Warning, here for HasCritical.
				bool bWasHasCritical = HasCritical;
				_DBField_Critical = value; 
				SetDirty(); 
				NotifyPropertyChanged ("Critical"); 
				if (bWasHasCritical == HasCritical)
				  return;
				// Reached only when HasCritical actually changed with this assignment.
				NotifyPropertyChanged ("HasCritical"); 
			}
		}

		internal string _DBField_MDType;

		[global::EPO.Framework.Objects.FieldAttribute()]
		public override string MDType
		{
			get { return _DBField_MDType; }
			set
			{ 
				// Null-tolerant equality check, as for Caption.
				if (object.Equals(_DBField_MDType, value))
				  return; 
				_DBField_MDType = value; 
				SetDirty(); 
				NotifyPropertyChanged ("MDType"); 
			}
		}

		/// <summary>
		/// All five ST_MetaDataNode columns are looked up under table "ST_MetaDataNode" on
		/// DBObject&lt;DatabaseSchema.ST_MetaDataNode&gt;.
		/// </summary>
		static internal global::EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_Id = global::EPO.Database.Sql.Objects.DBObject<global::DatabaseSchema.ST_MetaDataNode>.FindColumn ("ST_MetaDataNode", "Id");

		static internal global::EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_Caption = global::EPO.Database.Sql.Objects.DBObject<global::DatabaseSchema.ST_MetaDataNode>.FindColumn ("ST_MetaDataNode", "Caption");

		static internal global::EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_Warning = global::EPO.Database.Sql.Objects.DBObject<global::DatabaseSchema.ST_MetaDataNode>.FindColumn ("ST_MetaDataNode", "Warning");

		static internal global::EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_Critical = global::EPO.Database.Sql.Objects.DBObject<global::DatabaseSchema.ST_MetaDataNode>.FindColumn ("ST_MetaDataNode", "Critical");

		static internal global::EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_MDType = global::EPO.Database.Sql.Objects.DBObject<global::DatabaseSchema.ST_MetaDataNode>.FindColumn ("ST_MetaDataNode", "MDType");

		/// <summary>
		/// Checks Id, Caption, Warning, Critical and MDType in that order, returning a new accessor
		/// for the first match.
		/// </summary>
		public override global::EPO.Database.Sql.Objects.IDBColumnAccess GetColumnAccess (global::EPO.Database.Sql.Queries.Column c)
		{
			if (_DBColumn_Id.Equals(c)) return new global::DBObject.Impl_DatabaseSchema.ST_MetaDataNode_FA_ST_MetaDataNode_Id();
			else if (_DBColumn_Caption.Equals(c)) return new global::DBObject.Impl_DatabaseSchema.ST_MetaDataNode_FA_ST_MetaDataNode_Caption();
			else if (_DBColumn_Warning.Equals(c)) return new global::DBObject.Impl_DatabaseSchema.ST_MetaDataNode_FA_ST_MetaDataNode_Warning();
			else if (_DBColumn_Critical.Equals(c)) return new global::DBObject.Impl_DatabaseSchema.ST_MetaDataNode_FA_ST_MetaDataNode_Critical();
			else if (_DBColumn_MDType.Equals(c)) return new global::DBObject.Impl_DatabaseSchema.ST_MetaDataNode_FA_ST_MetaDataNode_MDType();
			// Any unmatched column yields null.
			return null;
		}

		/// <summary>
		/// Runs the base key update, then resolves this row's own Id if it is fake, and returns
		/// false if any step leaves a fake id unresolved.
		/// </summary>
		public override bool UpdateAllForeignKeys (global::EPO.Interfaces.Database.IDTracer idTracer)
		{
			// The base result seeds bOk, so a failure there stays false even if Id resolves.
			bool bOk = base.UpdateAllForeignKeys (idTracer);

			int nFk_Id = default(int);
			// Id is read once into fakeId; a real Id skips the whole block below.
			int fakeId = Id;
			if (global::EPO.Interfaces.Database.IDTracer.IsFakeId(fakeId))
			{
				// When the tracer knows the real id, it is assigned through the Id setter, which
				// marks the object dirty and raises "Id"; otherwise Id keeps its fake value and
				// bOk turns false.
				if (idTracer.IsRealIdKnown(fakeId, out nFk_Id))
				  Id = nFk_Id;
				else
				  bOk = false;
			}

			// True only when the base call succeeded and Id is real or was resolved.
			return bOk;
		}
	}
}

namespace DBObject.Impl_DatabaseSchema.Views
{
	// *** FieldAccess ***

	public class ST_DisabledInfoPerNode_FA_ST_DisabledNode_NodeId : global::EPO.Database.Sql.Objects.IDBColumnAccess
	{
		/// <summary>
		/// NodeId of the view comes from table ST_DisabledNode, column NodeId.
		/// </summary>
		public virtual global::EPO.Database.Sql.Objects.ExtendedColumn Column { get { return global::DBObject.Impl_DatabaseSchema.Views.ST_DisabledInfoPerNode._DBColumn_NodeId; } }

		public void FromReader (object target, global::System.Data.IDataReader reader, int index)
		{
			global::DBObject.Impl_DatabaseSchema.Views.ST_DisabledInfoPerNode t = (global::DBObject.Impl_DatabaseSchema.Views.ST_DisabledInfoPerNode)target;

			int _Value = reader.GetInt32(index);

			// Loaded straight into the field without running the setter.
			t._DBField_NodeId = _Value;
		}

		public object GetValue (object target)
		{
			global::DBObject.Impl_DatabaseSchema.Views.ST_DisabledInfoPerNode t = (global::DBObject.Impl_DatabaseSchema.Views.ST_DisabledInfoPerNode)target;

			return t.NodeId;
		}

		public void SetValue (object target, object value)
		{
			global::DBObject.Impl_DatabaseSchema.Views.ST_DisabledInfoPerNode t = (global::DBObject.Impl_DatabaseSchema.Views.ST_DisabledInfoPerNode)target;

			t.NodeId = (int)value;
		}
	}

	public class ST_DisabledInfoPerNode_FA_ST_DisabledNode_DisabledGroupId : global::EPO.Database.Sql.Objects.IDBColumnAccess
	{
		/// <summary>
		/// The property is GroupId, but the column it is bound to is DisabledGroupId of
		/// ST_DisabledNode.
		/// </summary>
		public virtual global::EPO.Database.Sql.Objects.ExtendedColumn Column { get { return global::DBObject.Impl_DatabaseSchema.Views.ST_DisabledInfoPerNode._DBColumn_GroupId; } }

		public void FromReader (object target, global::System.Data.IDataReader reader, int index)
		{
			global::DBObject.Impl_DatabaseSchema.Views.ST_DisabledInfoPerNode t = (global::DBObject.Impl_DatabaseSchema.Views.ST_DisabledInfoPerNode)target;

			int _Value = reader.GetInt32(index);

			// Fills _DBField_GroupId, which backs the GroupId property.
			t._DBField_GroupId = _Value;
		}

		public object GetValue (object target)
		{
			global::DBObject.Impl_DatabaseSchema.Views.ST_DisabledInfoPerNode t = (global::DBObject.Impl_DatabaseSchema.Views.ST_DisabledInfoPerNode)target;

			return t.GroupId;
		}

		public void SetValue (object target, object value)
		{
			global::DBObject.Impl_DatabaseSchema.Views.ST_DisabledInfoPerNode t = (global::DBObject.Impl_DatabaseSchema.Views.ST_DisabledInfoPerNode)target;

			t.GroupId = (int)value;
		}
	}

	public class ST_DisabledInfoPerNode_FA_ST_DisabledGroup_From : global::EPO.Database.Sql.Objects.IDBColumnAccess
	{
		public virtual global::EPO.Database.Sql.Objects.ExtendedColumn Column { get { return global::DBObject.Impl_DatabaseSchema.Views.ST_DisabledInfoPerNode._DBColumn_From; } }

		public void FromReader (object target, global::System.Data.IDataReader reader, int index)
		{
			global::DBObject.Impl_DatabaseSchema.Views.ST_DisabledInfoPerNode t = (global::DBObject.Impl_DatabaseSchema.Views.ST_DisabledInfoPerNode)target;

			// From is not nullable, so it is read with GetDateTime and no NULL check.
			global::System.DateTime _Value = reader.GetDateTime(index);

			t._DBField_From = _Value;
		}

		public object GetValue (object target)
		{
			global::DBObject.Impl_DatabaseSchema.Views.ST_DisabledInfoPerNode t = (global::DBObject.Impl_DatabaseSchema.Views.ST_DisabledInfoPerNode)target;

			return t.From;
		}

		public void SetValue (object target, object value)
		{
			global::DBObject.Impl_DatabaseSchema.Views.ST_DisabledInfoPerNode t = (global::DBObject.Impl_DatabaseSchema.Views.ST_DisabledInfoPerNode)target;

			// A null value throws NullReferenceException, because null cannot be unboxed to a
			// non-nullable DateTime.
			t.From = (global::System.DateTime)value;
		}
	}

	public class ST_DisabledInfoPerNode_FA_ST_DisabledGroup_Till : global::EPO.Database.Sql.Objects.IDBColumnAccess
	{
		public virtual global::EPO.Database.Sql.Objects.ExtendedColumn Column { get { return global::DBObject.Impl_DatabaseSchema.Views.ST_DisabledInfoPerNode._DBColumn_Till; } }

		public void FromReader (object target, global::System.Data.IDataReader reader, int index)
		{
			global::DBObject.Impl_DatabaseSchema.Views.ST_DisabledInfoPerNode t = (global::DBObject.Impl_DatabaseSchema.Views.ST_DisabledInfoPerNode)target;

			// A database NULL in Till becomes a null DateTime?.
			global::System.DateTime? _Value = reader.IsDBNull(index) ? (global::System.DateTime?)null : (global::System.DateTime?)reader.GetDateTime(index);

			t._DBField_Till = _Value;
		}

		public object GetValue (object target)
		{
			global::DBObject.Impl_DatabaseSchema.Views.ST_DisabledInfoPerNode t = (global::DBObject.Impl_DatabaseSchema.Views.ST_DisabledInfoPerNode)target;

			// Returns the boxed DateTime, or null when Till has no value.
			return t.Till.HasValue ? (object)t.Till.Value : null;
		}

		public void SetValue (object target, object value)
		{
			global::DBObject.Impl_DatabaseSchema.Views.ST_DisabledInfoPerNode t = (global::DBObject.Impl_DatabaseSchema.Views.ST_DisabledInfoPerNode)target;

			// Accepts null or a boxed DateTime only.
			t.Till = value == null ? (global::System.DateTime?)null : ((global::System.DateTime?)value);
		}
	}

	// *** Table ***

	[global::System.SerializableAttribute()]
	[global::EPO.Framework.Objects.ShortTypeName("DatabaseSchema.Views.ST_DisabledInfoPerNode")]
	public sealed class ST_DisabledInfoPerNode : global::DatabaseSchema.Views.ST_DisabledInfoPerNode
	{
		/// <summary>
		/// Backing field for NodeId, written directly by its accessor's FromReader.
		/// </summary>
		internal int _DBField_NodeId;

		[global::EPO.Framework.Objects.FieldAttribute()]
		public override int NodeId
		{
			get { return _DBField_NodeId; }
			set
			{ 
				if ((_DBField_NodeId == value))
				  return; 
				_DBField_NodeId = value; 
				SetDirty(); 
				NotifyPropertyChanged ("NodeId"); 
			}
		}

		/// <summary>
		/// Backing field for GroupId, filled from column DisabledGroupId.
		/// </summary>
		internal int _DBField_GroupId;

		[global::EPO.Framework.Objects.FieldAttribute()]
		public override int GroupId
		{
			get { return _DBField_GroupId; }
			set
			{ 
				if ((_DBField_GroupId == value))
				  return; 
				_DBField_GroupId = value; 
				SetDirty(); 
				NotifyPropertyChanged ("GroupId"); 
			}
		}

		/// <summary>
		/// Non-nullable backing field for From.
		/// </summary>
		internal global::System.DateTime _DBField_From;

		[global::EPO.Framework.Objects.FieldAttribute()]
		public override global::System.DateTime From
		{
			get { return _DBField_From; }
			set
			{ 
				// DateTime equality compares ticks only, so assigning the same instant with a
				// different Kind returns early and keeps the old Kind.
				if (object.Equals(_DBField_From, value))
				  return; 
				_DBField_From = value; 
				SetDirty(); 
				NotifyPropertyChanged ("From"); 
			}
		}

		internal global::System.Nullable<global::System.DateTime> _DBField_Till;

		[global::EPO.Framework.Objects.FieldAttribute()]
		public override global::System.Nullable<global::System.DateTime> Till
		{
			get { return _DBField_Till; }
			set
			{ 
				// Null to null returns early, while null to a date stores it, marks the object
				// dirty and raises "Till".
				if (object.Equals(_DBField_Till, value))
				  return; 
				_DBField_Till = value; 
				SetDirty(); 
				NotifyPropertyChanged ("Till"); 
			}
		}

		/// <summary>
		/// The view's columns come from two tables: NodeId and DisabledGroupId from
		/// ST_DisabledNode, and From and Till from ST_DisabledGroup, all looked up on
		/// DBObject&lt;DatabaseSchema.Views.ST_DisabledInfoPerNode&gt;.
		/// </summary>
		static internal global::EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_NodeId = global::EPO.Database.Sql.Objects.DBObject<global::DatabaseSchema.Views.ST_DisabledInfoPerNode>.FindColumn ("ST_DisabledNode", "NodeId");

		static internal global::EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_GroupId = global::EPO.Database.Sql.Objects.DBObject<global::DatabaseSchema.Views.ST_DisabledInfoPerNode>.FindColumn ("ST_DisabledNode", "DisabledGroupId");

		static internal global::EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_From = global::EPO.Database.Sql.Objects.DBObject<global::DatabaseSchema.Views.ST_DisabledInfoPerNode>.FindColumn ("ST_DisabledGroup", "From");

		static internal global::EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_Till = global::EPO.Database.Sql.Objects.DBObject<global::DatabaseSchema.Views.ST_DisabledInfoPerNode>.FindColumn ("ST_DisabledGroup", "Till");

		/// <summary>
		/// Tests NodeId, GroupId, From and Till in order, and returns null when none of them
		/// matches.
		/// </summary>
		public override global::EPO.Database.Sql.Objects.IDBColumnAccess GetColumnAccess (global::EPO.Database.Sql.Queries.Column c)
		{
			if (_DBColumn_NodeId.Equals(c)) return new global::DBObject.Impl_DatabaseSchema.Views.ST_DisabledInfoPerNode_FA_ST_DisabledNode_NodeId();
			else if (_DBColumn_GroupId.Equals(c)) return new global::DBObject.Impl_DatabaseSchema.Views.ST_DisabledInfoPerNode_FA_ST_DisabledNode_DisabledGroupId();
			else if (_DBColumn_From.Equals(c)) return new global::DBObject.Impl_DatabaseSchema.Views.ST_DisabledInfoPerNode_FA_ST_DisabledGroup_From();
			else if (_DBColumn_Till.Equals(c)) return new global::DBObject.Impl_DatabaseSchema.Views.ST_DisabledInfoPerNode_FA_ST_DisabledGroup_Till();
			return null;
		}
	}

	// *** FieldAccess ***

	public class ST_UserIdsPerTree_FA_ST_TreesGroupAccess_TreeId : global::EPO.Database.Sql.Objects.IDBColumnAccess
	{
		/// <summary>
		/// TreeId of this view is bound to the column of that name in table ST_TreesGroupAccess.
		/// </summary>
		public virtual global::EPO.Database.Sql.Objects.ExtendedColumn Column { get { return global::DBObject.Impl_DatabaseSchema.Views.ST_UserIdsPerTree._DBColumn_TreeId; } }

		public void FromReader (object target, global::System.Data.IDataReader reader, int index)
		{
			global::DBObject.Impl_DatabaseSchema.Views.ST_UserIdsPerTree t = (global::DBObject.Impl_DatabaseSchema.Views.ST_UserIdsPerTree)target;

			int _Value = reader.GetInt32(index);

			// Stores TreeId without marking the object dirty.
			t._DBField_TreeId = _Value;
		}

		public object GetValue (object target)
		{
			global::DBObject.Impl_DatabaseSchema.Views.ST_UserIdsPerTree t = (global::DBObject.Impl_DatabaseSchema.Views.ST_UserIdsPerTree)target;

			return t.TreeId;
		}

		public void SetValue (object target, object value)
		{
			global::DBObject.Impl_DatabaseSchema.Views.ST_UserIdsPerTree t = (global::DBObject.Impl_DatabaseSchema.Views.ST_UserIdsPerTree)target;

			t.TreeId = (int)value;
		}
	}

	public class ST_UserIdsPerTree_FA_Sec_UsersInGroup_UserId : global::EPO.Database.Sql.Objects.IDBColumnAccess
	{
		/// <summary>
		/// UserId is bound to column UserId of table Sec_UsersInGroup.
		/// </summary>
		public virtual global::EPO.Database.Sql.Objects.ExtendedColumn Column { get { return global::DBObject.Impl_DatabaseSchema.Views.ST_UserIdsPerTree._DBColumn_UserId; } }

		public void FromReader (object target, global::System.Data.IDataReader reader, int index)
		{
			global::DBObject.Impl_DatabaseSchema.Views.ST_UserIdsPerTree t = (global::DBObject.Impl_DatabaseSchema.Views.ST_UserIdsPerTree)target;

			int _Value = reader.GetInt32(index);

			t._DBField_UserId = _Value;
		}

		public object GetValue (object target)
		{
			global::DBObject.Impl_DatabaseSchema.Views.ST_UserIdsPerTree t = (global::DBObject.Impl_DatabaseSchema.Views.ST_UserIdsPerTree)target;

			return t.UserId;
		}

		public void SetValue (object target, object value)
		{
			global::DBObject.Impl_DatabaseSchema.Views.ST_UserIdsPerTree t = (global::DBObject.Impl_DatabaseSchema.Views.ST_UserIdsPerTree)target;

			// Goes through the UserId setter, so an equal value is ignored.
			t.UserId = (int)value;
		}
	}

	// *** Table ***

	[global::System.SerializableAttribute()]
	[global::EPO.Framework.Objects.ShortTypeName("DatabaseSchema.Views.ST_UserIdsPerTree")]
	public sealed class ST_UserIdsPerTree : global::DatabaseSchema.Views.ST_UserIdsPerTree
	{
		/// <summary>
		/// Backing field for TreeId, filled by
		/// ST_UserIdsPerTree_FA_ST_TreesGroupAccess_TreeId.FromReader.
		/// </summary>
		internal int _DBField_TreeId;

		[global::EPO.Framework.Objects.FieldAttribute()]
		public override int TreeId
		{
			get { return _DBField_TreeId; }
			set
			{ 
				if ((_DBField_TreeId == value))
				  return; 
				_DBField_TreeId = value; 
				SetDirty(); 
				NotifyPropertyChanged ("TreeId"); 
			}
		}

		/// <summary>
		/// Backing field for UserId, filled by
		/// ST_UserIdsPerTree_FA_Sec_UsersInGroup_UserId.FromReader.
		/// </summary>
		internal int _DBField_UserId;

		[global::EPO.Framework.Objects.FieldAttribute()]
		public override int UserId
		{
			get { return _DBField_UserId; }
			set
			{ 
				if ((_DBField_UserId == value))
				  return; 
				_DBField_UserId = value; 
				SetDirty(); 
				NotifyPropertyChanged ("UserId"); 
			}
		}

		/// <summary>
		/// The two columns are looked up in different tables but registered against the same view
		/// type.
		/// </summary>
		static internal global::EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_TreeId = global::EPO.Database.Sql.Objects.DBObject<global::DatabaseSchema.Views.ST_UserIdsPerTree>.FindColumn ("ST_TreesGroupAccess", "TreeId");

		static internal global::EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_UserId = global::EPO.Database.Sql.Objects.DBObject<global::DatabaseSchema.Views.ST_UserIdsPerTree>.FindColumn ("Sec_UsersInGroup", "UserId");

		/// <summary>
		/// Returns a new TreeId or UserId accessor for a matching column, otherwise null.
		/// </summary>
		public override global::EPO.Database.Sql.Objects.IDBColumnAccess GetColumnAccess (global::EPO.Database.Sql.Queries.Column c)
		{
			if (_DBColumn_TreeId.Equals(c)) return new global::DBObject.Impl_DatabaseSchema.Views.ST_UserIdsPerTree_FA_ST_TreesGroupAccess_TreeId();
			else if (_DBColumn_UserId.Equals(c)) return new global::DBObject.Impl_DatabaseSchema.Views.ST_UserIdsPerTree_FA_Sec_UsersInGroup_UserId();
			return null;
		}
	}
}

#pragma warning restore 1591
