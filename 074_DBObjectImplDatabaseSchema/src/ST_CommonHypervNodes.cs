using System;
using System.Data;

namespace DBObject.Impl_DatabaseSchema {
    /// <summary>
    /// Column access class for field ST_CommonHypervNodes._DBField_Caption
    ///
    /// This class is shared amongst all Tables with a column called "Caption",
    /// which have the same column type, allow NULL and default values are equal.
    /// </summary>
    public class ST_CommonHypervNodes_FA_ST_CommonHypervNodes_Caption : EPO.Database.Sql.Objects.IDBColumnAccess {

        /// <summary>
        /// Get the column that is accessible with this IDBColumnAccess implementation.
        /// </summary>
        public virtual EPO.Database.Sql.Objects.ExtendedColumn Column {
            get {
                 return ST_CommonHypervNodes._DBColumn_Caption;
            }
        }

        /// <summary>
        /// Performs the reading of the column value from a database reader into the target object.
        /// This method is intended to be used like a static method.
        ///
        /// No try-catch is provided in this method. The caller has to care about exceptions.
        /// (They are not expected to occur.)
        /// </summary>
        /// <param name="target">Object to write read value to. (This is actually always a DBObject instance.)</param>
        /// <param name="reader">Database reader to read column value from.</param>
        /// <param name="index">Column index to read at (equal to column value index).</param>
        /// <exception>Any exception that might occur.</exception>
        public void FromReader(object target, IDataReader reader, int index) {
            // The cast assumes the target is an ST_CommonHypervNodes; any other object throws
            // InvalidCastException before the reader is touched.
            ST_CommonHypervNodes dbObject = (ST_CommonHypervNodes)target;
            // Caption is read without an IsDBNull check, so this column is expected never to hold
            // NULL. A NULL here makes GetString throw instead of yielding null.
            string data = reader.GetString(index);
            // The value goes straight into the backing field and skips the Caption setter. Loading
            // a row therefore neither marks the object dirty nor raises PropertyChanged.
            dbObject._DBField_Caption = data;
        }

        /// <summary>
        /// Gets the field value from a DBObject instance.
        /// This method is intended to be used like a static method.
        ///
        /// No try-catch is provided in this method. The caller has to care about exceptions.
        /// (They are not expected to occur.)
        /// </summary>
        /// <param name="target">Object to get the field value from. (This is actually always a DBObject instance.)</param>
        /// <exception>Any exception that might occur.</exception>
        public object GetValue(object target) {
            ST_CommonHypervNodes dbObject = (ST_CommonHypervNodes)target;
            // This reads through the public property rather than the field, so any override of
            // Caption in the base type is honoured.
            return dbObject.Caption;
        }

        /// <summary>
        /// Sets a field of a DBObject instance to a given value.
        /// This method is intended to be used like a static method.
        /// </summary>
        /// <param name="target">Object to set the field for. (This is actually always a DBObject instance.)</param>
        /// <param name="value">Value to set the field to.</param>
        /// <exception>Any exception that might occur.</exception>
        public void SetValue(object target, object value) {
            ST_CommonHypervNodes dbObject = (ST_CommonHypervNodes)target;
            // This goes through the property setter, unlike FromReader, so a real change marks the
            // object dirty and notifies listeners. A value that is not a string throws
            // InvalidCastException; null passes the cast.
            dbObject.Caption = (string)value;
        }
    }

    /// <summary>
    /// Column access class for field ST_CommonHypervNodes._DBField_Device
    ///
    /// This class is shared amongst all Tables with a column called "Device",
    /// which have the same column type, allow NULL and default values are equal.
    /// </summary>
    public class ST_CommonHypervNodes_FA_ST_CommonHypervNodes_Device : EPO.Database.Sql.Objects.IDBColumnAccess {

        /// <summary>
        /// Get the column that is accessible with this IDBColumnAccess implementation.
        /// </summary>
        public virtual EPO.Database.Sql.Objects.ExtendedColumn Column {
            get {
                 return ST_CommonHypervNodes._DBColumn_Device;
            }
        }

