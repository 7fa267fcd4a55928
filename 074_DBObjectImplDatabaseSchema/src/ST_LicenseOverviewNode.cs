/*
 * Maps a row of ST_LicenseOverviewNode onto a persistent object with an Id, a Caption and two
 * optional float thresholds, Warning and Critical. Each property setter acts only on a real
 * change, marking the object dirty and notifying listeners. The nullable thresholds also notify
 * HasWarning or HasCritical when those flags flip. Column accessors load values straight into the
 * backing fields from an IDataReader, turning database NULL into an empty float?, and convert
 * between boxed objects and the nullable fields when values are read or written by column.
 * UpdateAllForeignKeys maps a temporary Id to its real one via IDTracer.
 */
using DatabaseSchema;
using EPO.Database.Sql.Objects;
using EPO.Database.Sql.Queries;
using EPO.Framework.Objects;
using EPO.Interfaces.Database;
using System.Data;
using System.Text;
namespace DBObject.Impl_DatabaseSchema
{
    [System.Serializable]
    [ShortTypeNameAttribute("DatabaseSchema.ST_LicenseOverviewNode")]
    public sealed class ST_LicenseOverviewNode : DatabaseSchema.ST_LicenseOverviewNode
    {
        /// <summary>
        /// An assignment of the same value skips SetDirty and notification entirely.
        /// </summary>
        [FieldAttribute]
        public override int Id
        {
            get { return _DBField_Id; }
            set
            { if (_DBField_Id != value) { _DBField_Id = value; SetDirty(); NotifyPropertyChanged("Id"); } }
        }
        [FieldAttribute]
        public override string Caption
        {
            get { return _DBField_Caption; }
            set
            { if (!object.Equals(_DBField_Caption, value)) { _DBField_Caption = value; SetDirty(); NotifyPropertyChanged("Caption"); } }
        }
        /// <summary>
        /// object.Equals boxes both nullables, so null against null counts as equal and 2.5f
        /// against 2.5f does too, while null against 0f is a change.
        /// </summary>
        [FieldAttribute]
        public override float? Warning
        {
            get { return _DBField_Warning; }
            set
            {
                if (!object.Equals(_DBField_Warning, value))
                {
                    // HasWarning is sampled before the field is replaced and compared afterwards;
                    // only a flip raises the extra HasWarning event, so going from 2.5f to 3.0f
                    // raises just Warning when HasWarning keeps its result.
                    bool Warning_was_null_or_empty = HasWarning;
                    _DBField_Warning = value;
                    SetDirty();
                    NotifyPropertyChanged("Warning");
                    if (Warning_was_null_or_empty != HasWarning)
                        NotifyPropertyChanged("HasWarning");
                }
            }
        }
        [FieldAttribute]
        public override float? Critical
        {
            get { return _DBField_Critical; }
            set
            {
                if (!object.Equals(_DBField_Critical, value))
                {
                    // Same before-and-after test for HasCritical as the Warning setter uses for
                    // HasWarning.
                    bool Critical_was_null_or_empty = HasCritical;
                    _DBField_Critical = value;
                    SetDirty();
                    NotifyPropertyChanged("Critical");
                    if (Critical_was_null_or_empty != HasCritical)
                        NotifyPropertyChanged("HasCritical");
                }
            }
        }
        /// <summary>
        /// Tests c against the four cached columns in declaration order with Equals and returns a
        /// new accessor for the first match, or null when none matches.
        /// </summary>
        public override IDBColumnAccess GetColumnAccess(Column c)
        {
            if(_DBColumn_Id.Equals(c))
            {
                return new ST_LicenseOverviewNode_FA_ST_LicenseOverviewNode_Id();
            }
            if(_DBColumn_Caption.Equals(c))
            {
                return new ST_LicenseOverviewNode_FA_ST_LicenseOverviewNode_Caption();
            }
            if(_DBColumn_Warning.Equals(c))
            {
                return new ST_LicenseOverviewNode_FA_ST_LicenseOverviewNode_Warning();
            }
            if(_DBColumn_Critical.Equals(c))
            {
                return new ST_LicenseOverviewNode_FA_ST_LicenseOverviewNode_Critical();
            }
            return null;
        }
        /// <summary>
        /// The result stays true only when the base call succeeded and Id was either already real
        /// or had a known mapping; an unmapped temporary Id is left as it is.
        /// </summary>
        public override bool UpdateAllForeignKeys(IDTracer idTracer)
        {
            bool allResolved = base.UpdateAllForeignKeys(idTracer);
            {
                int mapped;
                int oldId = Id;
                if (IDTracer.IsFakeId(oldId))
                {
                    if (idTracer.IsRealIdKnown(oldId, out mapped))
                        Id = mapped;
                    else
                        allResolved = false;
                }
            }
            return allResolved;
        }
        /// <summary>
        /// Looked up by table and column name when the type is initialized; each accessor's Column
        /// property returns one of these shared instances.
        /// </summary>
        internal static ExtendedColumn _DBColumn_Id = DBObject<DatabaseSchema.ST_LicenseOverviewNode>.FindColumn("ST_LicenseOverviewNode","Id");
        internal static ExtendedColumn _DBColumn_Caption = DBObject<DatabaseSchema.ST_LicenseOverviewNode>.FindColumn("ST_LicenseOverviewNode","Caption");
        internal static ExtendedColumn _DBColumn_Warning = DBObject<DatabaseSchema.ST_LicenseOverviewNode>.FindColumn("ST_LicenseOverviewNode","Warning");
        internal static ExtendedColumn _DBColumn_Critical = DBObject<DatabaseSchema.ST_LicenseOverviewNode>.FindColumn("ST_LicenseOverviewNode","Critical");
        internal int _DBField_Id;
        internal string _DBField_Caption;
        /// <summary>
        /// The float? fields hold no value when the database column is NULL.
        /// </summary>
        internal float? _DBField_Warning;
        internal float? _DBField_Critical;
    }
    public class ST_LicenseOverviewNode_FA_ST_LicenseOverviewNode_Id : IDBColumnAccess
    {
        public virtual ExtendedColumn Column
        {
            get
            {
                return ST_LicenseOverviewNode._DBColumn_Id;
            }
        }
        public void FromReader( object target, IDataReader reader, int index )
        {
            ST_LicenseOverviewNode node = (ST_LicenseOverviewNode)target;
            int value;
            {
                value = reader.GetInt32(index);
            }
            node._DBField_Id = value;
        }
        public object GetValue( object target )
        {
            ST_LicenseOverviewNode node = (ST_LicenseOverviewNode)target;
            return node.Id;
        }
        public void SetValue( object target, object value )
        {
            ST_LicenseOverviewNode node = (ST_LicenseOverviewNode)target;
            node.Id = (int)value;
        }
    }
    public class ST_LicenseOverviewNode_FA_ST_LicenseOverviewNode_Caption : IDBColumnAccess
    {
        public virtual ExtendedColumn Column
        {
            get
            {
                return ST_LicenseOverviewNode._DBColumn_Caption;
            }
        }
        public void FromReader( object target, IDataReader reader, int index )
        {
            ST_LicenseOverviewNode node = (ST_LicenseOverviewNode)target;
            string value;
            {
                value = reader.GetString(index);
            }
            node._DBField_Caption = value;
        }
        public object GetValue( object target )
        {
            ST_LicenseOverviewNode node = (ST_LicenseOverviewNode)target;
            return node.Caption;
        }
        public void SetValue( object target, object value )
        {
            ST_LicenseOverviewNode node = (ST_LicenseOverviewNode)target;
            node.Caption = (string)value;
        }
    }
    public class ST_LicenseOverviewNode_FA_ST_LicenseOverviewNode_Warning : IDBColumnAccess
    {
        public virtual ExtendedColumn Column
        {
            get
            {
                return ST_LicenseOverviewNode._DBColumn_Warning;
            }
        }
        public void FromReader( object target, IDataReader reader, int index )
        {
            ST_LicenseOverviewNode node = (ST_LicenseOverviewNode)target;
            float? value;
            // A database NULL becomes an empty float?; otherwise GetFloat's result is wrapped. The
            // field is written directly, so neither Warning nor HasWarning listeners hear about
            // the load.
            if (reader.IsDBNull(index))
                value = default(float?);
            else
            {
                value = reader.GetFloat(index);
            }
            node._DBField_Warning = value;
        }
        public object GetValue( object target )
        {
            ST_LicenseOverviewNode node = (ST_LicenseOverviewNode)target;
            // An empty Warning comes back as null and a set one as a boxed float, so 2.5f yields
            // an object holding 2.5f.
            if (!node.Warning.HasValue)
                return null;
            return node.Warning.Value;
        }
        public void SetValue( object target, object value )
        {
            ST_LicenseOverviewNode node = (ST_LicenseOverviewNode)target;
            // Null clears the threshold through the setter, which may also raise HasWarning. Any
            // other value must unbox to float, so a boxed double such as 2.5 throws
            // InvalidCastException.
            if (value == null)
                node.Warning = null;
            else
                node.Warning = (float?)value;
        }
    }
    public class ST_LicenseOverviewNode_FA_ST_LicenseOverviewNode_Critical : IDBColumnAccess
    {
        public virtual ExtendedColumn Column
        {
            get
            {
                return ST_LicenseOverviewNode._DBColumn_Critical;
            }
        }
        public void FromReader( object target, IDataReader reader, int index )
        {
            ST_LicenseOverviewNode node = (ST_LicenseOverviewNode)target;
            float? value;
            // Mirrors the Warning load: NULL becomes an empty float? and the field is set without
            // dirtying the object.
            if (reader.IsDBNull(index))
                value = default(float?);
            else
            {
                value = reader.GetFloat(index);
            }
            node._DBField_Critical = value;
        }
        public object GetValue( object target )
        {
            ST_LicenseOverviewNode node = (ST_LicenseOverviewNode)target;
            // An empty Critical is returned as null, otherwise as a boxed float.
            if (!node.Critical.HasValue)
                return null;
            return node.Critical.Value;
        }
        public void SetValue( object target, object value )
        {
            ST_LicenseOverviewNode node = (ST_LicenseOverviewNode)target;
            // Cleared with null or unboxed from a boxed float; both paths use the setter, so dirty
            // marking and the HasCritical notification apply.
            if (value == null)
                node.Critical = null;
            else
                node.Critical = (float?)value;
        }
    }
}
