using System;
using System.Data;

namespace DBObject.Impl_DatabaseSchema {
    /// <summary>
    /// Instances are marked serializable, so every field declared below becomes part of the
    /// serialized form.
    /// </summary>
    [Serializable]
    [EPO.Framework.Objects.ShortTypeName("DatabaseSchema.ST_CommonICMPPingNodes")]
    public sealed class ST_CommonICMPPingNodes : DatabaseSchema.ST_CommonICMPPingNodes {
        internal int _DBField_Id;

        internal string _DBField_Caption;

        internal string _DBField_From;

        internal string _DBField_To;

        /// <summary>
        /// Null means no Warning threshold is set. It is kept apart from 0, which is a real
        /// threshold.
        /// </summary>
        internal Nullable<float> _DBField_Warning;

        internal Nullable<float> _DBField_Critical;

        internal Nullable<int> _DBField_StatusUpdateDelay;

        internal string _DBField_Display;

        [EPO.Framework.Objects.Field]
        public override int Id {
            get {
                return _DBField_Id;
            }
            set
            {
                // An equal value returns early, so assigning the same Id never marks the object
                // dirty or raises a notification. UpdateAllForeignKeys relies on this setter when
                // it swaps in a real id.
                if (_DBField_Id == value) return;
                _DBField_Id = value;
                // The dirty flag is set before the notification, so a listener reacting to the
                // event already sees the object as modified.
                SetDirty();
                NotifyPropertyChanged("Id");
            }
        }

        [EPO.Framework.Objects.Field]
        public override string Caption {
            get {
                return _DBField_Caption;
            }
            set
            {
                // object.Equals treats two nulls as equal and compares strings by content. Setting
                // null over null, or "a" over an equal "a", does nothing.
                if (object.Equals(_DBField_Caption, value)) return;
                _DBField_Caption = value;
                SetDirty();
                NotifyPropertyChanged("Caption");
            }
        }

        [EPO.Framework.Objects.Field]
        public override string From {
            get {
                return _DBField_From;
            }
            set
            {
                // The equality test stops a repeated assignment of the same From value from
                // dirtying the object.
                if (object.Equals(_DBField_From, value)) return;
                _DBField_From = value;
                SetDirty();
                NotifyPropertyChanged("From");
            }
        }

        [EPO.Framework.Objects.Field]
        public override string To {
            get {
                return _DBField_To;
            }
            set
            {
                // As for From, an unchanged To value leaves the dirty flag and the listeners
                // alone.
                if (object.Equals(_DBField_To, value)) return;
                _DBField_To = value;
                SetDirty();
                NotifyPropertyChanged("To");
            }
        }

        [EPO.Framework.Objects.Field]
        public override Nullable<float> Warning {
            get {
                return _DBField_Warning;
            }
            set
            {
                // The nullable values are boxed for object.Equals, so null equals null and 5f
                // equals 5f. Only a real change goes further.
                if (object.Equals(_DBField_Warning, value)) return;
                // HasWarning must be captured before the field changes, because afterwards it
                // already reflects the new value and a flip could not be detected.
                bool oldWarning = HasWarning;
                _DBField_Warning = value;
                SetDirty();
                NotifyPropertyChanged("Warning");
                // HasWarning is notified only when it flips. For example, null to 5 raises both
                // Warning and HasWarning, while 5 to 6 raises only Warning.
                if (oldWarning == HasWarning) return;
                NotifyPropertyChanged("HasWarning");
            }
        }

        [EPO.Framework.Objects.Field]
        public override Nullable<float> Critical {
            get {
                return _DBField_Critical;
            }
            set
            {
                if (object.Equals(_DBField_Critical, value)) return;
                // The old HasCritical state is taken before the assignment so the comparison after
                // it can detect a flip.
                bool oldCritical = HasCritical;
                _DBField_Critical = value;
                SetDirty();
                NotifyPropertyChanged("Critical");
                // HasCritical is raised only when the state changes. Going from 10 to null raises
                // both notifications, while 10 to 12 raises only Critical.
                if (oldCritical == HasCritical) return;
                NotifyPropertyChanged("HasCritical");
            }
        }

        [EPO.Framework.Objects.Field]
        public override Nullable<int> StatusUpdateDelay {
            get {
                return _DBField_StatusUpdateDelay;
            }
            set
            {
                if (object.Equals(_DBField_StatusUpdateDelay, value)) return;
                // The old HasStatusUpdateDelay state is read before the write, for the same flip
                // detection as Warning and Critical.
                bool oldStatusUpdateDelay = HasStatusUpdateDelay;
                _DBField_StatusUpdateDelay = value;
                SetDirty();
                NotifyPropertyChanged("StatusUpdateDelay");
                // A change from 30 to 60 raises only StatusUpdateDelay. A change from null to 30
                // also raises HasStatusUpdateDelay.
                if (oldStatusUpdateDelay == HasStatusUpdateDelay) return;
                NotifyPropertyChanged("HasStatusUpdateDelay");
            }
        }