        /// <summary>
        /// Performs the reading of the column value from a database reader into the target object.
        /// This method is intended to be used like a static method.
        ///
        /// No try-catch is provided in this method. The caller has to care about exceptions.
        /// (They are not expected to occur.)
        /// </summary>
        /// <param name="target">Object to write read value to. (This is actually always a DBObject instance.)</param>
        /// <param name="reader">Database reader to read column value from.</param>
        /// <param name="index">Column index to read at (equal to column value index).</param>
        /// <exception>Any exception that might occur.</exception>
        public void FromReader(object target, IDataReader reader, int index) {
            ST_CommonHypervNodes dbObject = (ST_CommonHypervNodes)target;
            // Device is read with no NULL check, like Caption. A NULL in this column makes
            // GetString throw.
            string data = reader.GetString(index);
            // Writing the field directly keeps a freshly loaded object clean, with no dirty flag
            // and no change notification.
            dbObject._DBField_Device = data;
        }

        /// <summary>
        /// Gets the field value from a DBObject instance.
        /// This method is intended to be used like a static method.
        ///
        /// No try-catch is provided in this method. The caller has to care about exceptions.
        /// (They are not expected to occur.)
        /// </summary>
        /// <param name="target">Object to get the field value from. (This is actually always a DBObject instance.)</param>
        /// <exception>Any exception that might occur.</exception>
        public object GetValue(object target) {
            ST_CommonHypervNodes dbObject = (ST_CommonHypervNodes)target;
            return dbObject.Device;
        }

        /// <summary>
        /// Sets a field of a DBObject instance to a given value.
        /// This method is intended to be used like a static method.
        /// </summary>
        /// <param name="target">Object to set the field for. (This is actually always a DBObject instance.)</param>
        /// <param name="value">Value to set the field to.</param>
        /// <exception>Any exception that might occur.</exception>
        public void SetValue(object target, object value) {
            ST_CommonHypervNodes dbObject = (ST_CommonHypervNodes)target;
            // Unlike the loader, this setter path marks the object dirty on a real change.
            dbObject.Device = (string)value;
        }
    }

    /// <summary>
    /// Column access class for field ST_CommonHypervNodes._DBField_Server
    ///
    /// This class is shared amongst all Tables with a column called "Server",
    /// which have the same column type, allow NULL and default values are equal.
    /// </summary>
    public class ST_CommonHypervNodes_FA_ST_CommonHypervNodes_Server : EPO.Database.Sql.Objects.IDBColumnAccess {

        /// <summary>
        /// Get the column that is accessible with this IDBColumnAccess implementation.
        /// </summary>
        public virtual EPO.Database.Sql.Objects.ExtendedColumn Column {
            get {
                 return ST_CommonHypervNodes._DBColumn_Server;
            }
        }

        /// <summary>
        /// Performs the reading of the column value from a database reader into the target object.
        /// This method is intended to be used like a static method.
        ///
        /// No try-catch is provided in this method. The caller has to care about exceptions.
        /// (They are not expected to occur.)
        /// </summary>
        /// <param name="target">Object to write read value to. (This is actually always a DBObject instance.)</param>
        /// <param name="reader">Database reader to read column value from.</param>
        /// <param name="index">Column index to read at (equal to column value index).</param>
        /// <exception>Any exception that might occur.</exception>
        public void FromReader(object target, IDataReader reader, int index) {
            ST_CommonHypervNodes dbObject = (ST_CommonHypervNodes)target;
            string data;
            // Server allows NULL. The check has to come before GetString, because GetString cannot
            // return a database NULL.
            if (reader.IsDBNull(index)) {
                data = null;
            } else {
                data = reader.GetString(index);
            }
            // A NULL row value is stored as a C# null, so callers see null rather than
            // DBNull.Value.
            dbObject._DBField_Server = data;
        }

