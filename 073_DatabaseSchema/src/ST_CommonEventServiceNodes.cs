/*
 * Maps the ST_CommonEventServiceNodes table onto an abstract data object. Its Id is a required
 * integer that refers to ST_Nodes rather than being this table's own primary key. Caption, Device
 * and DataKey are required strings of 150, 50 and 200 characters, and StatusUpdateDelay is an
 * optional integer. Each column is described twice, by a static DBSchema descriptor and by a
 * DBColumn attribute on its abstract property. Equals compares all five columns, and two helper
 * properties report whether the optional delay is set.
 */
using System;
using EPO.Database.Sql.Objects;
using EPO.Database.Sql.Queries;
using EPO.Framework.Objects;
using EPO.Interfaces.Database;
using EPO.Database.Sql;
using EPO.Database.Sql.Plugin;

namespace DatabaseSchema
{
    [Serializable]
    [DBTable( "ST_CommonEventServiceNodes" )]
    [ShortTypeName( "ST_CommonEventServiceNodes" )]
    public abstract class ST_CommonEventServiceNodes : DBObject<ST_CommonEventServiceNodes>
    {
        #region Database Specific Code
        /// <summary>
        /// Compile-time name constants usable in attributes and switch cases. The private
        /// constructor prevents instances.
        /// </summary>
        public sealed class DBNames
        {
            public const string TableName = @"ST_CommonEventServiceNodes";
            public const string Id = @"Id";
            public const string Caption = @"Caption";
            public const string Device = @"Device";
            public const string DataKey = @"DataKey";
            public const string StatusUpdateDelay = @"StatusUpdateDelay";
            private DBNames()
            {
            }
        }

        /// <summary>
        /// Shared column descriptors. The private constructor means the static fields are only
        /// reached through the type name.
        /// </summary>
        public sealed class DBSchema
        {
            private DBSchema()
            {
            }

            /// <summary>
            /// Table must stay first among these initializers because every column constructor
            /// reads DBSchema.Table, and static fields initialize in textual order.
            /// </summary>
            public static readonly Table Table = new ST_CommonEventServiceNodesTable();
            public static readonly IdColumn Id = new IdColumn();
            public static readonly CaptionColumn Caption = new CaptionColumn();
            public static readonly DeviceColumn Device = new DeviceColumn();
            public static readonly DataKeyColumn DataKey = new DataKeyColumn();
            public static readonly StatusUpdateDelayColumn StatusUpdateDelay = new StatusUpdateDelayColumn();

            [Serializable]
            public class ST_CommonEventServiceNodesTable : Table
            {
                public ST_CommonEventServiceNodesTable()
                    : base( "ST_CommonEventServiceNodes" )
                {
                }

            }

            [Serializable]
            public class IdColumn : ExtendedColumn
            {
                private const string _ColumnName = "Id";
                private static readonly SqlType _SqlType = SqlType.Int;
                /// <summary>
                /// Unlike the other columns here, this one compares against its own _ColumnName.
                /// For Id the name matches, but the foreign table is ST_Nodes, not null, and
                /// _PrimaryKey is false, so the result is false.
                /// </summary>
                private static bool IsThisPrimaryKey( string name )
                {
                    return _PrimaryKey || ( string.Compare( name, _ColumnName, true ) == 0 && GetThisForeignTableName( name ) == null );
                }
                private static readonly bool _PrimaryKey = false;
                private static string GetThisForeignTableName( string name )
                {
                    return _ForeignTableName;
                }
                /// <summary>
                /// A non-null foreign table blocks the name-based primary-key fallback. Setting
                /// this to null would make IsThisPrimaryKey report Id as a primary key even with
                /// _PrimaryKey false.
                /// </summary>
                private static readonly string _ForeignTableName = "ST_Nodes";
                private static bool IsThisRequired( string name )
                {
                    // Here _Required is true, so Id is required regardless of the primary-key
                    // result.
                    return _Required || IsThisPrimaryKey( name );
                }
                private static readonly bool _Required = true;
                /// <summary>
                /// Passes primary key false, foreign table ST_Nodes and required true, the same
                /// values as the DBColumn attribute on the Id property.
                /// </summary>
                public IdColumn()
                    : base( DBSchema.Table, "Id", _SqlType, IsThisPrimaryKey( "Id" ), GetThisForeignTableName( "Id" ), IsThisRequired( "Id" ) )
                {
                }
            }

