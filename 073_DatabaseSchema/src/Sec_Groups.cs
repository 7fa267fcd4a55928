/*
 * Maps the Sec_Groups table, an integer Id primary key and a required GroupName of up to 100
 * characters, onto an abstract data object. When a group is deleted, the delete hook first removes
 * rows keyed by its Id from ST_TreesGroupAccess, Sec_RolesInGroup and Sec_UsersInGroup on the
 * caller's connection and transaction. It then flags those three tables as changed and sends
 * notifications before deferring to the base hook. Equals compares both columns, GetHashCode uses
 * Id, and ToString shows the group name.
 */
using System;
using EPO.Database.Sql.Objects;
using EPO.Database.Sql.Queries;
using EPO.Framework.Objects;
using EPO.Interfaces.Database;
using System.Data;
using EPO.Database.Sql;
using EPO.Database.Sql.Plugin;

namespace DatabaseSchema
{
    [Serializable]
    [DBTable( "Sec_Groups" )]
    [ShortTypeName( "Sec_Groups" )]
    public abstract class Sec_Groups : DBObject<Sec_Groups>
    {
        #region Database Specific Code
        /// <summary>
        /// Table and column names as compile-time constants. The private constructor prevents
        /// instances.
        /// </summary>
        public sealed class DBNames
        {
            public const string TableName = @"Sec_Groups";
            public const string Id = @"Id";
            public const string GroupName = @"GroupName";
            private DBNames()
            {
            }
        }

        public sealed class DBSchema
        {
            private DBSchema()
            {
            }

            /// <summary>
            /// Table is declared before the columns so that it is already assigned when their
            /// constructors read DBSchema.Table, since static fields initialize in textual order.
            /// </summary>
            public static readonly Table Table = new Sec_GroupsTable();
            public static readonly IdColumn Id = new IdColumn();
            public static readonly GroupNameColumn GroupName = new GroupNameColumn();

            [Serializable]
            public class Sec_GroupsTable : Table
            {
                public Sec_GroupsTable()
                    : base( "Sec_Groups" )
                {
                }

            }

            [Serializable]
            public class IdColumn : ExtendedColumn
            {
                private const string _ColumnName = "Id";
                private static readonly SqlType _SqlType = SqlType.Int;
                private static bool IsThisPrimaryKey( string name )
                {
                    // _PrimaryKey is true, so this returns true without evaluating the name check,
                    // and IsThisRequired is therefore also true.
                    return _PrimaryKey || ( string.Compare( name, _ColumnName, true ) == 0 && GetThisForeignTableName( name ) == null );
                }
                private static readonly bool _PrimaryKey = true;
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
                public IdColumn()
                    : base( DBSchema.Table, "Id", _SqlType, IsThisPrimaryKey( "Id" ), GetThisForeignTableName( "Id" ), IsThisRequired( "Id" ) )
                {
                }
            }

            [Serializable]
            public class GroupNameColumn : ExtendedColumn
            {
                private const string _ColumnName = "GroupName";
                /// <summary>
                /// VarChar with size 100, matching the VarChar(100) in the GroupName attribute.
                /// </summary>
                private static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize( 100 );
                private static bool IsThisPrimaryKey( string name )
                {
                    // GroupName never equals Id, so the result is _PrimaryKey, false.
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
                public GroupNameColumn()
                    : base( DBSchema.Table, "GroupName", _SqlType, IsThisPrimaryKey( "GroupName" ), GetThisForeignTableName( "GroupName" ), IsThisRequired( "GroupName" ) )
                {
                }
            }

        }
        #endregion

        #region Database non-Virtual Columns
        /// <summary>
        /// Repeats the flags IdColumn computes: primary key, no foreign table, required. The two
        /// are kept separately.
        /// </summary>
        [DBColumn( Type = "Int", PrimaryKey = true, ForeignTableName = null, Required = true )]
        [Field]
        public abstract Int32 Id
        {
            get;
            set;
        }
        [DBColumn( Type = "VarChar(100)", PrimaryKey = false, ForeignTableName = null, Required = true )]
        [Field]
        public abstract String GroupName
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
        /// <summary>
        /// Clears every row in the three link tables whose GroupId equals this group's Id. Each
        /// delete passes the caller's connection and transaction. The steps run in sequence, so an
        /// exception in one skips the later deletes, the notifications and the base call.
        /// </summary>
        protected override bool BeforeDelete( IDbConnection connection, IDbTransaction transaction, EPO.Interfaces.Database.IDTracer idTracer )
        {
            // One variable is reused for all three queries. Each assignment replaces the previous
            // query after it has run.
            DeleteQuery deleteQuery;
            deleteQuery = ST_TreesGroupAccess.CreateDeleteQuery();
            deleteQuery.AddWhere( ST_TreesGroupAccess.DBSchema.GroupId, MatchType.Equals, this.Id );
            deleteQuery.ExecuteNonQueryWithTransaction( connection, transaction );

            deleteQuery = Sec_RolesInGroup.CreateDeleteQuery();
            deleteQuery.AddWhere( Sec_RolesInGroup.DBSchema.GroupId, MatchType.Equals, this.Id );
            deleteQuery.ExecuteNonQueryWithTransaction( connection, transaction );

            deleteQuery = Sec_UsersInGroup.CreateDeleteQuery();
            deleteQuery.AddWhere( Sec_UsersInGroup.DBSchema.GroupId, MatchType.Equals, this.Id );
            deleteQuery.ExecuteNonQueryWithTransaction( connection, transaction );

            // Whole tables are marked changed rather than the individual deleted rows, so
            // listeners on those tables hear of the change even when no row matched.
            DatabaseChanges changes = new DatabaseChanges();
            changes[ ST_TreesGroupAccess.DBSchema.Table ].MarkAllRecordsAsChanged();
            changes[ Sec_RolesInGroup.DBSchema.Table ].MarkAllRecordsAsChanged();
            changes[ Sec_UsersInGroup.DBSchema.Table ].MarkAllRecordsAsChanged();
            // Notifications go out here, after the three deletes have run on the transaction and
            // before the base hook is called.
            changes.SendNotifications();


            // Returns the base hook's result, so the method's answer comes from the base class
            // once the link rows are gone.
            return base.BeforeDelete( connection, transaction, idTracer );
        }
        #endregion

        /// <summary>
        /// The cast gives null for a null argument or an object of another type, and Equals returns
        /// false. Object.Equals treats two null GroupName values as equal.
        /// </summary>
        public override bool Equals( object obj )
        {
            Sec_Groups dbObject = obj as Sec_Groups;
            if( dbObject == null )
            {
                return false;
            }

            return Object.Equals( dbObject.Id, this.Id )
                    && Object.Equals( dbObject.GroupName, this.GroupName )
                ;
        }

        /// <summary>
        /// Equal objects share Id and so hash alike. Groups that differ only in GroupName share a
        /// hash.
        /// </summary>
        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        #region Non Database Stuff

        #region Static Load, Get & Count methods
        #endregion
        #region Non-Database, non-virtual Properties
        #endregion
        #region Methods

        /// <summary>
        /// Shows the group by its name, so displays and string conversions of a group present
        /// GroupName.
        /// </summary>
        public override string ToString()
        {
            return this.GroupName;
        }
        #endregion
        /// <summary>
        /// Only a derived class can create instances, as the class is abstract and its properties
        /// have no bodies.
        /// </summary>
        protected Sec_Groups()
        {
        }
        #endregion

    }
}