        /// <summary>
        /// Gets the field value from a DBObject instance.
        /// This method is intended to be used like a static method.
        ///
        /// No try-catch is provided in this method. The caller has to care about exceptions.
        /// (They are not expected to occur.)
        /// </summary>
        /// <param name="target">Object to get the field value from. (This is actually always a DBObject instance.)</param>
        /// <exception>Any exception that might occur.</exception>
        public object GetValue(object target) {
            ST_CommonHypervNodes dbObject = (ST_CommonHypervNodes)target;
            return dbObject.Server;
        }

        /// <summary>
        /// Sets a field of a DBObject instance to a given value.
        /// This method is intended to be used like a static method.
        /// </summary>
        /// <param name="target">Object to set the field for. (This is actually always a DBObject instance.)</param>
        /// <param name="value">Value to set the field to.</param>
        /// <exception>Any exception that might occur.</exception>
        public void SetValue(object target, object value) {
            ST_CommonHypervNodes dbObject = (ST_CommonHypervNodes)target;
            // A null value passes the string cast and clears the field. It goes through the
            // property, so clearing also marks the object dirty.
            dbObject.Server = (string)value;
        }
    }

    /// <summary>
    /// Column access class for field ST_CommonHypervNodes._DBField_VirtualMachine
    ///
    /// This class is shared amongst all Tables with a column called "VirtualMachine",
    /// which have the same column type, allow NULL and default values are equal.
    /// </summary>
    public class ST_CommonHypervNodes_FA_ST_CommonHypervNodes_VirtualMachine : EPO.Database.Sql.Objects.IDBColumnAccess {

        /// <summary>
        /// Get the column that is accessible with this IDBColumnAccess implementation.
        /// </summary>
        public virtual EPO.Database.Sql.Objects.ExtendedColumn Column {
            get {
                 return ST_CommonHypervNodes._DBColumn_VirtualMachine;
            }
        }

        /// <summary>
        /// Performs the reading of the column value from a database reader into the target object.
        /// This method is intended to be used like a static method.
        ///
        /// No try-catch is provided in this method. The caller has to care about exceptions.
        /// (They are not expected to occur.)
        /// </summary>
        /// <param name="target">Object to write read value to. (This is actually always a DBObject instance.)</param>
        /// <param name="reader">Database reader to read column value from.</param>
        /// <param name="index">Column index to read at (equal to column value index).</param>
        /// <exception>Any exception that might occur.</exception>
        public void FromReader(object target, IDataReader reader, int index) {
            ST_CommonHypervNodes dbObject = (ST_CommonHypervNodes)target;
            string data;
            // VirtualMachine allows NULL, so it gets the same guard as Server before GetString.
            if (reader.IsDBNull(index)) {
                data = null;
            } else {
                data = reader.GetString(index);
            }
            // The field is set directly so that loading never counts as a user change.
            dbObject._DBField_VirtualMachine = data;
        }

        /// <summary>
        /// Gets the field value from a DBObject instance.
        /// This method is intended to be used like a static method.
        ///
        /// No try-catch is provided in this method. The caller has to care about exceptions.
        /// (They are not expected to occur.)
        /// </summary>
        /// <param name="target">Object to get the field value from. (This is actually always a DBObject instance.)</param>
        /// <exception>Any exception that might occur.</exception>
        public object GetValue(object target) {
            ST_CommonHypervNodes dbObject = (ST_CommonHypervNodes)target;
            return dbObject.VirtualMachine;
        }

        /// <summary>
        /// Sets a field of a DBObject instance to a given value.
        /// This method is intended to be used like a static method.
        /// </summary>
        /// <param name="target">Object to set the field for. (This is actually always a DBObject instance.)</param>
        /// <param name="value">Value to set the field to.</param>
        /// <exception>Any exception that might occur.</exception>
        public void SetValue(object target, object value) {
            ST_CommonHypervNodes dbObject = (ST_CommonHypervNodes)target;
            // A null here passes the cast and clears the value through the setter.
            dbObject.VirtualMachine = (string)value;
        }
    }