        [EPO.Framework.Objects.Field]
        public override string Display {
            get {
                return _DBField_Display;
            }
            set
            {
                // A Display value equal to the current one leaves the object untouched.
                if (object.Equals(_DBField_Display, value)) return;
                _DBField_Display = value;
                SetDirty();
                NotifyPropertyChanged("Display");
            }
        }

        /// <summary>
        /// This maps a query column to its accessor. The columns are compared with Equals against
        /// the static column fields, a new accessor instance is created on every call, and a column
        /// of another table, or an unknown one, yields null, so callers must handle a null result.
        /// </summary>
        public override EPO.Database.Sql.Objects.IDBColumnAccess GetColumnAccess(EPO.Database.Sql.Queries.Column c) {
            if ((_DBColumn_Id).Equals(c)) {
                return new ST_CommonICMPPingNodes_FA_ST_CommonICMPPingNodes_Id();
            }
            if ((_DBColumn_Caption).Equals(c)) {
                return new ST_CommonICMPPingNodes_FA_ST_CommonICMPPingNodes_Caption();
            }
            if ((_DBColumn_From).Equals(c)) {
                return new ST_CommonICMPPingNodes_FA_ST_CommonICMPPingNodes_From();
            }
            if ((_DBColumn_To).Equals(c)) {
                return new ST_CommonICMPPingNodes_FA_ST_CommonICMPPingNodes_To();
            }
            if ((_DBColumn_Warning).Equals(c)) {
                return new ST_CommonICMPPingNodes_FA_ST_CommonICMPPingNodes_Warning();
            }
            if ((_DBColumn_Critical).Equals(c)) {
                return new ST_CommonICMPPingNodes_FA_ST_CommonICMPPingNodes_Critical();
            }
            if ((_DBColumn_StatusUpdateDelay).Equals(c)) {
                return new ST_CommonICMPPingNodes_FA_ST_CommonICMPPingNodes_StatusUpdateDelay();
            }
            if ((_DBColumn_Display).Equals(c)) {
                return new ST_CommonICMPPingNodes_FA_ST_CommonICMPPingNodes_Display();
            }
            return null;
        }

        public override bool UpdateAllForeignKeys(EPO.Interfaces.Database.IDTracer idTracer) {
            // The base class updates its own keys first, and its result is carried forward. A
            // failure there still lets this object try its Id, but the method returns false.
            bool success =  base.UpdateAllForeignKeys(idTracer);
            int realId;

            {
                // A newly created row may carry a temporary id until it is saved. Only such fake
                // ids are replaced here; a real id is left as it is.
                int fakeId = this.Id;
                if (EPO.Interfaces.Database.IDTracer.IsFakeId(fakeId)) {
                    // search for real id
                    if (idTracer.IsRealIdKnown(fakeId, out realId)) {
                        // The swap goes through the Id setter, so it marks the object dirty and
                        // raises PropertyChanged for Id.
                        this.Id = realId;
                    } else {
                        // When no real id is known yet, the fake id stays in place and the method
                        // reports failure, so the caller can retry once the id becomes known.
                        success = false;
                    }
                }
            }

            return success;
        }

        /// <summary>
        /// These column handles are resolved once, when the type is initialized. The table and
        /// column names must match the schema lookup done by FindColumn, because every accessor and
        /// GetColumnAccess compare against these instances.
        /// </summary>
        internal static EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_Id = FindColumn("ST_CommonICMPPingNodes", "Id");

        internal static EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_Caption = FindColumn("ST_CommonICMPPingNodes", "Caption");

        internal static EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_From = FindColumn("ST_CommonICMPPingNodes", "From");

        internal static EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_To = FindColumn("ST_CommonICMPPingNodes", "To");

        internal static EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_Warning = FindColumn("ST_CommonICMPPingNodes", "Warning");

        internal static EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_Critical = FindColumn("ST_CommonICMPPingNodes", "Critical");

        internal static EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_StatusUpdateDelay = FindColumn("ST_CommonICMPPingNodes", "StatusUpdateDelay");

        internal static EPO.Database.Sql.Objects.ExtendedColumn _DBColumn_Display = FindColumn("ST_CommonICMPPingNodes", "Display");


    }

