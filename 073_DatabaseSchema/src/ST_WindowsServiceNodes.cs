/*
 * Maps one row of the ST_WindowsServiceNodes table to an abstract persisted object and publishes a
 * static description of the same table for building queries. The abstract properties carry
 * DBColumn attributes with each column's SQL type and nullability, and the nested DBSchema class
 * builds one ExtendedColumn per property from the shared DBSchema.Table and the same flags. Only
 * StatusUpdateDelay is optional, so it alone gets Has/IsNull helpers. Equals compares all five
 * values, and DBNames holds the column name strings.
 */
using EPO.Database.Sql.Objects;

namespace DatabaseSchema
{
    #region ST_WindowsServiceNodes

    /// <summary>
    /// The class is abstract with a protected constructor. The table name appears in the DBTable
    /// and ShortTypeName attributes, in DBNames.TableName and in the schema table constructor, and
    /// all four must agree.
    /// </summary>
    [System.Serializable]
    [DBTable("ST_WindowsServiceNodes")]
    [EPO.Framework.Objects.ShortTypeName("ST_WindowsServiceNodes")]
    public abstract class ST_WindowsServiceNodes : DBObject<ST_WindowsServiceNodes> 
    {

        #region Fields

        /// <summary>
        /// Id is a required Int that points at ST_Nodes and is not flagged as a primary key,
        /// matching the flags that IdColumn computes.
        /// </summary>
        [DBColumn(Type = "Int", PrimaryKey = false, ForeignTableName = "ST_Nodes", Required = true)]
        [EPO.Framework.Objects.Field]
        public abstract int Id
        {
            // The accessors are abstract, so a derived type supplies the storage for every column.
            get;
            set;
        }

        [DBColumn(Type = "VarChar(150)", PrimaryKey = false, ForeignTableName = null, Required = true)]
        [EPO.Framework.Objects.Field]
        public abstract string Caption
        {
            get;
            set;
        }

        /// <summary>
        /// Device is a required VarChar(50), the same size DeviceColumn declares.
        /// </summary>
        [DBColumn(Type = "VarChar(50)", PrimaryKey = false, ForeignTableName = null, Required = true)]
        [EPO.Framework.Objects.Field]
        public abstract string Device
        {
            get;
            set;
        }

        /// <summary>
        /// Service is a required VarChar(150), the same width as Caption.
        /// </summary>
        [DBColumn(Type = "VarChar(150)", PrimaryKey = false, ForeignTableName = null, Required = true)]
        [EPO.Framework.Objects.Field]
        public abstract string Service
        {
            get;
            set;
        }

        /// <summary>
        /// This is the one optional column. Using int? keeps a missing delay distinct from 0.
        /// </summary>
        [DBColumn(Type = "Int", PrimaryKey = false, ForeignTableName = null, Required = false)]
        [EPO.Framework.Objects.Field]
        public abstract int? StatusUpdateDelay
        {
            get;
            set;
        }
        #endregion

		
        #region HasFields
        /// <summary>
        /// Browsable(false) hides this computed flag from property grids. It simply negates
        /// StatusUpdateDelayIsNull.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool HasStatusUpdateDelay
        {
            get { return !StatusUpdateDelayIsNull; }
        }

        [System.ComponentModel.Browsable(false)]
        public bool StatusUpdateDelayIsNull
        {
            // A delay of 0 counts as present; only null makes this true.
            get { return !StatusUpdateDelay.HasValue; }
        }
        #endregion

        #region Object Overrides
        /// <summary>
        /// Two objects are equal when the other is an ST_WindowsServiceNodes or a derived type and
        /// all five values match under object.Equals, which treats two nulls as equal. Null or
        /// another type gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            ST_WindowsServiceNodes item = obj as ST_WindowsServiceNodes;
            if (item == null)
                return false;

            return object.Equals(item.Id, Id)
                    && object.Equals(item.Caption, Caption)
                    && object.Equals(item.Device, Device)
                    && object.Equals(item.Service, Service)
                    && object.Equals(item.StatusUpdateDelay, StatusUpdateDelay);
        }

        /// <exclude/>
        public override int GetHashCode()
        {
            // Equal objects share an Id, so hashing on Id alone agrees with Equals. The setter is
            // public, so keep Id unchanged while the object is in a hashed collection.
            return Id.GetHashCode();
        }
        #endregion

        #region Constructors
        /// <exclude/>
        protected ST_WindowsServiceNodes() : base() { }
        #endregion

        #region DB Names
        /// <exclude/>
        public sealed class DBNames
        {
            /// <summary>
            /// This value must equal the DBTable attribute and the name passed to the schema Table.
            /// </summary>
            public const string TableName = "ST_WindowsServiceNodes";

            public const string Id = "Id";
            public const string Caption = "Caption";
            public const string Device = "Device";
            public const string Service = "Service";
            public const string StatusUpdateDelay = "StatusUpdateDelay";

            private DBNames() { }
        }
        #endregion

        #region DBSchema
		
        /// <exclude/>
        public sealed class DBSchema
        {
            #region Constructors
            /// <summary>
            /// DBSchema is a static holder. Table is declared ahead of the column fields, and
            /// static initialization runs in textual order, so every column constructor gets a
            /// non-null DBSchema.Table.
            /// </summary>
            private DBSchema()
            {

            }
            #endregion

            /// <exclude/>
            public static readonly EPO.Database.Sql.Queries.Table Table = new ST_WindowsServiceNodesTable();

            /// <exclude/>
            [System.Serializable]
            public class ST_WindowsServiceNodesTable: EPO.Database.Sql.Queries.Table
            {
                /// <summary>
                /// The table name passed to the base must match the DBTable attribute.
                /// </summary>
                public ST_WindowsServiceNodesTable() : base("ST_WindowsServiceNodes")
                {

                }
            }