            [Serializable]
            public class CaptionColumn : ExtendedColumn
            {
                private const string _ColumnName = "Caption";
                private static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize( 150 );
                private static bool IsThisPrimaryKey( string name )
                {
                    // Called with Caption, the comparison with Id never matches, so the answer
                    // reduces to _PrimaryKey, false.
                    return _PrimaryKey || ( string.Compare( name, "Id", true ) == 0 && GetThisForeignTableName( name ) == null );
                }
                private static readonly bool _PrimaryKey = false;
                private static string GetThisForeignTableName( string name )
                {
                    return _ForeignTableName;
                }
                private static readonly string _ForeignTableName = null;
                private static bool IsThisRequired( string name )
                {
                    return _Required || IsThisPrimaryKey( name );
                }
                private static readonly bool _Required = true;
                public CaptionColumn()
                    : base( DBSchema.Table, "Caption", _SqlType, IsThisPrimaryKey( "Caption" ), GetThisForeignTableName( "Caption" ), IsThisRequired( "Caption" ) )
                {
                }
            }

            [Serializable]
            public class DeviceColumn : ExtendedColumn
            {
                private const string _ColumnName = "Device";
                /// <summary>
                /// VarChar with size 50, matching the VarChar(50) in the Device attribute. The
                /// other string columns use 150 and 200.
                /// </summary>
                private static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize( 50 );
                private static bool IsThisPrimaryKey( string name )
                {
                    return _PrimaryKey || ( string.Compare( name, "Id", true ) == 0 && GetThisForeignTableName( name ) == null );
                }
                private static readonly bool _PrimaryKey = false;
                private static string GetThisForeignTableName( string name )
                {
                    return _ForeignTableName;
                }
                private static readonly string _ForeignTableName = null;
                private static bool IsThisRequired( string name )
                {
                    return _Required || IsThisPrimaryKey( name );
                }
                private static readonly bool _Required = true;
                public DeviceColumn()
                    : base( DBSchema.Table, "Device", _SqlType, IsThisPrimaryKey( "Device" ), GetThisForeignTableName( "Device" ), IsThisRequired( "Device" ) )
                {
                }
            }

            [Serializable]
            public class DataKeyColumn : ExtendedColumn
            {
                private const string _ColumnName = "DataKey";
                private static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize( 200 );
                private static bool IsThisPrimaryKey( string name )
                {
                    // DataKey never equals Id, so this column is neither a primary key nor
                    // foreign-keyed, and it is required through _Required.
                    return _PrimaryKey || ( string.Compare( name, "Id", true ) == 0 && GetThisForeignTableName( name ) == null );
                }
                private static readonly bool _PrimaryKey = false;
                private static string GetThisForeignTableName( string name )
                {
                    return _ForeignTableName;
                }
                private static readonly string _ForeignTableName = null;
                private static bool IsThisRequired( string name )
                {
                    return _Required || IsThisPrimaryKey( name );
                }
                private static readonly bool _Required = true;
                public DataKeyColumn()
                    : base( DBSchema.Table, "DataKey", _SqlType, IsThisPrimaryKey( "DataKey" ), GetThisForeignTableName( "DataKey" ), IsThisRequired( "DataKey" ) )
                {
                }
            }

            [Serializable]
            public class StatusUpdateDelayColumn : ExtendedColumn
            {
                private const string _ColumnName = "StatusUpdateDelay";
                private static readonly SqlType _SqlType = SqlType.Int;
                private static bool IsThisPrimaryKey( string name )
                {
                    // StatusUpdateDelay does not equal Id, so this returns _PrimaryKey, false.
                    return _PrimaryKey || ( string.Compare( name, "Id", true ) == 0 && GetThisForeignTableName( name ) == null );
                }
                private static readonly bool _PrimaryKey = false;
                private static string GetThisForeignTableName( string name )
                {
                    return _ForeignTableName;
                }
                private static readonly string _ForeignTableName = null;
                private static bool IsThisRequired( string name )
                {
                    // Worked through for this column: _Required is false and IsThisPrimaryKey is
                    // false, so false || false gives false. This is the only column here that is
                    // not required.
                    return _Required || IsThisPrimaryKey( name );
                }
                /// <summary>
                /// Making this column required would also clash with the nullable Int32? property,
                /// which exists to hold a missing value.
                /// </summary>
                private static readonly bool _Required = false;
                public StatusUpdateDelayColumn()
                    : base( DBSchema.Table, "StatusUpdateDelay", _SqlType, IsThisPrimaryKey( "StatusUpdateDelay" ), GetThisForeignTableName( "StatusUpdateDelay" ), IsThisRequired( "StatusUpdateDelay" ) )
                {
                }
            }

        }
        #endregion