    /// <summary>
    /// Column access class for field ST_CommonICMPPingNodes._DBField_Id
    ///
    /// This class is shared amongst all Tables with a column called "Id",
    /// which have the same column type, allow NULL and default values are equal.
    /// </summary>
    public class ST_CommonICMPPingNodes_FA_ST_CommonICMPPingNodes_Id : EPO.Database.Sql.Objects.IDBColumnAccess {

        /// <summary>
        /// Get the column that is accessible with this IDBColumnAccess implementation.
        /// </summary>
        public virtual EPO.Database.Sql.Objects.ExtendedColumn Column {
            get {
                 return ST_CommonICMPPingNodes._DBColumn_Id;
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
            // The cast requires an ST_CommonICMPPingNodes target; anything else throws before the
            // read.
            ST_CommonICMPPingNodes dbObject = (ST_CommonICMPPingNodes)target;
            // Id is read as a non-null 32-bit integer. A NULL or a wider integer column makes
            // GetInt32 throw.
            int data = reader.GetInt32(index);
            // The field is written directly, so loading an Id raises no notification and does not
            // dirty the object.
            dbObject._DBField_Id = data;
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
            ST_CommonICMPPingNodes dbObject = (ST_CommonICMPPingNodes)target;
            return dbObject.Id;
        }

        /// <summary>
        /// Sets a field of a DBObject instance to a given value.
        /// This method is intended to be used like a static method.
        /// </summary>
        /// <param name="target">Object to set the field for. (This is actually always a DBObject instance.)</param>
        /// <param name="value">Value to set the field to.</param>
        /// <exception>Any exception that might occur.</exception>
        public void SetValue(object target, object value) {
            ST_CommonICMPPingNodes dbObject = (ST_CommonICMPPingNodes)target;
            // Unboxing needs a boxed int. A boxed long or a null throws, because Id is not
            // nullable.
            dbObject.Id = (int)value;
        }
    }

    /// <summary>
    /// Column access class for field ST_CommonICMPPingNodes._DBField_Caption
    ///
    /// This class is shared amongst all Tables with a column called "Caption",
    /// which have the same column type, allow NULL and default values are equal.
    /// </summary>
    public class ST_CommonICMPPingNodes_FA_ST_CommonICMPPingNodes_Caption : EPO.Database.Sql.Objects.IDBColumnAccess {

        /// <summary>
        /// Get the column that is accessible with this IDBColumnAccess implementation.
        /// </summary>
        public virtual EPO.Database.Sql.Objects.ExtendedColumn Column {
            get {
                 return ST_CommonICMPPingNodes._DBColumn_Caption;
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
            ST_CommonICMPPingNodes dbObject = (ST_CommonICMPPingNodes)target;
            // Caption is read without a NULL check. A NULL in this column makes GetString throw.
            string data = reader.GetString(index);
            // The direct field write keeps loaded rows clean.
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
            ST_CommonICMPPingNodes dbObject = (ST_CommonICMPPingNodes)target;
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
            ST_CommonICMPPingNodes dbObject = (ST_CommonICMPPingNodes)target;
            // Through the setter, so a real change is tracked as dirty.
            dbObject.Caption = (string)value;
        }
    }

    /// <summary>
    /// Column access class for field ST_CommonICMPPingNodes._DBField_From
    ///
    /// This class is shared amongst all Tables with a column called "From",
    /// which have the same column type, allow NULL and default values are equal.
    /// </summary>
    public class ST_CommonICMPPingNodes_FA_ST_CommonICMPPingNodes_From : EPO.Database.Sql.Objects.IDBColumnAccess {

        /// <summary>
        /// Get the column that is accessible with this IDBColumnAccess implementation.
        /// </summary>
        public virtual EPO.Database.Sql.Objects.ExtendedColumn Column {
            get {
                 return ST_CommonICMPPingNodes._DBColumn_From;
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
            ST_CommonICMPPingNodes dbObject = (ST_CommonICMPPingNodes)target;
            // From is expected to be non-null; GetString throws on NULL.
            string data = reader.GetString(index);
            // Loading bypasses the From setter and its change tracking.
            dbObject._DBField_From = data;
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
            ST_CommonICMPPingNodes dbObject = (ST_CommonICMPPingNodes)target;
            return dbObject.From;
        }

        /// <summary>
        /// Sets a field of a DBObject instance to a given value.
        /// This method is intended to be used like a static method.
        /// </summary>
        /// <param name="target">Object to set the field for. (This is actually always a DBObject instance.)</param>
        /// <param name="value">Value to set the field to.</param>
        /// <exception>Any exception that might occur.</exception>
        public void SetValue(object target, object value) {
            ST_CommonICMPPingNodes dbObject = (ST_CommonICMPPingNodes)target;
            // The setter marks the object dirty only if the string actually differs.
            dbObject.From = (string)value;
        }
    }