    /// <summary>
    /// Column access class for field ST_CommonHypervNodes._DBField_Warning
    ///
    /// This class is shared amongst all Tables with a column called "Warning",
    /// which have the same column type, allow NULL and default values are equal.
    /// </summary>
    public class ST_CommonHypervNodes_FA_ST_CommonHypervNodes_Warning : EPO.Database.Sql.Objects.IDBColumnAccess {

        /// <summary>
        /// Get the column that is accessible with this IDBColumnAccess implementation.
        /// </summary>
        public virtual EPO.Database.Sql.Objects.ExtendedColumn Column {
            get {
                 return ST_CommonHypervNodes._DBColumn_Warning;
            }
        }

        /// <summary>
        /// Performs the reading of the column value from a database reader into the target object.
        /// This method is intended to be used like a static method.
        ///
        /// No try-catch is provided in this method. The caller has to care about exceptions.
        /// (They are not expected to occur.)
        /// </summary>
        /// <param name="target">Object to write read value to. (This is actually always a DBObject instance.)</param>
        /// <param name="reader">Database reader to read column value from.</param>
        /// <param name="index">Column index to read at (equal to column value index).</param>
        /// <exception>Any exception that might occur.</exception>
        public void FromReader(object target, IDataReader reader, int index) {
            ST_CommonHypervNodes dbObject = (ST_CommonHypervNodes)target;
            Nullable<float> data;
            // Warning is a nullable REAL-style column. NULL maps to a float? without a value,
            // which is not 0, so an unset threshold stays distinct from a threshold of zero.
            if (reader.IsDBNull(index)) {
                data = null;
            } else {
                // GetFloat expects a single-precision column. A column the provider reports as
                // another numeric type can make this read throw rather than convert.
                data = new Nullable<float>( reader.GetFloat(index) );
            }
            // Assigning the field directly skips any dirty marking or notification tied to the
            // Warning property.
            dbObject._DBField_Warning = data;
        }

        /// <summary>
        /// Gets the field value from a DBObject instance.
        /// This method is intended to be used like a static method.
        ///
        /// No try-catch is provided in this method. The caller has to care about exceptions.
        /// (They are not expected to occur.)
        /// </summary>
        /// <param name="target">Object to get the field value from. (This is actually always a DBObject instance.)</param>
        /// <exception>Any exception that might occur.</exception>
        public object GetValue(object target) {
            ST_CommonHypervNodes dbObject = (ST_CommonHypervNodes)target;
            // An unset threshold comes back as a plain null rather than a boxed empty float?, so
            // callers only need to test for null.
            if ( ! dbObject.Warning.HasValue ) {
                return null;
            }
            // A set value is returned boxed as float. For example, 80.5f comes back as a boxed
            // float 80.5, which unboxes later only as float or float?.
            return dbObject.Warning.Value;
        }

        /// <summary>
        /// Sets a field of a DBObject instance to a given value.
        /// This method is intended to be used like a static method.
        /// </summary>
        /// <param name="target">Object to set the field for. (This is actually always a DBObject instance.)</param>
        /// <param name="value">Value to set the field to.</param>
        /// <exception>Any exception that might occur.</exception>
        public void SetValue(object target, object value) {
            ST_CommonHypervNodes dbObject = (ST_CommonHypervNodes)target;
            // The null test comes first so that clearing the threshold is explicit. The cast below
            // would also accept null.
            if ( value == null ) {
                dbObject.Warning = null;
            } else {
                // Unboxing only succeeds for a boxed float or float?. A boxed double such as 80.5
                // throws InvalidCastException, even though its value fits.
                dbObject.Warning = (Nullable<float>)value;
            }
        }
    }

    /// <summary>
    /// Column access class for field ST_CommonHypervNodes._DBField_Critical
    ///
    /// This class is shared amongst all Tables with a column called "Critical",
    /// which have the same column type, allow NULL and default values are equal.
    /// </summary>
    public class ST_CommonHypervNodes_FA_ST_CommonHypervNodes_Critical : EPO.Database.Sql.Objects.IDBColumnAccess {

