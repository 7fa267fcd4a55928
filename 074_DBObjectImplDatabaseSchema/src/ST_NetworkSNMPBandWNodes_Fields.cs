/*
 * Maps each column of the ST_NetworkSNMPBandWNodes table onto a loaded ST_NetworkSNMPBandWNodes
 * object, using one small IDBColumnAccess class per column. Each class exposes the matching static
 * column descriptor. When a row is loaded, it copies the reader value straight into the object's
 * internal backing field; otherwise it reads or writes the value as a plain object through the
 * public property. Columns read with an IsDBNull check hold nullable data (float?, int? or a
 * string that may be null), and the rest expect the database value to be present. The accessors
 * keep no state of their own, so one instance can serve any number of objects.
 */
using System.Text;
using System.Data;
using EPO.Database.Sql.Objects;
using EPO.Database.Sql.Queries;
using EPO.Framework.Objects;

namespace DBObject.Impl_DatabaseSchema
{
    /// <summary>
    /// Accessor for the integer key column. The same four-member shape repeats for every column
    /// below; only the column, the field and the reader call change.
    /// </summary>
    public class ST_NetworkSNMPBandWNodes_FA_ST_NetworkSNMPBandWNodes_Id : IDBColumnAccess {
        public virtual ExtendedColumn Column {
            get { return ST_NetworkSNMPBandWNodes._DBColumn_Id; }
        }

        /// <summary>
        /// Called while a row is loaded, with the column's ordinal in the result set. Target must
        /// be an ST_NetworkSNMPBandWNodes, or the cast throws InvalidCastException.
        /// </summary>
        public void FromReader(object target, IDataReader reader, int index)
        {
            ST_NetworkSNMPBandWNodes _target = (ST_NetworkSNMPBandWNodes) target;
            // No IsDBNull check is made here, so this column is expected to be non-null in every
            // row read.
            int data = reader.GetInt32(index);
            // Writes the internal field rather than the Id property, so loading a row goes around
            // whatever the property setter does. SetValue below is the path that runs the setter.
            _target._DBField_Id = data;
        }

        public object GetValue(object target)
        {
            ST_NetworkSNMPBandWNodes _target = (ST_NetworkSNMPBandWNodes) target;
            // The int is boxed on return, so callers receive an object and must unbox it to int.
            return _target.Id;
        }

        public void SetValue(object target, object value)
        {
            ST_NetworkSNMPBandWNodes _target = (ST_NetworkSNMPBandWNodes)target;
            // Unboxing requires the boxed value to be exactly an int: a boxed long such as 5L
            // makes this cast throw InvalidCastException even though the number fits. Null also
            // throws here because the property is a plain int.
            _target.Id = (int) value;
            
        }
    }

    public class ST_NetworkSNMPBandWNodes_FA_ST_NetworkSNMPBandWNodes_Caption : IDBColumnAccess {
        public virtual ExtendedColumn Column {
            get { return ST_NetworkSNMPBandWNodes._DBColumn_Caption; }
        }

        public void FromReader(object target, IDataReader reader, int index)
        {
            ST_NetworkSNMPBandWNodes _target = (ST_NetworkSNMPBandWNodes) target;
            // Same non-null expectation as the Id column. A string column that may be NULL uses
            // the IsDBNull form shown for Unit further down.
            string data = reader.GetString(index);
            _target._DBField_Caption = data;
        }

        public object GetValue(object target)
        {
            ST_NetworkSNMPBandWNodes _target = (ST_NetworkSNMPBandWNodes) target;
            return _target.Caption;
        }

        public void SetValue(object target, object value)
        {
            ST_NetworkSNMPBandWNodes _target = (ST_NetworkSNMPBandWNodes)target;
            // A null value passes this cast unchanged, so Caption can be set to null here even
            // though FromReader never produces null for it.
            _target.Caption = (string) value;
            
        }
    }

