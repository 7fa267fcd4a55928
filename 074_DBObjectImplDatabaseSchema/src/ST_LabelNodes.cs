/*
 * Maps a row of the ST_LabelNodes table, with Id, Name and Text columns, onto a persistent object.
 * Its properties store into internal backing fields and mark the object dirty and notify listeners
 * only when a value actually changes. GetColumnAccess returns a new per-column accessor, or null
 * for an unknown column. UpdateAllForeignKeys replaces a temporary Id with the real one reported
 * by the IDTracer and returns false while that mapping is still unknown.
 */
using DatabaseSchema;
using EPO.Database.Sql.Objects;
using EPO.Database.Sql.Queries;
using EPO.Framework.Objects;
using EPO.Interfaces.Database;
using System.Data;
namespace DBObject.Impl_DatabaseSchema
{
    [System.Serializable]
    [ShortTypeNameAttribute("DatabaseSchema.ST_LabelNodes")]
    public sealed class ST_LabelNodes : DatabaseSchema.ST_LabelNodes
    {
        [FieldAttribute]
        public override int Id
        {
            get { return _DBField_Id; }
            set
            { if (_DBField_Id != value) { _DBField_Id = value; SetDirty(); NotifyPropertyChanged("Id"); } }
        }
        [FieldAttribute]
        public override string Name
        {
            get { return _DBField_Name; }
            // object.Equals compares content, so assigning an equal string or assigning null to a
            // null Name is ignored.
            set
            { if (!object.Equals(_DBField_Name, value)) { _DBField_Name = value; SetDirty(); NotifyPropertyChanged("Name"); } }
        }
        [FieldAttribute]
        public override string Text
        {
            get { return _DBField_Text; }
            set
            { if (!object.Equals(_DBField_Text, value)) { _DBField_Text = value; SetDirty(); NotifyPropertyChanged("Text"); } }
        }
        public override IDBColumnAccess GetColumnAccess(Column c)
        {
            if(_DBColumn_Id.Equals(c))
            {
                return new ST_LabelNodes_FA_ST_LabelNodes_Id();
            }
            if(_DBColumn_Name.Equals(c))
            {
                return new ST_LabelNodes_FA_ST_LabelNodes_Name();
            }
            if(_DBColumn_Text.Equals(c))
            {
                return new ST_LabelNodes_FA_ST_LabelNodes_Text();
            }
            return null;
        }
        /// <summary>
        /// The base result is kept and can only be lowered to false here; a mapped Id is assigned
        /// through the property and therefore dirties the object.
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
        /// Resolved once per type by table and column name and shared by every instance and
        /// accessor.
        /// </summary>
        internal static ExtendedColumn _DBColumn_Id = DBObject<DatabaseSchema.ST_LabelNodes>.FindColumn("ST_LabelNodes","Id");
        internal static ExtendedColumn _DBColumn_Name = DBObject<DatabaseSchema.ST_LabelNodes>.FindColumn("ST_LabelNodes","Name");
        internal static ExtendedColumn _DBColumn_Text = DBObject<DatabaseSchema.ST_LabelNodes>.FindColumn("ST_LabelNodes","Text");
        internal int _DBField_Id;
        internal string _DBField_Name;
        internal string _DBField_Text;
    }
    public class ST_LabelNodes_FA_ST_LabelNodes_Id : IDBColumnAccess
    {
        public virtual ExtendedColumn Column
        {
            get
            {
                return ST_LabelNodes._DBColumn_Id;
            }
        }
        /// <summary>
        /// Writes the field directly so loading from the reader neither dirties the object nor
        /// raises an Id notification.
        /// </summary>
        public void FromReader( object target, IDataReader reader, int index )
        {
            ST_LabelNodes node = (ST_LabelNodes)target;
            int value;
            {
                value = reader.GetInt32(index);
            }
            node._DBField_Id = value;
        }
        public object GetValue( object target )
        {
            ST_LabelNodes node = (ST_LabelNodes)target;
            return node.Id;
        }
        /// <summary>
        /// Routes through the Id setter; value must be a boxed int or the cast throws.
        /// </summary>
        public void SetValue( object target, object value )
        {
            ST_LabelNodes node = (ST_LabelNodes)target;
            node.Id = (int)value;
        }
    }
}
