/*
 * Maps a row of ST_MergeFolderNodes, holding Id, Caption and the PropagateBest flag, onto a
 * persistent object. Setters store into internal backing fields and call SetDirty and
 * NotifyPropertyChanged only when the new value differs from the stored one. GetColumnAccess pairs
 * each cached column descriptor with a small accessor. That accessor loads the field straight from
 * an IDataReader, or gets and sets it through the property. UpdateAllForeignKeys swaps a temporary
 * Id for the real one once the IDTracer knows it.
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
    /// <summary>
    /// Concrete sealed row type overriding the DatabaseSchema.ST_MergeFolderNodes properties; the
    /// _DBField_ fields at the end hold the actual values.
    /// </summary>
    [System.Serializable]
    [ShortTypeNameAttribute("DatabaseSchema.ST_MergeFolderNodes")]
    public sealed class ST_MergeFolderNodes : DatabaseSchema.ST_MergeFolderNodes
    {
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
        /// The bool is compared with !=, so setting true on a node that already holds true does
        /// nothing.
        /// </summary>
        [FieldAttribute]
        public override bool PropagateBest
        {
            get { return _DBField_PropagateBest; }
            set
            { if (_DBField_PropagateBest != value) { _DBField_PropagateBest = value; SetDirty(); NotifyPropertyChanged("PropagateBest"); } }
        }
        /// <summary>
        /// Creates a new accessor per call, chosen by Equals against the three cached columns; a
        /// column matching none of them gives null.
        /// </summary>
        public override IDBColumnAccess GetColumnAccess(Column c)
        {
            if(_DBColumn_Id.Equals(c))
            {
                return new ST_MergeFolderNodes_FA_ST_MergeFolderNodes_Id();
            }
            if(_DBColumn_Caption.Equals(c))
            {
                return new ST_MergeFolderNodes_FA_ST_MergeFolderNodes_Caption();
            }
            if(_DBColumn_PropagateBest.Equals(c))
            {
                return new ST_MergeFolderNodes_FA_ST_MergeFolderNodes_PropagateBest();
            }
            return null;
        }
        /// <summary>
        /// Base keys are resolved first and their result kept. A temporary Id is then replaced when
        /// a mapping exists; when it does not, Id stays unchanged and the result turns false.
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
        /// Column descriptors are resolved once at type initialization by table and column name and
        /// shared by all instances and accessors.
        /// </summary>
        internal static ExtendedColumn _DBColumn_Id = DBObject<DatabaseSchema.ST_MergeFolderNodes>.FindColumn("ST_MergeFolderNodes","Id");
        internal static ExtendedColumn _DBColumn_Caption = DBObject<DatabaseSchema.ST_MergeFolderNodes>.FindColumn("ST_MergeFolderNodes","Caption");
        internal static ExtendedColumn _DBColumn_PropagateBest = DBObject<DatabaseSchema.ST_MergeFolderNodes>.FindColumn("ST_MergeFolderNodes","PropagateBest");
        internal int _DBField_Id;
        internal string _DBField_Caption;
        internal bool _DBField_PropagateBest;
    }
    public class ST_MergeFolderNodes_FA_ST_MergeFolderNodes_Id : IDBColumnAccess
    {
        public virtual ExtendedColumn Column
        {
            get
            {
                return ST_MergeFolderNodes._DBColumn_Id;
            }
        }
        /// <summary>
        /// Loads the Id by writing the field directly, so a loaded node starts out clean with no
        /// change events.
        /// </summary>
        public void FromReader( object target, IDataReader reader, int index )
        {
            ST_MergeFolderNodes node = (ST_MergeFolderNodes)target;
            int value;
            {
                value = reader.GetInt32(index);
            }
            node._DBField_Id = value;
        }
        public object GetValue( object target )
        {
            ST_MergeFolderNodes node = (ST_MergeFolderNodes)target;
            return node.Id;
        }
        /// <summary>
        /// Goes through the setter, so an assignment here counts as an edit; value must unbox to
        /// int.
        /// </summary>
        public void SetValue( object target, object value )
        {
            ST_MergeFolderNodes node = (ST_MergeFolderNodes)target;
            node.Id = (int)value;
        }
    }
    public class ST_MergeFolderNodes_FA_ST_MergeFolderNodes_Caption : IDBColumnAccess
    {
        public virtual ExtendedColumn Column
        {
            get
            {
                return ST_MergeFolderNodes._DBColumn_Caption;
            }
        }
        public void FromReader( object target, IDataReader reader, int index )
        {
            ST_MergeFolderNodes node = (ST_MergeFolderNodes)target;
            string value;
            {
                value = reader.GetString(index);
            }
            node._DBField_Caption = value;
        }
        public object GetValue( object target )
        {
            ST_MergeFolderNodes node = (ST_MergeFolderNodes)target;
            return node.Caption;
        }
        /// <summary>
        /// A null value is accepted and stored as a null Caption, dirtying the node if it held a
        /// non-null one.
        /// </summary>
        public void SetValue( object target, object value )
        {
            ST_MergeFolderNodes node = (ST_MergeFolderNodes)target;
            node.Caption = (string)value;
        }
    }
    public class ST_MergeFolderNodes_FA_ST_MergeFolderNodes_PropagateBest : IDBColumnAccess
    {
        public virtual ExtendedColumn Column
        {
            get
            {
                return ST_MergeFolderNodes._DBColumn_PropagateBest;
            }
        }
        /// <summary>
        /// Loads the flag with GetBoolean straight into the field, bypassing dirty tracking.
        /// </summary>
        public void FromReader( object target, IDataReader reader, int index )
        {
            ST_MergeFolderNodes node = (ST_MergeFolderNodes)target;
            bool value;
            {
                value = reader.GetBoolean(index);
            }
            node._DBField_PropagateBest = value;
        }
        public object GetValue( object target )
        {
            ST_MergeFolderNodes node = (ST_MergeFolderNodes)target;
            return node.PropagateBest;
        }
        /// <summary>
        /// The cast requires a boxed bool; null or any other type throws.
        /// </summary>
        public void SetValue( object target, object value )
        {
            ST_MergeFolderNodes node = (ST_MergeFolderNodes)target;
            node.PropagateBest = (bool)value;
        }
    }
}
