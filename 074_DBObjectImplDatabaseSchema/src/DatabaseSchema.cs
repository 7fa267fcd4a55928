using System;
using System.Data;
using System.Text;
using EPO.Framework;
using EPO.Framework.Objects;
using EPO.Database.Sql;
using EPO.Database.Sql.Objects;
using EPO.Database.Sql.Queries;
using DatabaseSchema;
using EPO.Interfaces.Database;
using DBObject.Impl_DatabaseSchema;
#pragma warning disable 168 // Unreferenced local variable

namespace DBObject.Impl_DatabaseSchema {
// Left out of the build: repeats of the ST_Trees accessors of ST_Trees.cs, which are built.
#if LEFT_OUT
    /// <summary>
    /// Column accessor for the Id column of ST_Trees: loads from a reader without change tracking
    /// and reads or writes through the tracked property otherwise.
    /// </summary>
    public class ST_Trees_FA_ST_Trees_Id : IDBColumnAccess {
public virtual ExtendedColumn Column {
get { return ST_Trees._DBColumn_Id; }
}
public void FromReader (Object target, IDataReader reader, int index) {
ST_Trees t = (ST_Trees)target;
Int32 value;
// Reads straight into the backing field, bypassing the Id setter, so loading a row never marks it
// dirty or raises change events.
value = reader.GetInt32(index);
t._DBField_Id = value;
}
public Object GetValue(Object target) {
ST_Trees t = (ST_Trees)target;
return t.Id;
}
public void SetValue(Object target, Object value) {
ST_Trees t = (ST_Trees)target;
t.Id = (Int32)value;
}
}

/// <summary>
/// Column accessor for TreeName on ST_Trees; the column is read as non-null.
/// </summary>
public class ST_Trees_FA_ST_Trees_TreeName : IDBColumnAccess {
public virtual ExtendedColumn Column {
get { return ST_Trees._DBColumn_TreeName; }
}
public void FromReader (Object target, IDataReader reader, int index) {
ST_Trees t = (ST_Trees)target;
string value;
// GetString throws on a database null, so this column is expected never to hold null; Units shows
// the null-tolerant form.
value = reader.GetString(index);
t._DBField_TreeName = value;
}
public Object GetValue(Object target) {
ST_Trees t = (ST_Trees)target;
return t.TreeName;
}
public void SetValue(Object target, Object value) {
ST_Trees t = (ST_Trees)target;
t.TreeName = (string)value;
}
}

/// <summary>
/// Column accessor for NoGroupsMeansAll on ST_Trees; the column is read as a non-null boolean.
/// </summary>
public class ST_Trees_FA_ST_Trees_NoGroupsMeansAll : IDBColumnAccess {
public virtual ExtendedColumn Column {
get { return ST_Trees._DBColumn_NoGroupsMeansAll; }
}
public void FromReader (Object target, IDataReader reader, int index) {
ST_Trees t = (ST_Trees)target;
Boolean value;
value = reader.GetBoolean(index);
t._DBField_NoGroupsMeansAll = value;
}
public Object GetValue(Object target) {
ST_Trees t = (ST_Trees)target;
return t.NoGroupsMeansAll;
}
public void SetValue(Object target, Object value) {
ST_Trees t = (ST_Trees)target;
t.NoGroupsMeansAll = (Boolean)value;
}
}
#endif