        /// <summary>
        /// Get the column that is accessible with this IDBColumnAccess implementation.
        /// </summary>
        public virtual EPO.Database.Sql.Objects.ExtendedColumn Column {
            get {
                 return ST_CommonHypervNodes._DBColumn_Critical;
            }
        }

        /// <summary>
        /// Performs the reading of the column value from a database reader into the target object.
        /// This method is intended to be used like a static method.
        ///
        /// No try-catch is provided in this method. The caller has to care about exceptions.
        /// (They are not expected to occur.)
        /// </summary>
        /// <param name="target">Object to write read value to. (This is actually always a DBObject instance.)</param>
        /// <param name="reader">Database reader to read column value from.</param>
        /// <param name="index">Column index to read at (equal to column value index).</param>
        /// <exception>Any exception that might occur.</exception>
        public void FromReader(object target, IDataReader reader, int index) {
            ST_CommonHypervNodes dbObject = (ST_CommonHypervNodes)target;
            Nullable<float> data;
            // Critical allows NULL. An empty threshold must stay null rather than read as 0, which
            // would be a real limit.
            if (reader.IsDBNull(index)) {
                data = null;
            } else {
                // GetFloat requires the column to be single-precision. There is no conversion from
                // other numeric types.
                data = new Nullable<float>( reader.GetFloat(index) );
            }
            // The direct field write keeps a loaded row from appearing modified.
            dbObject._DBField_Critical = data;
        }

        /// <summary>
        /// Gets the field value from a DBObject instance.
        /// This method is intended to be used like a static method.
        ///
        /// No try-catch is provided in this method. The caller has to care about exceptions.
        /// (They are not expected to occur.)
        /// </summary>
        /// <param name="target">Object to get the field value from. (This is actually always a DBObject instance.)</param>
        /// <exception>Any exception that might occur.</exception>
        public object GetValue(object target) {
            ST_CommonHypervNodes dbObject = (ST_CommonHypervNodes)target;
            // A missing Critical value is reported as null, never as 0.
            if ( ! dbObject.Critical.HasValue ) {
                return null;
            }
            // The float is returned boxed, so it must be unboxed as float or float?, not as
            // double.
            return dbObject.Critical.Value;
        }

        /// <summary>
        /// Sets a field of a DBObject instance to a given value.
        /// This method is intended to be used like a static method.
        /// </summary>
        /// <param name="target">Object to set the field for. (This is actually always a DBObject instance.)</param>
        /// <param name="value">Value to set the field to.</param>
        /// <exception>Any exception that might occur.</exception>
        public void SetValue(object target, object value) {
            ST_CommonHypervNodes dbObject = (ST_CommonHypervNodes)target;
            // Passing null clears the threshold through the setter, which marks the object dirty
            // if a value had been set.
            if ( value == null ) {
                dbObject.Critical = null;
            } else {
                // The unbox fails for anything but a boxed float or float?. For example, a boxed
                // int 90 throws here.
                dbObject.Critical = (Nullable<float>)value;
            }
        }
    }

    /// <summary>
    /// Column access class for field ST_CommonHypervNodes._DBField_Value2Display
    ///
    /// This class is shared amongst all Tables with a column called "Value2Display",
    /// which have the same column type, allow NULL and default values are equal.
    /// </summary>
    public class ST_CommonHypervNodes_FA_ST_CommonHypervNodes_Value2Display : EPO.Database.Sql.Objects.IDBColumnAccess {

        /// <summary>
        /// Get the column that is accessible with this IDBColumnAccess implementation.
        /// </summary>
        public virtual EPO.Database.Sql.Objects.ExtendedColumn Column {
            get {
                 return ST_CommonHypervNodes._DBColumn_Value2Display;
            }
        }