    /// <summary>
    /// Column access class for field ST_CommonICMPPingNodes._DBField_To
    ///
    /// This class is shared amongst all Tables with a column called "To",
    /// which have the same column type, allow NULL and default values are equal.
    /// </summary>
    public class ST_CommonICMPPingNodes_FA_ST_CommonICMPPingNodes_To : EPO.Database.Sql.Objects.IDBColumnAccess {

        /// <summary>
        /// Get the column that is accessible with this IDBColumnAccess implementation.
        /// </summary>
        public virtual EPO.Database.Sql.Objects.ExtendedColumn Column {
            get {
                 return ST_CommonICMPPingNodes._DBColumn_To;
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
            ST_CommonICMPPingNodes dbObject = (ST_CommonICMPPingNodes)target;
            // To has no NULL guard either; a NULL value throws here.
            string data = reader.GetString(index);
            // A direct write, with no dirty flag or notification.
            dbObject._DBField_To = data;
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
            ST_CommonICMPPingNodes dbObject = (ST_CommonICMPPingNodes)target;
            return dbObject.To;
        }

        /// <summary>
        /// Sets a field of a DBObject instance to a given value.
        /// This method is intended to be used like a static method.
        /// </summary>
        /// <param name="target">Object to set the field for. (This is actually always a DBObject instance.)</param>
        /// <param name="value">Value to set the field to.</param>
        /// <exception>Any exception that might occur.</exception>
        public void SetValue(object target, object value) {
            ST_CommonICMPPingNodes dbObject = (ST_CommonICMPPingNodes)target;
            // A null passes the cast and is compared by the setter before anything changes.
            dbObject.To = (string)value;
        }
    }

    /// <summary>
    /// Column access class for field ST_CommonICMPPingNodes._DBField_Warning
    ///
    /// This class is shared amongst all Tables with a column called "Warning",
    /// which have the same column type, allow NULL and default values are equal.
    /// </summary>
    public class ST_CommonICMPPingNodes_FA_ST_CommonICMPPingNodes_Warning : EPO.Database.Sql.Objects.IDBColumnAccess {

        /// <summary>
        /// Get the column that is accessible with this IDBColumnAccess implementation.
        /// </summary>
        public virtual EPO.Database.Sql.Objects.ExtendedColumn Column {
            get {
                 return ST_CommonICMPPingNodes._DBColumn_Warning;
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
            ST_CommonICMPPingNodes dbObject = (ST_CommonICMPPingNodes)target;
            Nullable<float> data;
            // Warning allows NULL. The guard keeps a missing threshold as null rather than letting
            // GetFloat throw.
            if (reader.IsDBNull(index)) {
                data = null;
            } else {
                // The column must be single-precision for GetFloat to read it.
                data = new Nullable<float>( reader.GetFloat(index) );
            }
            // Writing the field skips the setter, so HasWarning is not raised during loading
            // either.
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
            ST_CommonICMPPingNodes dbObject = (ST_CommonICMPPingNodes)target;
            // An unset Warning comes back as null, not 0.
            if ( ! dbObject.Warning.HasValue ) {
                return null;
            }
            // A boxed float, which unboxes later only as float or float?.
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
            ST_CommonICMPPingNodes dbObject = (ST_CommonICMPPingNodes)target;
            // Null clears Warning, and the setter may then also raise HasWarning.
            if ( value == null ) {
                dbObject.Warning = null;
            } else {
                // Only a boxed float or float? unboxes; for example, a boxed double 80.0 throws.
                dbObject.Warning = (Nullable<float>)value;
            }
        }
    }

    /// <summary>
    /// Column access class for field ST_CommonICMPPingNodes._DBField_Critical
    ///
    /// This class is shared amongst all Tables with a column called "Critical",
    /// which have the same column type, allow NULL and default values are equal.
    /// </summary>
    public class ST_CommonICMPPingNodes_FA_ST_CommonICMPPingNodes_Critical : EPO.Database.Sql.Objects.IDBColumnAccess {