    /// <summary>
    /// Row object for the shared monitoring node table. Every setter skips unchanged values, marks
    /// the row dirty and raises a change event, and the nullable limits also raise their Has event
    /// when set or cleared.
    /// </summary>
    [Serializable]
    [ShortTypeName("DatabaseSchema.ST_CommonExternalNodes")]
    public sealed class ST_CommonExternalNodes : DatabaseSchema.ST_CommonExternalNodes {
        internal Int32 _DBField_Id;
        internal String _DBField_Caption;
        internal String _DBField_Units;
        internal String _DBField_DataKey;
        internal String _DBField_Device;
        internal Boolean _DBField_ShowGraph;
        internal Boolean _DBField_ShowText;
        internal System.Nullable< Single> _DBField_Warning;
        internal System.Nullable< Single> _DBField_Critical;
        internal System.Nullable< Single> _DBField_LowerWarning;
        internal System.Nullable< Single> _DBField_LowerCritical;
        internal System.Nullable< Int32> _DBField_StatusUpdateDelay;
        [Field]
        public override int Id {
        	get {
        		return this._DBField_Id;
        	}
        	set {
        		// The early return keeps an unchanged assignment from marking the row dirty or
        		// raising a change event, so a reload with the same value causes no save.
        		if (this._DBField_Id == value) {
                    return;
                }
        		this._DBField_Id = value;
                this.SetDirty();
                this.NotifyPropertyChanged("Id");
        	}
        }
        [Field]
        public override string Caption {
        	get {
        		return this._DBField_Caption;
        	}
        	set {
        		// Object.Equals is used so that two nulls count as equal and a null old value does
        		// not throw.
        		if (Object.Equals(this._DBField_Caption, value)) {
                    return;
                }
        		this._DBField_Caption = value;
                this.SetDirty();
                this.NotifyPropertyChanged("Caption");
        	}
        }
        [Field]
        public override string Units {
        	get {
        		return this._DBField_Units;
        	}
        	set {
        		if (Object.Equals(this._DBField_Units, value)) {
                    return;
                }
        		// HasUnits is read before and after the change so that HasUnits listeners are told
        		// only when the flag actually flips, for example from null units to "mm", and not
        		// when "mm" becomes "cm".
        		bool hasunits = this.HasUnits;
        		this._DBField_Units = value;
                this.SetDirty();
                this.NotifyPropertyChanged("Units");
        		if (hasunits == this.HasUnits) {
                    return;
                }
        		this.NotifyPropertyChanged("HasUnits");
        	}
        }
        [Field]
        public override string DataKey {
        	get {
        		return this._DBField_DataKey;
        	}
        	set {
        		if (Object.Equals(this._DBField_DataKey, value)) {
                    return;
                }
        		this._DBField_DataKey = value;
                this.SetDirty();
                this.NotifyPropertyChanged("DataKey");
        	}
        }
        [Field]
        public override string Device {
        	get {
        		return this._DBField_Device;
        	}
        	set {
        		if (Object.Equals(this._DBField_Device, value)) {
                    return;
                }
        		this._DBField_Device = value;
                this.SetDirty();
                this.NotifyPropertyChanged("Device");
        	}
        }
        [Field]
        public override bool ShowGraph {
        	get {
        		return this._DBField_ShowGraph;
        	}
        	set {
        		if (this._DBField_ShowGraph == value) {
                    return;
                }
        		this._DBField_ShowGraph = value;
                this.SetDirty();
                this.NotifyPropertyChanged("ShowGraph");
        	}
        }
        [Field]
        public override bool ShowText {
        	get {
        		return this._DBField_ShowText;
        	}
        	set {
        		if (this._DBField_ShowText == value) {
                    return;
                }
        		this._DBField_ShowText = value;
                this.SetDirty();
                this.NotifyPropertyChanged("ShowText");
        	}
        }
        [Field]
        public override System.Nullable< Single> Warning {
        	get {
        		return this._DBField_Warning;
        	}
        	set {
        		// Object.Equals compares nullable floats by value once boxed, so null against null
        		// and 5.0 against 5.0 both count as no change.
        		if (Object.Equals(this._DBField_Warning, value)) {
                    return;
                }
        		// Same pattern as Units: HasWarning is raised only when the limit goes between
        		// null and a value, not when 80 changes to 90.
        		bool hasvalue = this.HasWarning;
        		this._DBField_Warning = value;
                this.SetDirty();
                this.NotifyPropertyChanged("Warning");
        		if (hasvalue == this.HasWarning) {
                    return;
                }
        		this.NotifyPropertyChanged("HasWarning");
        	}
        }
        [Field]
        public override System.Nullable< Single> Critical {
        	get {
        		return this._DBField_Critical;
        	}
        	set {
        		if (Object.Equals(this._DBField_Critical, value)) {
                    return;
                }
        		bool hasvalue = this.HasCritical;
        		this._DBField_Critical = value;
                this.SetDirty();
                this.NotifyPropertyChanged("Critical");
        		if (hasvalue == this.HasCritical) {
                    return;
                }
        		this.NotifyPropertyChanged("HasCritical");
        	}
        }
        [Field]
        public override System.Nullable< Single> LowerWarning {
        	get {
        		return this._DBField_LowerWarning;
        	}
        	set {
        		if (Object.Equals(this._DBField_LowerWarning, value)) {
                    return;
                }
        		bool hasvalue = this.HasLowerWarning;
        		this._DBField_LowerWarning = value;
                this.SetDirty();
                this.NotifyPropertyChanged("LowerWarning");
        		if (hasvalue == this.HasLowerWarning) {
                    return;
                }
        		this.NotifyPropertyChanged("HasLowerWarning");
        	}
        }
        [Field]
        public override System.Nullable< Single> LowerCritical {
        	get {
        		return this._DBField_LowerCritical;
        	}
        	set {
        		if (Object.Equals(this._DBField_LowerCritical, value)) {
                    return;
                }
        		bool hasvalue = this.HasLowerCritical;
        		this._DBField_LowerCritical = value;
                this.SetDirty();
                this.NotifyPropertyChanged("LowerCritical");
        		if (hasvalue == this.HasLowerCritical) {
                    return;
                }
        		this.NotifyPropertyChanged("HasLowerCritical");
        	}
        }
        [Field]
        public override System.Nullable< Int32> StatusUpdateDelay {
        	get {
        		return this._DBField_StatusUpdateDelay;
        	}
        	set {
        		if (Object.Equals(this._DBField_StatusUpdateDelay, value)) {
                    return;
                }
        		bool hasvalue = this.HasStatusUpdateDelay;
        		this._DBField_StatusUpdateDelay = value;
                this.SetDirty();
                this.NotifyPropertyChanged("StatusUpdateDelay");
        		if (hasvalue == this.HasStatusUpdateDelay) {
                    return;
                }
        		this.NotifyPropertyChanged("HasStatusUpdateDelay");
        	}
        }
        /// <summary>
        /// Column descriptors are resolved once by table and column name when the type is first
        /// used; a renamed column in the schema must be renamed here too.
        /// </summary>
        internal static ExtendedColumn _DBColumn_Id = FindColumn("ST_CommonExternalNodes", "Id");
        internal static ExtendedColumn _DBColumn_Caption = FindColumn("ST_CommonExternalNodes", "Caption");
        internal static ExtendedColumn _DBColumn_Units = FindColumn("ST_CommonExternalNodes", "Units");
        internal static ExtendedColumn _DBColumn_DataKey = FindColumn("ST_CommonExternalNodes", "DataKey");
        internal static ExtendedColumn _DBColumn_Device = FindColumn("ST_CommonExternalNodes", "Device");
        internal static ExtendedColumn _DBColumn_ShowGraph = FindColumn("ST_CommonExternalNodes", "ShowGraph");
        internal static ExtendedColumn _DBColumn_ShowText = FindColumn("ST_CommonExternalNodes", "ShowText");
        internal static ExtendedColumn _DBColumn_Warning = FindColumn("ST_CommonExternalNodes", "Warning");
        internal static ExtendedColumn _DBColumn_Critical = FindColumn("ST_CommonExternalNodes", "Critical");
        internal static ExtendedColumn _DBColumn_LowerWarning = FindColumn("ST_CommonExternalNodes", "LowerWarning");
        internal static ExtendedColumn _DBColumn_LowerCritical = FindColumn("ST_CommonExternalNodes", "LowerCritical");
        internal static ExtendedColumn _DBColumn_StatusUpdateDelay = FindColumn("ST_CommonExternalNodes", "StatusUpdateDelay");
        /// <summary>
        /// Maps a schema column to a fresh accessor for it; returns null for a column that does not
        /// belong to this table, so callers must check the result.
        /// </summary>
        public override IDBColumnAccess GetColumnAccess(Column c) {
            if (_DBColumn_Id.Equals(c)) {
                return new ST_CommonExternalNodes_FA_ST_CommonExternalNodes_Id();
            }
            if (_DBColumn_Caption.Equals(c)) {
                return new ST_CommonExternalNodes_FA_ST_CommonExternalNodes_Caption();
            }
            if (_DBColumn_Units.Equals(c)) {
                return new ST_CommonExternalNodes_FA_ST_CommonExternalNodes_Units();
            }
            if (_DBColumn_DataKey.Equals(c)) {
                return new ST_CommonExternalNodes_FA_ST_CommonExternalNodes_DataKey();
            }
            if (_DBColumn_Device.Equals(c)) {
                return new ST_CommonExternalNodes_FA_ST_CommonExternalNodes_Device();
            }
            if (_DBColumn_ShowGraph.Equals(c)) {
                return new ST_CommonExternalNodes_FA_ST_CommonExternalNodes_ShowGraph();
            }
            if (_DBColumn_ShowText.Equals(c)) {
                return new ST_CommonExternalNodes_FA_ST_CommonExternalNodes_ShowText();
            }
            if (_DBColumn_Warning.Equals(c)) {
                return new ST_CommonExternalNodes_FA_ST_CommonExternalNodes_Warning();
            }
            if (_DBColumn_Critical.Equals(c)) {
                return new ST_CommonExternalNodes_FA_ST_CommonExternalNodes_Critical();
            }
            if (_DBColumn_LowerWarning.Equals(c)) {
                return new ST_CommonExternalNodes_FA_ST_CommonExternalNodes_LowerWarning();
            }
            if (_DBColumn_LowerCritical.Equals(c)) {
                return new ST_CommonExternalNodes_FA_ST_CommonExternalNodes_LowerCritical();
            }
            if (_DBColumn_StatusUpdateDelay.Equals(c)) {
                return new ST_CommonExternalNodes_FA_ST_CommonExternalNodes_StatusUpdateDelay();
            }
            // Reached only for columns outside this table.
            return null;
        }
        /// <summary>
        /// Starts from the base class result, so a false from the base stays false even when this
        /// row's own id resolves.
        /// </summary>
        public override bool UpdateAllForeignKeys(IDTracer idTracer) {
            bool result = base.UpdateAllForeignKeys(idTracer);
            Int32 resultId;

            {
            	Int32 fakeId = this.Id;
            	// A temporary id must be swapped for the real one before the row can be written or
            	// referenced; if the tracer does not know the real id yet, the result turns false
            	// so the caller can retry after other rows are saved, and the fake id stays in
            	// place until then.
            	if (IDTracer.IsFakeId(fakeId)) {
            		if (idTracer.IsRealIdKnown(fakeId, out resultId)) {
            			this.Id = resultId;
            		}
            		else {
            			result = false;
            		}
            	}
            }

            return result;
        }
    }

/// <summary>
/// Column accessor for Id of ST_CommonExternalNodes; SetValue goes through the tracked setter, so
/// writes through it mark the row dirty.
/// </summary>
public class ST_CommonExternalNodes_FA_ST_CommonExternalNodes_Id : IDBColumnAccess {
public virtual ExtendedColumn Column {
get { return ST_CommonExternalNodes._DBColumn_Id; }
}
public void FromReader (Object target, IDataReader reader, int index) {
ST_CommonExternalNodes t = (ST_CommonExternalNodes)target;
Int32 value;
value = reader.GetInt32(index);
t._DBField_Id = value;
}
public Object GetValue(Object target) {
ST_CommonExternalNodes t = (ST_CommonExternalNodes)target;
return t.Id;
}
public void SetValue(Object target, Object value) {
ST_CommonExternalNodes t = (ST_CommonExternalNodes)target;
t.Id = (Int32)value;
}
}

public class ST_CommonExternalNodes_FA_ST_CommonExternalNodes_Caption : IDBColumnAccess {
public virtual ExtendedColumn Column {
get { return ST_CommonExternalNodes._DBColumn_Caption; }
}
public void FromReader (Object target, IDataReader reader, int index) {
ST_CommonExternalNodes t = (ST_CommonExternalNodes)target;
string value;
value = reader.GetString(index);
t._DBField_Caption = value;
}
public Object GetValue(Object target) {
ST_CommonExternalNodes t = (ST_CommonExternalNodes)target;
return t.Caption;
}
public void SetValue(Object target, Object value) {
ST_CommonExternalNodes t = (ST_CommonExternalNodes)target;
t.Caption = (string)value;
}
}

public class ST_CommonExternalNodes_FA_ST_CommonExternalNodes_Units : IDBColumnAccess {
public virtual ExtendedColumn Column {
get { return ST_CommonExternalNodes._DBColumn_Units; }
}
public void FromReader (Object target, IDataReader reader, int index) {
ST_CommonExternalNodes t = (ST_CommonExternalNodes)target;
string value;
// Units may be null in the table; null here is kept as null rather than an empty string, which
// keeps HasUnits consistent with what was stored.
if (reader.IsDBNull(index)) {
value = null;
} else {
value = reader.GetString(index);
}
t._DBField_Units = value;
}
public Object GetValue(Object target) {
ST_CommonExternalNodes t = (ST_CommonExternalNodes)target;
return t.Units;
}
public void SetValue(Object target, Object value) {
ST_CommonExternalNodes t = (ST_CommonExternalNodes)target;
t.Units = (string)value;
}
}

public class ST_CommonExternalNodes_FA_ST_CommonExternalNodes_DataKey : IDBColumnAccess {
public virtual ExtendedColumn Column {
get { return ST_CommonExternalNodes._DBColumn_DataKey; }
}
public void FromReader (Object target, IDataReader reader, int index) {
ST_CommonExternalNodes t = (ST_CommonExternalNodes)target;
string value;
// DataKey is read as non-null; a database null here throws.
value = reader.GetString(index);
t._DBField_DataKey = value;
}
public Object GetValue(Object target) {
ST_CommonExternalNodes t = (ST_CommonExternalNodes)target;
return t.DataKey;
}
public void SetValue(Object target, Object value) {
ST_CommonExternalNodes t = (ST_CommonExternalNodes)target;
t.DataKey = (string)value;
}
}

public class ST_CommonExternalNodes_FA_ST_CommonExternalNodes_Device : IDBColumnAccess {
public virtual ExtendedColumn Column {
get { return ST_CommonExternalNodes._DBColumn_Device; }
}
public void FromReader (Object target, IDataReader reader, int index) {
ST_CommonExternalNodes t = (ST_CommonExternalNodes)target;
string value;
// Device is read as non-null; a database null here throws.
value = reader.GetString(index);
t._DBField_Device = value;
}
public Object GetValue(Object target) {
ST_CommonExternalNodes t = (ST_CommonExternalNodes)target;
return t.Device;
}
public void SetValue(Object target, Object value) {
ST_CommonExternalNodes t = (ST_CommonExternalNodes)target;
t.Device = (string)value;
}
}

public class ST_CommonExternalNodes_FA_ST_CommonExternalNodes_ShowGraph : IDBColumnAccess {
public virtual ExtendedColumn Column {
get { return ST_CommonExternalNodes._DBColumn_ShowGraph; }
}
public void FromReader (Object target, IDataReader reader, int index) {
ST_CommonExternalNodes t = (ST_CommonExternalNodes)target;
Boolean value;
// ShowGraph is read as a non-null boolean.
value = reader.GetBoolean(index);
t._DBField_ShowGraph = value;
}
public Object GetValue(Object target) {
ST_CommonExternalNodes t = (ST_CommonExternalNodes)target;
return t.ShowGraph;
}
public void SetValue(Object target, Object value) {
ST_CommonExternalNodes t = (ST_CommonExternalNodes)target;
t.ShowGraph = (Boolean)value;
}
}

public class ST_CommonExternalNodes_FA_ST_CommonExternalNodes_ShowText : IDBColumnAccess {
public virtual ExtendedColumn Column {
get { return ST_CommonExternalNodes._DBColumn_ShowText; }
}
public void FromReader (Object target, IDataReader reader, int index) {
ST_CommonExternalNodes t = (ST_CommonExternalNodes)target;
Boolean value;
// ShowText is read as a non-null boolean.
value = reader.GetBoolean(index);
t._DBField_ShowText = value;
}
public Object GetValue(Object target) {
ST_CommonExternalNodes t = (ST_CommonExternalNodes)target;
return t.ShowText;
}
public void SetValue(Object target, Object value) {
ST_CommonExternalNodes t = (ST_CommonExternalNodes)target;
t.ShowText = (Boolean)value;
}
}

public class ST_CommonExternalNodes_FA_ST_CommonExternalNodes_Warning : IDBColumnAccess {
public virtual ExtendedColumn Column {
get { return ST_CommonExternalNodes._DBColumn_Warning; }
}
public void FromReader (Object target, IDataReader reader, int index) {
ST_CommonExternalNodes t = (ST_CommonExternalNodes)target;
System.Nullable< Single> value;
// A database null becomes a null limit, meaning no warning threshold is set.
if (reader.IsDBNull(index)) {
value = null;
} else {
value = reader.GetFloat(index);
}
t._DBField_Warning = value;
}
public Object GetValue(Object target) {
ST_CommonExternalNodes t = (ST_CommonExternalNodes)target;
// Returns a boxed float or a plain null, so callers writing parameters see null instead of an
// empty nullable.
if (!t.Warning.HasValue) {
return null;
} else {
return t.Warning.Value;
}
}
public void SetValue(Object target, Object value) {
ST_CommonExternalNodes t = (ST_CommonExternalNodes)target;
// A null argument clears the limit; any other value must be a boxed float, since a boxed double or
// int fails the cast.
if (value == null) {
t.Warning = null;
} else {
t.Warning = (System.Nullable< Single>)value;
}
}
}

public class ST_CommonExternalNodes_FA_ST_CommonExternalNodes_Critical : IDBColumnAccess {
public virtual ExtendedColumn Column {
get { return ST_CommonExternalNodes._DBColumn_Critical; }
}
public void FromReader (Object target, IDataReader reader, int index) {
ST_CommonExternalNodes t = (ST_CommonExternalNodes)target;
System.Nullable< Single> value;
if (reader.IsDBNull(index)) {
value = null;
} else {
value = reader.GetFloat(index);
}
t._DBField_Critical = value;
}
public Object GetValue(Object target) {
ST_CommonExternalNodes t = (ST_CommonExternalNodes)target;
if (!t.Critical.HasValue) {
return null;
} else {
return t.Critical.Value;
}
}
public void SetValue(Object target, Object value) {
ST_CommonExternalNodes t = (ST_CommonExternalNodes)target;
if (value == null) {
t.Critical = null;
} else {
t.Critical = (System.Nullable< Single>)value;
}
}
}

public class ST_CommonExternalNodes_FA_ST_CommonExternalNodes_LowerWarning : IDBColumnAccess {
public virtual ExtendedColumn Column {
get { return ST_CommonExternalNodes._DBColumn_LowerWarning; }
}
public void FromReader (Object target, IDataReader reader, int index) {
ST_CommonExternalNodes t = (ST_CommonExternalNodes)target;
System.Nullable< Single> value;
if (reader.IsDBNull(index)) {
value = null;
} else {
value = reader.GetFloat(index);
}
t._DBField_LowerWarning = value;
}
public Object GetValue(Object target) {
ST_CommonExternalNodes t = (ST_CommonExternalNodes)target;
if (!t.LowerWarning.HasValue) {
return null;
} else {
return t.LowerWarning.Value;
}
}
public void SetValue(Object target, Object value) {
ST_CommonExternalNodes t = (ST_CommonExternalNodes)target;
if (value == null) {
t.LowerWarning = null;
} else {
t.LowerWarning = (System.Nullable< Single>)value;
}
}
}

public class ST_CommonExternalNodes_FA_ST_CommonExternalNodes_LowerCritical : IDBColumnAccess {
public virtual ExtendedColumn Column {
get { return ST_CommonExternalNodes._DBColumn_LowerCritical; }
}
public void FromReader (Object target, IDataReader reader, int index) {
ST_CommonExternalNodes t = (ST_CommonExternalNodes)target;
System.Nullable< Single> value;
if (reader.IsDBNull(index)) {
value = null;
} else {
value = reader.GetFloat(index);
}
t._DBField_LowerCritical = value;
}
public Object GetValue(Object target) {
ST_CommonExternalNodes t = (ST_CommonExternalNodes)target;
if (!t.LowerCritical.HasValue) {
return null;
} else {
return t.LowerCritical.Value;
}
}
public void SetValue(Object target, Object value) {
ST_CommonExternalNodes t = (ST_CommonExternalNodes)target;
if (value == null) {
t.LowerCritical = null;
} else {
t.LowerCritical = (System.Nullable< Single>)value;
}
}
}

public class ST_CommonExternalNodes_FA_ST_CommonExternalNodes_StatusUpdateDelay : IDBColumnAccess {
public virtual ExtendedColumn Column {
get { return ST_CommonExternalNodes._DBColumn_StatusUpdateDelay; }
}
public void FromReader (Object target, IDataReader reader, int index) {
ST_CommonExternalNodes t = (ST_CommonExternalNodes)target;
System.Nullable< Int32> value;
// A null delay is kept as null and reported through HasStatusUpdateDelay as not set.
if (reader.IsDBNull(index)) {
value = null;
} else {
value = reader.GetInt32(index);
}
t._DBField_StatusUpdateDelay = value;
}
public Object GetValue(Object target) {
ST_CommonExternalNodes t = (ST_CommonExternalNodes)target;
if (!t.StatusUpdateDelay.HasValue) {
return null;
} else {
return t.StatusUpdateDelay.Value;
}
}
public void SetValue(Object target, Object value) {
ST_CommonExternalNodes t = (ST_CommonExternalNodes)target;
if (value == null) {
t.StatusUpdateDelay = null;
} else {
// Only a boxed Int32 or null is accepted; a boxed long or other numeric type fails the cast.
t.StatusUpdateDelay = (System.Nullable< Int32>)value;
}
}
}
}
#pragma warning restore 168