        /// <summary>
        /// Performs the reading of the column value from a database reader into the target object.
        /// This method is intended to be used like a static method.
        ///
        /// No try-catch is provided in this method. The caller has to care about exceptions.
        /// (They are not expected to occur.)
        /// </summary>
        /// <param name="target">Object to write read value to. (This is actually always a DBObject instance.)</param>
        /// <param name="reader">Database reader to read column value from.</param>
        /// <param name="index">Column index to read at (equal to column value index).</param>
        /// <exception>Any exception that might occur.</exception>
        public void FromReader(object target, IDataReader reader, int index) {
            ST_CommonHypervNodes dbObject = (ST_CommonHypervNodes)target;
            // Value2Display is read without a NULL guard, so the column is expected to be
            // non-null; a NULL makes GetString throw.
            string data = reader.GetString(index);
            // Loading writes the field, bypassing the property's change tracking.
            dbObject._DBField_Value2Display = data;
        }

        /// <summary>
        /// Gets the field value from a DBObject instance.
        /// This method is intended to be used like a static method.
        ///
        /// No try-catch is provided in this method. The caller has to care about exceptions.
        /// (They are not expected to occur.)
        /// </summary>
        /// <param name="target">Object to get the field value from. (This is actually always a DBObject instance.)</param>
        /// <exception>Any exception that might occur.</exception>
        public object GetValue(object target) {
            ST_CommonHypervNodes dbObject = (ST_CommonHypervNodes)target;
            return dbObject.Value2Display;
        }

        /// <summary>
        /// Sets a field of a DBObject instance to a given value.
        /// This method is intended to be used like a static method.
        /// </summary>
        /// <param name="target">Object to set the field for. (This is actually always a DBObject instance.)</param>
        /// <param name="value">Value to set the field to.</param>
        /// <exception>Any exception that might occur.</exception>
        public void SetValue(object target, object value) {
            ST_CommonHypervNodes dbObject = (ST_CommonHypervNodes)target;
            // Through the property, so an assignment equal to the current string changes nothing
            // and raises nothing.
            dbObject.Value2Display = (string)value;
        }
    }

    /// <summary>
    /// Column access class for field ST_CommonHypervNodes._DBField_LowerWarning
    ///
    /// This class is shared amongst all Tables with a column called "LowerWarning",
    /// which have the same column type, allow NULL and default values are equal.
    /// </summary>
    public class ST_CommonHypervNodes_FA_ST_CommonHypervNodes_LowerWarning : EPO.Database.Sql.Objects.IDBColumnAccess {

        /// <summary>
        /// Get the column that is accessible with this IDBColumnAccess implementation.
        /// </summary>
        public virtual EPO.Database.Sql.Objects.ExtendedColumn Column {
            get {
                 return ST_CommonHypervNodes._DBColumn_LowerWarning;
            }
        }

        /// <summary>
        /// Performs the reading of the column value from a database reader into the target object.
        /// This method is intended to be used like a static method.
        ///
        /// No try-catch is provided in this method. The caller has to care about exceptions.
        /// (They are not expected to occur.)
        /// </summary>
        /// <param name="target">Object to write read value to. (This is actually always a DBObject instance.)</param>
        /// <param name="reader">Database reader to read column value from.</param>
        /// <param name="index">Column index to read at (equal to column value index).</param>
        /// <exception>Any exception that might occur.</exception>
        public void FromReader(object target, IDataReader reader, int index) {
            ST_CommonHypervNodes dbObject = (ST_CommonHypervNodes)target;
            Nullable<float> data;
            // LowerWarning allows NULL. Without the guard, GetFloat would throw on an unset lower
            // threshold.
            if (reader.IsDBNull(index)) {
                data = null;
            } else {
                // Only single-precision columns read cleanly through GetFloat.
                data = new Nullable<float>( reader.GetFloat(index) );
            }
            // The field write keeps loading from counting as an edit.
            dbObject._DBField_LowerWarning = data;
        }

        /// <summary>
        /// Gets the field value from a DBObject instance.
        /// This method is intended to be used like a static method.
        ///
        /// No try-catch is provided in this method. The caller has to care about exceptions.
        /// (They are not expected to occur.)
        /// </summary>
        /// <param name="target">Object to get the field value from. (This is actually always a DBObject instance.)</param>
        /// <exception>Any exception that might occur.</exception>
        public object GetValue(object target) {
            ST_CommonHypervNodes dbObject = (ST_CommonHypervNodes)target;
            // An unset lower threshold is returned as null, not as 0.
            if ( ! dbObject.LowerWarning.HasValue ) {
                return null;
            }
            // The result is a boxed float, to be unboxed as float or float?.
            return dbObject.LowerWarning.Value;
        }