    public class ST_NetworkSNMPBandWNodes_FA_ST_NetworkSNMPBandWNodes_Interface : IDBColumnAccess {
        public virtual ExtendedColumn Column {
            get { return ST_NetworkSNMPBandWNodes._DBColumn_Interface; }
        }

        public void FromReader(object target, IDataReader reader, int index)
        {
            ST_NetworkSNMPBandWNodes _target = (ST_NetworkSNMPBandWNodes) target;
            string data = reader.GetString(index);
            _target._DBField_Interface = data;
        }

        public object GetValue(object target)
        {
            ST_NetworkSNMPBandWNodes _target = (ST_NetworkSNMPBandWNodes) target;
            return _target.Interface;
        }

        public void SetValue(object target, object value)
        {
            ST_NetworkSNMPBandWNodes _target = (ST_NetworkSNMPBandWNodes)target;
            _target.Interface = (string) value;
            
        }
    }

    /// <summary>
    /// First of the nullable float threshold columns; In_critical, Out_warning, Out_critical and
    /// Garantie follow the same pattern.
    /// </summary>
    public class ST_NetworkSNMPBandWNodes_FA_ST_NetworkSNMPBandWNodes_In_warning : IDBColumnAccess {
        public virtual ExtendedColumn Column {
            get { return ST_NetworkSNMPBandWNodes._DBColumn_In_warning; }
        }

        public void FromReader(object target, IDataReader reader, int index)
        {
            ST_NetworkSNMPBandWNodes _target = (ST_NetworkSNMPBandWNodes) target;
            // A database NULL becomes a float? without a value. Otherwise GetFloat reads a
            // single-precision number, so a stored 80.5 becomes 80.5f.
            float? data = reader.IsDBNull(index) ? null : new float?(reader.GetFloat(index));
            _target._DBField_In_warning = data;
        }

        public object GetValue(object target)
        {
            ST_NetworkSNMPBandWNodes _target = (ST_NetworkSNMPBandWNodes) target;
            // Returns either null or a boxed float, never a boxed nullable. Consumers can
            // therefore test the result with a plain null check or unbox it directly to float.
            return _target.In_warning == null ? null : (object) _target.In_warning.Value;
        }

        public void SetValue(object target, object value)
        {
            ST_NetworkSNMPBandWNodes _target = (ST_NetworkSNMPBandWNodes)target;
            // A boxed float unboxes into float?, but a boxed double such as 80.5 (not 80.5f)
            // throws InvalidCastException. Passing null clears the threshold.
            _target.In_warning = value == null ? null : (float?) value;
            
        }
    }

    public class ST_NetworkSNMPBandWNodes_FA_ST_NetworkSNMPBandWNodes_In_critical : IDBColumnAccess {
        public virtual ExtendedColumn Column {
            get { return ST_NetworkSNMPBandWNodes._DBColumn_In_critical; }
        }

        public void FromReader(object target, IDataReader reader, int index)
        {
            ST_NetworkSNMPBandWNodes _target = (ST_NetworkSNMPBandWNodes) target;
            float? data = reader.IsDBNull(index) ? null : new float?(reader.GetFloat(index));
            _target._DBField_In_critical = data;
        }

        public object GetValue(object target)
        {
            ST_NetworkSNMPBandWNodes _target = (ST_NetworkSNMPBandWNodes) target;
            return _target.In_critical == null ? null : (object) _target.In_critical.Value;
        }

        public void SetValue(object target, object value)
        {
            ST_NetworkSNMPBandWNodes _target = (ST_NetworkSNMPBandWNodes)target;
            _target.In_critical = value == null ? null : (float?) value;
            
        }
    }

    public class ST_NetworkSNMPBandWNodes_FA_ST_NetworkSNMPBandWNodes_Out_warning : IDBColumnAccess {
        public virtual ExtendedColumn Column {
            get { return ST_NetworkSNMPBandWNodes._DBColumn_Out_warning; }
        }

