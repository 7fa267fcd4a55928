/*
 * Maps the Modules table onto an abstract data object with three columns: an integer Id primary
 * key, a required ModuleName of up to 150 characters and a required integer Revision. The column
 * metadata appears twice. The nested DBSchema classes build one static descriptor per column. The
 * DBColumn attributes on the abstract properties carry the same type, key and required flags.
 * DBNames exposes the raw names as constants. Equals compares all three columns, while GetHashCode
 * uses only Id.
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
    [DBTable( "Modules" )]
    [ShortTypeName( "Modules" )]
    public abstract class Modules : DBObject<Modules>
    {
        #region Database Specific Code
        /// <summary>
        /// Holds the table and column names as compile-time constants, so they can appear in
        /// attributes and switch cases. The private constructor leaves nothing to instantiate.
        /// </summary>
        public sealed class DBNames
        {
            public const string TableName = @"Modules";
            public const string Id = @"Id";
            public const string ModuleName = @"ModuleName";
            public const string Revision = @"Revision";
            private DBNames()
            {
            }
        }

        /// <summary>
        /// Static, shared descriptors for the table and its columns. The private constructor blocks
        /// instances, so the fields are reached only through the type name.
        /// </summary>
        public sealed class DBSchema
        {
            private DBSchema()
            {
            }

            /// <summary>
            /// Static initializers run in the order written, so Table exists before any column is
            /// built. Each column constructor reads DBSchema.Table, so moving Table below a column
            /// would give that column a null table.
            /// </summary>
            public static readonly Table Table = new ModulesTable();
            public static readonly IdColumn Id = new IdColumn();
            public static readonly ModuleNameColumn ModuleName = new ModuleNameColumn();
            public static readonly RevisionColumn Revision = new RevisionColumn();

            [Serializable]
            public class ModulesTable : Table
            {
                public ModulesTable()
                    : base( "Modules" )
                {
                }

            }

            [Serializable]
            public class IdColumn : ExtendedColumn
            {
                private const string _ColumnName = "Id";
                private static readonly SqlType _SqlType = SqlType.Int;
                /// <summary>
                /// Returns true when the flag is set. Otherwise it returns true only when the name
                /// equals this column's own name ignoring case and there is no foreign table. Here
                /// _PrimaryKey is true, so the result is true at once.
                /// </summary>
                private static bool IsThisPrimaryKey( string name )
                {
                    return _PrimaryKey || ( string.Compare( name, _ColumnName, true ) == 0 && GetThisForeignTableName( name ) == null );
                }
                /// <summary>
                /// These static flags are read only from the instance constructor, which runs after
                /// all static fields are set, so their place below the methods does not matter.
                /// </summary>
                private static readonly bool _PrimaryKey = true;
                private static string GetThisForeignTableName( string name )
                {
                    return _ForeignTableName;
                }
                private static readonly string _ForeignTableName = null;
                /// <summary>
                /// A primary key is always reported as required, whatever _Required holds.
                /// </summary>
                private static bool IsThisRequired( string name )
                {
                    return _Required || IsThisPrimaryKey( name );
                }
                private static readonly bool _Required = true;
                /// <summary>
                /// For Id this passes primary key true, foreign table null and required true, the
                /// same values the DBColumn attribute on the Id property states.
                /// </summary>
                public IdColumn()
                    : base( DBSchema.Table, "Id", _SqlType, IsThisPrimaryKey( "Id" ), GetThisForeignTableName( "Id" ), IsThisRequired( "Id" ) )
                {
                }
            }

            [Serializable]
            public class ModuleNameColumn : ExtendedColumn
            {
                private const string _ColumnName = "ModuleName";
                /// <summary>
                /// VarChar with size 150, matching the VarChar(150) in the ModuleName attribute.
                /// </summary>
                private static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize( 150 );
                private static bool IsThisPrimaryKey( string name )
                {
                    // The fallback compares against the literal Id. Called with ModuleName it
                    // never matches, so the result is just _PrimaryKey, which is false.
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
                public ModuleNameColumn()
                    : base( DBSchema.Table, "ModuleName", _SqlType, IsThisPrimaryKey( "ModuleName" ), GetThisForeignTableName( "ModuleName" ), IsThisRequired( "ModuleName" ) )
                {
                }
            }

            [Serializable]
            public class RevisionColumn : ExtendedColumn
            {
                private const string _ColumnName = "Revision";
                private static readonly SqlType _SqlType = SqlType.Int;
                private static bool IsThisPrimaryKey( string name )
                {
                    // As with ModuleName, the name Revision never equals Id, so the primary-key
                    // answer is _PrimaryKey, false. Required is true from _Required.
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
                public RevisionColumn()
                    : base( DBSchema.Table, "Revision", _SqlType, IsThisPrimaryKey( "Revision" ), GetThisForeignTableName( "Revision" ), IsThisRequired( "Revision" ) )
                {
                }
            }

        }
        #endregion

        #region Database non-Virtual Columns
        /// <summary>
        /// The attribute repeats the flags IdColumn computes. The two are written separately, so
        /// editing one leaves the other unchanged.
        /// </summary>
        [DBColumn( Type = "Int", PrimaryKey = true, ForeignTableName = null, Required = true )]
        [Field]
        public abstract Int32 Id
        {
            get;
            set;
        }
        [DBColumn( Type = "VarChar(150)", PrimaryKey = false, ForeignTableName = null, Required = true )]
        [Field]
        public abstract String ModuleName
        {
            get;
            set;
        }
        [DBColumn( Type = "Int", PrimaryKey = false, ForeignTableName = null, Required = true )]
        [Field]
        public abstract Int32 Revision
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
        /// The as-cast yields null both for a null argument and for an object that is not a
        /// Modules, and either case returns false. Object.Equals treats two null ModuleName values
        /// as equal instead of throwing.
        /// </summary>
        public override bool Equals( object obj )
        {
            Modules dbObject = obj as Modules;
            if( dbObject == null )
            {
                return false;
            }

            return Object.Equals( dbObject.Id, this.Id )
                    && Object.Equals( dbObject.ModuleName, this.ModuleName )
                    && Object.Equals( dbObject.Revision, this.Revision )
                ;
        }

        /// <summary>
        /// Built from Id, one of the fields used in Equals, so equal objects hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            // Id is settable, so changing it while the object is a key in a hash-based collection
            // would leave it under a stale hash.
            return Id.GetHashCode();
        }

        #region Non Database Stuff

        #region Static Load, Get & Count methods
        #endregion
        #region Non-Database, non-virtual Properties
        #endregion
        #region Methods
        #endregion
        /// <summary>
        /// The class is abstract and its properties have no bodies, so only a derived class can
        /// supply storage and create instances.
        /// </summary>
        protected Modules()
        {
        }
        #endregion

    }
}