        /// <summary>
        /// Get the column that is accessible with this IDBColumnAccess implementation.
        /// </summary>
        public virtual EPO.Database.Sql.Objects.ExtendedColumn Column {
            get {
                 return ST_CommonICMPPingNodes._DBColumn_Critical;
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
            ST_CommonICMPPingNodes dbObject = (ST_CommonICMPPingNodes)target;
            Nullable<float> data;
            // Critical allows NULL, and null stays distinct from a threshold of 0.
            if (reader.IsDBNull(index)) {
                data = null;
            } else {
                // GetFloat requires a single-precision column.
                data = new Nullable<float>( reader.GetFloat(index) );
            }
            // The direct write means no Critical or HasCritical notification while loading.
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
            ST_CommonICMPPingNodes dbObject = (ST_CommonICMPPingNodes)target;
            // A missing Critical value is returned as null.
            if ( ! dbObject.Critical.HasValue ) {
                return null;
            }
            // The value is returned boxed as float.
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
            ST_CommonICMPPingNodes dbObject = (ST_CommonICMPPingNodes)target;
            if ( value == null ) {
                // Clearing through the setter can also raise HasCritical when a value was set
                // before.
                dbObject.Critical = null;
            } else {
                // Unboxing fails for any box except float or float?.
                dbObject.Critical = (Nullable<float>)value;
            }
        }
    }

    /// <summary>
    /// Column access class for field ST_CommonICMPPingNodes._DBField_StatusUpdateDelay
    ///
    /// This class is shared amongst all Tables with a column called "StatusUpdateDelay",
    /// which have the same column type, allow NULL and default values are equal.
    /// </summary>
    public class ST_CommonICMPPingNodes_FA_ST_CommonICMPPingNodes_StatusUpdateDelay : EPO.Database.Sql.Objects.IDBColumnAccess {

        /// <summary>
        /// Get the column that is accessible with this IDBColumnAccess implementation.
        /// </summary>
        public virtual EPO.Database.Sql.Objects.ExtendedColumn Column {
            get {
                 return ST_CommonICMPPingNodes._DBColumn_StatusUpdateDelay;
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
            ST_CommonICMPPingNodes dbObject = (ST_CommonICMPPingNodes)target;
            Nullable<int> data;
            // StatusUpdateDelay allows NULL, which is not the same as a delay of 0.
            if (reader.IsDBNull(index)) {
                data = null;
            } else {
                // GetInt32 needs a 32-bit integer column.
                data = new Nullable<int>( reader.GetInt32(index) );
            }
            // The field is written directly, so no dirty flag is set on load.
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
            ST_CommonICMPPingNodes dbObject = (ST_CommonICMPPingNodes)target;
            // No delay is reported as null.
            if ( ! dbObject.StatusUpdateDelay.HasValue ) {
                return null;
            }
            // A boxed int, which must be unboxed as int or int?.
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
            ST_CommonICMPPingNodes dbObject = (ST_CommonICMPPingNodes)target;
            if ( value == null ) {
                // Null clears the delay through the setter, which may also raise
                // HasStatusUpdateDelay.
                dbObject.StatusUpdateDelay = null;
            } else {
                // A boxed long or short throws InvalidCastException; only int or int? unboxes.
                dbObject.StatusUpdateDelay = (Nullable<int>)value;
            }
        }
    }

    /// <summary>
    /// Column access class for field ST_CommonICMPPingNodes._DBField_Display
    ///
    /// This class is shared amongst all Tables with a column called "Display",
    /// which have the same column type, allow NULL and default values are equal.
    /// </summary>
    public class ST_CommonICMPPingNodes_FA_ST_CommonICMPPingNodes_Display : EPO.Database.Sql.Objects.IDBColumnAccess {

        /// <summary>
        /// Get the column that is accessible with this IDBColumnAccess implementation.
        /// </summary>
        public virtual EPO.Database.Sql.Objects.ExtendedColumn Column {
            get {
                 return ST_CommonICMPPingNodes._DBColumn_Display;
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
            ST_CommonICMPPingNodes dbObject = (ST_CommonICMPPingNodes)target;
            // Display is read without a NULL guard, so a NULL value throws in GetString.
            string data = reader.GetString(index);
            // Loading writes the field and bypasses change tracking.
            dbObject._DBField_Display = data;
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
            ST_CommonICMPPingNodes dbObject = (ST_CommonICMPPingNodes)target;
            return dbObject.Display;
        }

        /// <summary>
        /// Sets a field of a DBObject instance to a given value.
        /// This method is intended to be used like a static method.
        /// </summary>
        /// <param name="target">Object to set the field for. (This is actually always a DBObject instance.)</param>
        /// <param name="value">Value to set the field to.</param>
        /// <exception>Any exception that might occur.</exception>
        public void SetValue(object target, object value) {
            ST_CommonICMPPingNodes dbObject = (ST_CommonICMPPingNodes)target;
            // The setter path dirties the object only when the new string differs.
            dbObject.Display = (string)value;
        }
    }
}