        public void FromReader(object target, IDataReader reader, int index)
        {
            ST_NetworkSNMPBandWNodes _target = (ST_NetworkSNMPBandWNodes) target;
            float? data = reader.IsDBNull(index) ? null : new float?(reader.GetFloat(index));
            _target._DBField_Out_warning = data;
        }

        public object GetValue(object target)
        {
            ST_NetworkSNMPBandWNodes _target = (ST_NetworkSNMPBandWNodes) target;
            return _target.Out_warning == null ? null : (object) _target.Out_warning.Value;
        }

        public void SetValue(object target, object value)
        {
            ST_NetworkSNMPBandWNodes _target = (ST_NetworkSNMPBandWNodes)target;
            _target.Out_warning = value == null ? null : (float?) value;
            
        }
    }

    public class ST_NetworkSNMPBandWNodes_FA_ST_NetworkSNMPBandWNodes_Out_critical : IDBColumnAccess {
        public virtual ExtendedColumn Column {
            get { return ST_NetworkSNMPBandWNodes._DBColumn_Out_critical; }
        }

        public void FromReader(object target, IDataReader reader, int index)
        {
            ST_NetworkSNMPBandWNodes _target = (ST_NetworkSNMPBandWNodes) target;
            float? data = reader.IsDBNull(index) ? null : new float?(reader.GetFloat(index));
            _target._DBField_Out_critical = data;
        }

        public object GetValue(object target)
        {
            ST_NetworkSNMPBandWNodes _target = (ST_NetworkSNMPBandWNodes) target;
            return _target.Out_critical == null ? null : (object) _target.Out_critical.Value;
        }

        public void SetValue(object target, object value)
        {
            ST_NetworkSNMPBandWNodes _target = (ST_NetworkSNMPBandWNodes)target;
            _target.Out_critical = value == null ? null : (float?) value;
            
        }
    }

    public class ST_NetworkSNMPBandWNodes_FA_ST_NetworkSNMPBandWNodes_ShowMax : IDBColumnAccess {
        public virtual ExtendedColumn Column {
            get { return ST_NetworkSNMPBandWNodes._DBColumn_ShowMax; }
        }

        public void FromReader(object target, IDataReader reader, int index)
        {
            ST_NetworkSNMPBandWNodes _target = (ST_NetworkSNMPBandWNodes) target;
            // Non-null boolean column; no IsDBNull check is made, so each row is expected to hold
            // true or false.
            bool data = reader.GetBoolean(index);
            _target._DBField_ShowMax = data;
        }

        public object GetValue(object target)
        {
            ST_NetworkSNMPBandWNodes _target = (ST_NetworkSNMPBandWNodes) target;
            return _target.ShowMax;
        }

        public void SetValue(object target, object value)
        {
            ST_NetworkSNMPBandWNodes _target = (ST_NetworkSNMPBandWNodes)target;
            // Casting null to bool throws, so SetValue always needs a boxed bool for this column.
            _target.ShowMax = (bool) value;
            
        }
    }

    public class ST_NetworkSNMPBandWNodes_FA_ST_NetworkSNMPBandWNodes_GraphMode : IDBColumnAccess {
        public virtual ExtendedColumn Column {
            get { return ST_NetworkSNMPBandWNodes._DBColumn_GraphMode; }
        }

        public void FromReader(object target, IDataReader reader, int index)
        {
            ST_NetworkSNMPBandWNodes _target = (ST_NetworkSNMPBandWNodes) target;
            // GraphMode, Show, Device and QueriedFrom are read as non-null strings in the same way
            // as Caption.
            string data = reader.GetString(index);
            _target._DBField_GraphMode = data;
        }

        public object GetValue(object target)
        {
            ST_NetworkSNMPBandWNodes _target = (ST_NetworkSNMPBandWNodes) target;
            return _target.GraphMode;
        }