        #region Database non-Virtual Columns
        /// <summary>
        /// Declares PrimaryKey false with ForeignTableName ST_Nodes, the same as IdColumn. The
        /// attribute and the descriptor are separate, so a change to one does not reach the other.
        /// </summary>
        [DBColumn( Type = "Int", PrimaryKey = false, ForeignTableName = @"ST_Nodes", Required = true )]
        [Field]
        public abstract Int32 Id
        {
            get;
            set;
        }
        [DBColumn( Type = "VarChar(150)", PrimaryKey = false, ForeignTableName = null, Required = true )]
        [Field]
        public abstract String Caption
        {
            get;
            set;
        }
        [DBColumn( Type = "VarChar(50)", PrimaryKey = false, ForeignTableName = null, Required = true )]
        [Field]
        public abstract String Device
        {
            get;
            set;
        }
        [DBColumn( Type = "VarChar(200)", PrimaryKey = false, ForeignTableName = null, Required = true )]
        [Field]
        public abstract String DataKey
        {
            get;
            set;
        }
        /// <summary>
        /// Required = false pairs with the Int32? type below. A database null appears as a null
        /// property value, not as zero.
        /// </summary>
        [DBColumn( Type = "Int", PrimaryKey = false, ForeignTableName = null, Required = false )]
        [Field]
        public abstract Int32? StatusUpdateDelay
        {
            get;
            set;
        }
        #endregion
        #region Database Virtual Columns (Child objects, one to one and other stuff that aren't columns on this table)
        #endregion
        #region Static Modifiers
        #endregion
        #region Base overrides
        #endregion

        /// <summary>
        /// A null argument or an object of another type makes the cast yield null, and Equals
        /// returns false. Object.Equals compares the nullable StatusUpdateDelay by value and treats
        /// two nulls as equal, so two unset delays do not make objects unequal.
        /// </summary>
        public override bool Equals( object obj )
        {
            ST_CommonEventServiceNodes dbObject = obj as ST_CommonEventServiceNodes;
            if( dbObject == null )
            {
                return false;
            }

            return Object.Equals( dbObject.Id, this.Id )
                    && Object.Equals( dbObject.Caption, this.Caption )
                    && Object.Equals( dbObject.Device, this.Device )
                    && Object.Equals( dbObject.DataKey, this.DataKey )
                    && Object.Equals( dbObject.StatusUpdateDelay, this.StatusUpdateDelay )
                ;
        }

        /// <summary>
        /// The hash comes from Id, one of the fields compared in Equals.
        /// </summary>
        public override int GetHashCode()
        {
            // Equal objects share Id, so they hash alike. Because Id is settable, changing it
            // while the object is held as a hash key would strand it under the old hash.
            return Id.GetHashCode();
        }

        #region Non Database Stuff

        #region Static Load, Get & Count methods
        #endregion
        #region Non-Database, non-virtual Properties
        /// <summary>
        /// Hidden from property grids by Browsable(false). It is simply the negation of
        /// StatusUpdateDelayIsNull, so the two always disagree.
        /// </summary>
        [System.ComponentModel.Browsable( false )]
        public bool HasStatusUpdateDelay
        {
            get
            {
                return !StatusUpdateDelayIsNull;
            }
        }
        [System.ComponentModel.Browsable( false )]
        public bool StatusUpdateDelayIsNull
        {
            get
            {
                // Comparing an Int32? with null checks HasValue, so a stored zero counts as set
                // and returns false here.
                return StatusUpdateDelay == null;
            }
        }
        #endregion
        #region Methods
        #endregion
        /// <summary>
        /// The abstract class can only be created through a derived type, which implements the
        /// bodiless properties.
        /// </summary>
        protected ST_CommonEventServiceNodes()
        {
        }
        #endregion

    }
}