        /// <summary>
        /// Sets a field of a DBObject instance to a given value.
        /// This method is intended to be used like a static method.
        /// </summary>
        /// <param name="target">Object to set the field for. (This is actually always a DBObject instance.)</param>
        /// <param name="value">Value to set the field to.</param>
        /// <exception>Any exception that might occur.</exception>
        public void SetValue(object target, object value) {
            ST_CommonHypervNodes dbObject = (ST_CommonHypervNodes)target;
            // A null argument clears LowerWarning through the setter.
            if ( value == null ) {
                dbObject.LowerWarning = null;
            } else {
                // Unboxing to float? accepts only a boxed float or float?; other numeric boxes
                // throw.
                dbObject.LowerWarning = (Nullable<float>)value;
            }
        }
    }

    /// <summary>
    /// Column access class for field ST_CommonHypervNodes._DBField_LowerCritical
    ///
    /// This class is shared amongst all Tables with a column called "LowerCritical",
    /// which have the same column type, allow NULL and default values are equal.
    /// </summary>
    public class ST_CommonHypervNodes_FA_ST_CommonHypervNodes_LowerCritical : EPO.Database.Sql.Objects.IDBColumnAccess {

        /// <summary>
        /// Get the column that is accessible with this IDBColumnAccess implementation.
        /// </summary>
        public virtual EPO.Database.Sql.Objects.ExtendedColumn Column {
            get {
                 return ST_CommonHypervNodes._DBColumn_LowerCritical;
            }
        }

        /// <summary>
        /// Performs the reading of the column value from a database reader into the target object.
        /// This method is intended to be used like a static method.
        ///
        /// No try-catch is provided in this method. The caller has to care about exceptions.
        /// (They are not expected to occur.)
        /// </summary>
        /// <param name="target">Object to write read value to. (This is actually always a DBObject instance.)</param>
        /// <param name="reader">Database reader to read column value from.</param>
        /// <param name="index">Column index to read at (equal to column value index).</param>
        /// <exception>Any exception that might occur.</exception>
        public void FromReader(object target, IDataReader reader, int index) {
            ST_CommonHypervNodes dbObject = (ST_CommonHypervNodes)target;
            Nullable<float> data;
            // LowerCritical allows NULL and follows the same null-to-empty rule as the other
            // thresholds.
            if (reader.IsDBNull(index)) {
                data = null;
            } else {
                // The value must be stored as single precision for GetFloat to succeed.
                data = new Nullable<float>( reader.GetFloat(index) );
            }
            // Set directly, so a freshly read object stays clean.
            dbObject._DBField_LowerCritical = data;
        }

        /// <summary>
        /// Gets the field value from a DBObject instance.
        /// This method is intended to be used like a static method.
        ///
        /// No try-catch is provided in this method. The caller has to care about exceptions.
        /// (They are not expected to occur.)
        /// </summary>
        /// <param name="target">Object to get the field value from. (This is actually always a DBObject instance.)</param>
        /// <exception>Any exception that might occur.</exception>
        public object GetValue(object target) {
            ST_CommonHypervNodes dbObject = (ST_CommonHypervNodes)target;
            // A missing LowerCritical is reported as null rather than zero.
            if ( ! dbObject.LowerCritical.HasValue ) {
                return null;
            }
            // The value is returned boxed as float.
            return dbObject.LowerCritical.Value;
        }