        public void SetValue(object target, object value)
        {
            ST_NetworkSNMPBandWNodes _target = (ST_NetworkSNMPBandWNodes)target;
            _target.GraphMode = (string) value;
            
        }
    }

    public class ST_NetworkSNMPBandWNodes_FA_ST_NetworkSNMPBandWNodes_Show : IDBColumnAccess {
        public virtual ExtendedColumn Column {
            get { return ST_NetworkSNMPBandWNodes._DBColumn_Show; }
        }

        public void FromReader(object target, IDataReader reader, int index)
        {
            ST_NetworkSNMPBandWNodes _target = (ST_NetworkSNMPBandWNodes) target;
            string data = reader.GetString(index);
            _target._DBField_Show = data;
        }

        public object GetValue(object target)
        {
            ST_NetworkSNMPBandWNodes _target = (ST_NetworkSNMPBandWNodes) target;
            return _target.Show;
        }

        public void SetValue(object target, object value)
        {
            ST_NetworkSNMPBandWNodes _target = (ST_NetworkSNMPBandWNodes)target;
            _target.Show = (string) value;
            
        }
    }

    public class ST_NetworkSNMPBandWNodes_FA_ST_NetworkSNMPBandWNodes_Garantie : IDBColumnAccess {
        public virtual ExtendedColumn Column {
            get { return ST_NetworkSNMPBandWNodes._DBColumn_Garantie; }
        }

        public void FromReader(object target, IDataReader reader, int index)
        {
            ST_NetworkSNMPBandWNodes _target = (ST_NetworkSNMPBandWNodes) target;
            float? data = reader.IsDBNull(index) ? null : new float?(reader.GetFloat(index));
            // Garantie is handled like the threshold columns: NULL in the row maps to a float?
            // with no value.
            _target._DBField_Garantie = data;
        }

        public object GetValue(object target)
        {
            ST_NetworkSNMPBandWNodes _target = (ST_NetworkSNMPBandWNodes) target;
            return _target.Garantie == null ? null : (object) _target.Garantie.Value;
        }

        public void SetValue(object target, object value)
        {
            ST_NetworkSNMPBandWNodes _target = (ST_NetworkSNMPBandWNodes)target;
            _target.Garantie = value == null ? null : (float?) value;
            
        }
    }

    public class ST_NetworkSNMPBandWNodes_FA_ST_NetworkSNMPBandWNodes_Schaling : IDBColumnAccess {
        public virtual ExtendedColumn Column {
            get { return ST_NetworkSNMPBandWNodes._DBColumn_Schaling; }
        }

        public void FromReader(object target, IDataReader reader, int index)
        {
            ST_NetworkSNMPBandWNodes _target = (ST_NetworkSNMPBandWNodes) target;
            // Unlike the thresholds, Schaling is a non-nullable float, so every row must carry a
            // value here.
            float data = reader.GetFloat(index);
            _target._DBField_Schaling = data;
        }

        public object GetValue(object target)
        {
            ST_NetworkSNMPBandWNodes _target = (ST_NetworkSNMPBandWNodes) target;
            return _target.Schaling;
        }

        public void SetValue(object target, object value)
        {
            ST_NetworkSNMPBandWNodes _target = (ST_NetworkSNMPBandWNodes)target;
            // Needs a boxed float; a boxed double or int throws InvalidCastException on unboxing.
            _target.Schaling = (float) value;
            
        }
    }

    public class ST_NetworkSNMPBandWNodes_FA_ST_NetworkSNMPBandWNodes_Device : IDBColumnAccess {
        public virtual ExtendedColumn Column {
            get { return ST_NetworkSNMPBandWNodes._DBColumn_Device; }
        }

        public void FromReader(object target, IDataReader reader, int index)
        {
            ST_NetworkSNMPBandWNodes _target = (ST_NetworkSNMPBandWNodes) target;
            string data = reader.GetString(index);
            _target._DBField_Device = data;
        }