            /// <exclude/>
            public static readonly IdColumn Id = new IdColumn();
            /// <exclude/>
            [System.Serializable]
            public class IdColumn: ExtendedColumn
            {
                private const string _ColumnName = "Id";
                private static readonly EPO.Database.Sql.SqlType _SqlType = EPO.Database.Sql.SqlType.Int;
                private static readonly bool _PrimaryKey = false;
                /// <summary>
                /// A non-null foreign table makes IsThisPrimaryKey false even though the name
                /// matches "Id".
                /// </summary>
                private static readonly string _ForeignTableName = "ST_Nodes";
                private static readonly bool _Required = true;

                private static bool IsThisPrimaryKey(string name)
                {
                    // This reads as _PrimaryKey || (name equals Id ignoring case && no foreign
                    // table). For Id, false || (true && false) gives false.
                    return _PrimaryKey || string.Compare(name, _ColumnName, true) == 0 && GetThisForeignTableName(name) == null;
                }

                private static string GetThisForeignTableName(string name)
                {
                    return _ForeignTableName;
                }
                private static bool IsThisRequired(string name)
                {
                    // _Required is true, so Id is passed as required.
                    return _Required || IsThisPrimaryKey(name);
                }

                public IdColumn()
                    : base(DBSchema.Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName))
                {
                }
            }
            /// <exclude/>
            public static readonly CaptionColumn Caption = new CaptionColumn();
            /// <exclude/>
            [System.Serializable]
            public class CaptionColumn: ExtendedColumn
            {
                private const string _ColumnName = "Caption";
                private static readonly EPO.Database.Sql.SqlType _SqlType = EPO.Database.Sql.SqlType.VarChar.ChangeSize(150);
                private static readonly bool _PrimaryKey = false;
                private static readonly string _ForeignTableName = null;
                private static readonly bool _Required = true;

                private static bool IsThisPrimaryKey(string name)
                {
                    // This compares to the literal "Id". "Caption" does not match, so the result
                    // is _PrimaryKey, which is false.
                    return _PrimaryKey || string.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null;
                }

                private static string GetThisForeignTableName(string name)
                {
                    return _ForeignTableName;
                }
                private static bool IsThisRequired(string name)
                {
                    return _Required || IsThisPrimaryKey(name);
                }

                public CaptionColumn()
                    : base(DBSchema.Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName))
                {
                }
            }
            /// <exclude/>
            public static readonly DeviceColumn Device = new DeviceColumn();
            /// <exclude/>
            [System.Serializable]
            public class DeviceColumn: ExtendedColumn
            {
                private const string _ColumnName = "Device";
                private static readonly EPO.Database.Sql.SqlType _SqlType = EPO.Database.Sql.SqlType.VarChar.ChangeSize(50);
                private static readonly bool _PrimaryKey = false;
                private static readonly string _ForeignTableName = null;
                private static readonly bool _Required = true;

                private static bool IsThisPrimaryKey(string name)
                {
                    return _PrimaryKey || string.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null;
                }

                private static string GetThisForeignTableName(string name)
                {
                    return _ForeignTableName;
                }
                private static bool IsThisRequired(string name)
                {
                    return _Required || IsThisPrimaryKey(name);
                }

                public DeviceColumn()
                    : base(DBSchema.Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName))
                {
                }
            }
            /// <exclude/>
            public static readonly ServiceColumn Service = new ServiceColumn();
            /// <exclude/>
            [System.Serializable]
            public class ServiceColumn: ExtendedColumn
            {
                private const string _ColumnName = "Service";
                /// <summary>
                /// The VarChar is sized 150 to match the attribute on Service.
                /// </summary>
                private static readonly EPO.Database.Sql.SqlType _SqlType = EPO.Database.Sql.SqlType.VarChar.ChangeSize(150);
                private static readonly bool _PrimaryKey = false;
                private static readonly string _ForeignTableName = null;
                private static readonly bool _Required = true;

                private static bool IsThisPrimaryKey(string name)
                {
                    return _PrimaryKey || string.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null;
                }

                private static string GetThisForeignTableName(string name)
                {
                    return _ForeignTableName;
                }
                private static bool IsThisRequired(string name)
                {
                    return _Required || IsThisPrimaryKey(name);
                }

                public ServiceColumn()
                    : base(DBSchema.Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName))
                {
                }
            }
            /// <exclude/>
            public static readonly StatusUpdateDelayColumn StatusUpdateDelay = new StatusUpdateDelayColumn();
            /// <exclude/>
            [System.Serializable]
            public class StatusUpdateDelayColumn: ExtendedColumn
            {
                private const string _ColumnName = "StatusUpdateDelay";
                private static readonly EPO.Database.Sql.SqlType _SqlType = EPO.Database.Sql.SqlType.Int;
                private static readonly bool _PrimaryKey = false;
                private static readonly string _ForeignTableName = null;
                /// <summary>
                /// The column is neither required nor a primary key, so it is passed as optional.
                /// </summary>
                private static readonly bool _Required = false;

                private static bool IsThisPrimaryKey(string name)
                {
                    return _PrimaryKey || string.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null;
                }

                private static string GetThisForeignTableName(string name)
                {
                    return _ForeignTableName;
                }
                private static bool IsThisRequired(string name)
                {
                    return _Required || IsThisPrimaryKey(name);
                }

                public StatusUpdateDelayColumn()
                    : base(DBSchema.Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName))
                {
                }
            }
        }
        #endregion

    }

    #endregion
}