        /// <summary>
        /// Sets a field of a DBObject instance to a given value.
        /// This method is intended to be used like a static method.
        /// </summary>
        /// <param name="target">Object to set the field for. (This is actually always a DBObject instance.)</param>
        /// <param name="value">Value to set the field to.</param>
        /// <exception>Any exception that might occur.</exception>
        public void SetValue(object target, object value) {
            ST_CommonHypervNodes dbObject = (ST_CommonHypervNodes)target;
            // Null clears the value through the property setter.
            if ( value == null ) {
                dbObject.LowerCritical = null;
            } else {
                // A boxed double or int throws InvalidCastException here; only float or float?
                // unboxes.
                dbObject.LowerCritical = (Nullable<float>)value;
            }
        }
    }

    /// <summary>
    /// Column access class for field ST_CommonHypervNodes._DBField_StatusUpdateDelay
    ///
    /// This class is shared amongst all Tables with a column called "StatusUpdateDelay",
    /// which have the same column type, allow NULL and default values are equal.
    /// </summary>
    public class ST_CommonHypervNodes_FA_ST_CommonHypervNodes_StatusUpdateDelay : EPO.Database.Sql.Objects.IDBColumnAccess {

        /// <summary>
        /// Get the column that is accessible with this IDBColumnAccess implementation.
        /// </summary>
        public virtual EPO.Database.Sql.Objects.ExtendedColumn Column {
            get {
                 return ST_CommonHypervNodes._DBColumn_StatusUpdateDelay;
            }
        }

        /// <summary>
        /// Performs the reading of the column value from a database reader into the target object.
        /// This method is intended to be used like a static method.
        ///
        /// No try-catch is provided in this method. The caller has to care about exceptions.
        /// (They are not expected to occur.)
        /// </summary>
        /// <param name="target">Object to write read value to. (This is actually always a DBObject instance.)</param>
        /// <param name="reader">Database reader to read column value from.</param>
        /// <param name="index">Column index to read at (equal to column value index).</param>
        /// <exception>Any exception that might occur.</exception>
        public void FromReader(object target, IDataReader reader, int index) {
            ST_CommonHypervNodes dbObject = (ST_CommonHypervNodes)target;
            Nullable<int> data;
            // StatusUpdateDelay allows NULL, and null stays distinct from a delay of 0.
            if (reader.IsDBNull(index)) {
                data = null;
            } else {
                // GetInt32 expects a 32-bit integer column. A wider integer type can make this
                // read throw.
                data = new Nullable<int>( reader.GetInt32(index) );
            }
            // The direct field write avoids dirty marking during load.
            dbObject._DBField_StatusUpdateDelay = data;
        }

        /// <summary>
        /// Gets the field value from a DBObject instance.
        /// This method is intended to be used like a static method.
        ///
        /// No try-catch is provided in this method. The caller has to care about exceptions.
        /// (They are not expected to occur.)
        /// </summary>
        /// <param name="target">Object to get the field value from. (This is actually always a DBObject instance.)</param>
        /// <exception>Any exception that might occur.</exception>
        public object GetValue(object target) {
            ST_CommonHypervNodes dbObject = (ST_CommonHypervNodes)target;
            // No delay is reported as null, not 0.
            if ( ! dbObject.StatusUpdateDelay.HasValue ) {
                return null;
            }
            // The result is a boxed int, to be unboxed as int or int?. A boxed long such as 30L
            // would not unbox as int.
            return dbObject.StatusUpdateDelay.Value;
        }

        /// <summary>
        /// Sets a field of a DBObject instance to a given value.
        /// This method is intended to be used like a static method.
        /// </summary>
        /// <param name="target">Object to set the field for. (This is actually always a DBObject instance.)</param>
        /// <param name="value">Value to set the field to.</param>
        /// <exception>Any exception that might occur.</exception>
        public void SetValue(object target, object value) {
            ST_CommonHypervNodes dbObject = (ST_CommonHypervNodes)target;
            // Null clears the delay through the setter.
            if ( value == null ) {
                dbObject.StatusUpdateDelay = null;
            } else {
                // Only a boxed int or int? unboxes here. For example, a boxed long 30L throws
                // InvalidCastException.
                dbObject.StatusUpdateDelay = (Nullable<int>)value;
            }
        }
    }
}