        public object GetValue(object target)
        {
            ST_NetworkSNMPBandWNodes _target = (ST_NetworkSNMPBandWNodes) target;
            return _target.Device;
        }

        public void SetValue(object target, object value)
        {
            ST_NetworkSNMPBandWNodes _target = (ST_NetworkSNMPBandWNodes)target;
            _target.Device = (string) value;
            
        }
    }

    public class ST_NetworkSNMPBandWNodes_FA_ST_NetworkSNMPBandWNodes_Unit : IDBColumnAccess {
        public virtual ExtendedColumn Column {
            get { return ST_NetworkSNMPBandWNodes._DBColumn_Unit; }
        }

        public void FromReader(object target, IDataReader reader, int index)
        {
            ST_NetworkSNMPBandWNodes _target = (ST_NetworkSNMPBandWNodes) target;
            // Unlike Caption, Interface, GraphMode, Show, Device and QueriedFrom, this string
            // column accepts NULL and stores it as a null reference.
            string data = reader.IsDBNull(index) ? null : reader.GetString(index);
            _target._DBField_Unit = data;
        }

        public object GetValue(object target)
        {
            ST_NetworkSNMPBandWNodes _target = (ST_NetworkSNMPBandWNodes) target;
            return _target.Unit;
        }

        public void SetValue(object target, object value)
        {
            ST_NetworkSNMPBandWNodes _target = (ST_NetworkSNMPBandWNodes)target;
            // A null value is stored as null, matching what FromReader produces for a NULL column.
            _target.Unit = (string) value;
            
        }
    }

    public class ST_NetworkSNMPBandWNodes_FA_ST_NetworkSNMPBandWNodes_QueriedFrom : IDBColumnAccess {
        public virtual ExtendedColumn Column {
            get { return ST_NetworkSNMPBandWNodes._DBColumn_QueriedFrom; }
        }

        public void FromReader(object target, IDataReader reader, int index)
        {
            ST_NetworkSNMPBandWNodes _target = (ST_NetworkSNMPBandWNodes) target;
            string data = reader.GetString(index);
            _target._DBField_QueriedFrom = data;
        }

        public object GetValue(object target)
        {
            ST_NetworkSNMPBandWNodes _target = (ST_NetworkSNMPBandWNodes) target;
            return _target.QueriedFrom;
        }

        public void SetValue(object target, object value)
        {
            ST_NetworkSNMPBandWNodes _target = (ST_NetworkSNMPBandWNodes)target;
            _target.QueriedFrom = (string) value;
            
        }
    }

    public class ST_NetworkSNMPBandWNodes_FA_ST_NetworkSNMPBandWNodes_StatusUpdateDelay : IDBColumnAccess {
        public virtual ExtendedColumn Column {
            get { return ST_NetworkSNMPBandWNodes._DBColumn_StatusUpdateDelay; }
        }

        public void FromReader(object target, IDataReader reader, int index)
        {
            ST_NetworkSNMPBandWNodes _target = (ST_NetworkSNMPBandWNodes) target;
            // Nullable integer: NULL maps to an int? without a value, and any stored integer is
            // kept as is, so 30 becomes 30.
            int? data = reader.IsDBNull(index) ? null : new int?(reader.GetInt32(index));
            _target._DBField_StatusUpdateDelay = data;
        }

        public object GetValue(object target)
        {
            ST_NetworkSNMPBandWNodes _target = (ST_NetworkSNMPBandWNodes) target;
            // Boxes to null or to a plain int, following the same pattern as the float thresholds.
            return _target.StatusUpdateDelay == null ? null : (object) _target.StatusUpdateDelay.Value;
        }

        public void SetValue(object target, object value)
        {
            ST_NetworkSNMPBandWNodes _target = (ST_NetworkSNMPBandWNodes)target;
            // Accepts null or a boxed int; any other boxed numeric type throws
            // InvalidCastException when unboxed.
            _target.StatusUpdateDelay = value == null ? null : (int?) value;
            
        }
    }

}
