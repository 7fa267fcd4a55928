using System;
using System.Data;
using System.ComponentModel;
using EPO.Framework.Objects;
using EPO.Database.Sql.Objects;
using EPO.Database.Sql.Queries;
using EPO.Database.Sql;
using EPO.Database.Sql.Plugin;

namespace DatabaseSchema {
    ///<summary>
    /// The base class that is derived from to create the DBObject <see cref="ST_Nodes"/>.
    /// </summary>
    /// <remarks>
    /// This is an abstract class. Do NOT change this class. Change the <see cref="ST_Nodes"/> class instead.
    ///</remarks>
    [DBTable("ST_Nodes")]
    [ShortTypeName("ST_Nodes")]
    [Serializable]
	public abstract class ST_Nodes : DBObject<ST_Nodes> {
		#region Fields
		/// <summary>
		/// Get or set the Id (sp_tablename_ColumnName).
		/// <para />Primary Key: True. Required: True. Type: Int.
		/// <para />Foreign Key: null
		///</summary>
		[DBColumn(Type = "Int", PrimaryKey = true, ForeignTableName = null, Required = true)]
		[Field()]
		public abstract int Id { get; set; }

		/// <summary>
		/// Get or set the TreeId (sp_tablename_ColumnName).
		/// <para />Primary Key: False. Required: True. Type: Int.
		/// <para />Foreign Key: ST_Trees.Id.
		///</summary>
		[DBColumn(Type = "Int", PrimaryKey = false, ForeignTableName = "ST_Trees", Required = true)]
		[Field()]
		public abstract int TreeId { get; set; }

		/// <summary>
		/// Get or set the ParentId (sp_tablename_ColumnName).
		/// <para />Primary Key: False. Required: False. Type: Int.
		/// <para />Foreign Key: ST_Nodes.Id.
		///</summary>
		[DBColumn(Type = "Int", PrimaryKey = false, ForeignTableName = "ST_Nodes", Required = false)]
		[Field()]
		public abstract int? ParentId { get; set; }

		/// <summary>
		/// Get or set the ServiceWindowId (sp_tablename_ColumnName).
		/// <para />Primary Key: False. Required: False. Type: Int.
		/// <para />Foreign Key: SW_ServiceWindow.Id.
		///</summary>
		[DBColumn(Type = "Int", PrimaryKey = false, ForeignTableName = "SW_ServiceWindow", Required = false)]
		[Field()]
		public abstract int? ServiceWindowId { get; set; }

		/// <summary>
		/// Get or set the BusinessViewId (sp_tablename_ColumnName).
		/// <para />Primary Key: False. Required: False. Type: Int.
		/// <para />Foreign Key: BV_BusinessView.Id.
		///</summary>
		[DBColumn(Type = "Int", PrimaryKey = false, ForeignTableName = "BV_BusinessView", Required = false)]
		[Field()]
		public abstract int? BusinessViewId { get; set; }

		/// <summary>
		/// Get or set the PropagateBusinessView (sp_tablename_ColumnName).
		/// <para />Primary Key: False. Required: True. Type: Boolean.
		/// <para />Foreign Key: null
		///</summary>
		[DBColumn(Type = "Boolean", PrimaryKey = false, ForeignTableName = null, Required = true)]
		[Field()]
		public abstract bool PropagateBusinessView { get; set; }

		/// <summary>
		/// Get or set the Propagate (sp_tablename_ColumnName).
		/// <para />Primary Key: False. Required: True. Type: Boolean.
		/// <para />Foreign Key: null
		///</summary>
		[DBColumn(Type = "Boolean", PrimaryKey = false, ForeignTableName = null, Required = true)]
		[Field()]
		public abstract bool Propagate { get; set; }

		/// <summary>
		/// Get or set the Created (sp_tablename_ColumnName).
		/// <para />Primary Key: False. Required: True. Type: DateTime.
		/// <para />Foreign Key: null
		///</summary>
		[DBColumn(Type = "DateTime", PrimaryKey = false, ForeignTableName = null, Required = true)]
		[Field()]
		public abstract DateTime Created { get; set; }

		#endregion Fields
		
		#region Constructors
		/// <summary>
		/// Create a new instance of this class setting all the default values.
		///</summary> 
		public ST_Nodes() {
			#region Database default values
			// A new instance's Created starts at default(DateTime), year 1, which SQL Server's
			// datetime type cannot store because its range begins in 1753. Any year below 1900 is
			// replaced with the current local time, so a record saved without an explicit Created
			// still has a storable value. A value already set to 1900 or later is kept.
			if(this.Created.Year < 1900) {
				this.Created = DateTime.Now;			// Must have a valid year due to MS SQL DateTime structure
			}
			#endregion
		}
		#endregion // Constructors
		
		#region CRUD
		/// <summary>
		/// Protected method that is called by the Delete methods before deleting that persistent data from the database. 
		/// You can override this method and formulate your own delete statement. 
		/// Remember to also write out your own delete statements for related records to this row too.
		///</summary>
		protected override bool BeforeDelete(IDbConnection connection, IDbTransaction transaction, EPO.Interfaces.Database.IDTracer idTracer) {
			// All table changes collected here are sent in one batch by SendNotifications. Each
			// table is marked only when its delete reported at least one row, so a node with no
			// notes or links raises no notification for that table.
			DatabaseChanges dbc = new DatabaseChanges();

            // Notes that point at this node are deleted before the node itself. If the node row
            // went first, a note whose NodeId references ST_Nodes.Id could block the delete or be
            // left pointing at a missing node. The same connection and transaction are used so
            // these deletes commit or roll back with the node.
            DeleteQuery query = ST_Note.CreateDeleteQuery();
            query.AddWhere(ST_Note.DBSchema.NodeId, MatchType.Equals, this.Id);
            // The delete query's return value is the number of rows removed. A result of zero
            // means no note referenced this node, and in that case the note table is not marked as
            // changed.
            if (query.ExecuteNonQueryWithTransaction(connection, transaction) > 0)
                dbc[ST_Note.DBSchema.Table].MarkAllRecordsAsChanged();

            // The query variable is reused for the business-view link table. The links are
            // filtered on their own NodeId column and removed under the same transaction, before
            // the node row is deleted.
            query = BV_BusinessViewNodeLink.CreateDeleteQuery();
            query.AddWhere(BV_BusinessViewNodeLink.DBSchema.NodeId, MatchType.Equals, this.Id);
            if (query.ExecuteNonQueryWithTransaction(connection, transaction) > 0)
                dbc[BV_BusinessViewNodeLink.DBSchema.Table].MarkAllRecordsAsChanged();

            // Notifications go out here, inside BeforeDelete and before the base delete runs. If
            // the node delete or the transaction fails afterwards, listeners will already have
            // been told that notes or links changed.
            dbc.SendNotifications();

            // The base class still performs its own pre-delete handling after the child rows are
            // gone. Its result decides whether the delete goes ahead.
            return base.BeforeDelete(connection, transaction, idTracer);
		}
		#endregion
		
		#region Validation Properties 
		/// <summary>
		/// Validation function to check if value of property: <see cref="ParentId"/> is null.
		/// <para />Primary Key: False. Required: False.
		///</summary>
        [Browsable(false)]
		public bool HasParentId {
			// This is the inverse of ParentIdIsNull. A node with no parent, such as a tree root,
			// returns false here.
			get { return this.ParentIdIsNull == false; }
		}

		/// <summary>
		/// Validation function to check if value of property: <see cref="ParentId"/> is null.
		/// <para />Primary Key: False. Required: False.
		///</summary>
        [Browsable(false)]
		public bool ParentIdIsNull {
			// This is true when the nullable ParentId has no value. The check is on HasValue, so a
			// ParentId of 0 counts as present.
			get { return this.ParentId.HasValue == false; }
		}

		/// <summary>
		/// Validation function to check if value of property: <see cref="ServiceWindowId"/> is null.
		/// <para />Primary Key: False. Required: False.
		///</summary>
        [Browsable(false)]
		public bool HasServiceWindowId {
			// This is the inverse of ServiceWindowIdIsNull.
			get { return this.ServiceWindowIdIsNull == false; }
		}

		/// <summary>
		/// Validation function to check if value of property: <see cref="ServiceWindowId"/> is null.
		/// <para />Primary Key: False. Required: False.
		///</summary>
        [Browsable(false)]
		public bool ServiceWindowIdIsNull {
			// This is true only when ServiceWindowId has no value. A stored 0 counts as present.
			get { return this.ServiceWindowId.HasValue == false; }
		}

		/// <summary>
		/// Validation function to check if value of property: <see cref="BusinessViewId"/> is null.
		/// <para />Primary Key: False. Required: False.
		///</summary>
        [Browsable(false)]
		public bool HasBusinessViewId {
			// This is the inverse of BusinessViewIdIsNull.
			get { return this.BusinessViewIdIsNull == false; }
		}

		/// <summary>
		/// Validation function to check if value of property: <see cref="BusinessViewId"/> is null.
		/// <para />Primary Key: False. Required: False.
		///</summary>
        [Browsable(false)]
		public bool BusinessViewIdIsNull {
			// This is true only when BusinessViewId has no value. A stored 0 counts as present.
			get { return this.BusinessViewId.HasValue == false; }
		}
		#endregion //Validation Properties 
		
		#region Comparison
		/// <summary>
		/// Two nodes are equal only when every mapped column matches, including Created, so
		/// identical rows loaded at different times still compare equal. Any non-ST_Nodes argument,
		/// and null, returns false.
		/// </summary>
		public override bool Equals(object obj) {
			ST_Nodes c = obj as ST_Nodes;
			if(c == null) return false;
			return
				object.Equals(c.Id, this.Id) &&
				object.Equals(c.TreeId, this.TreeId) &&
				object.Equals(c.ParentId, this.ParentId) &&
				object.Equals(c.ServiceWindowId, this.ServiceWindowId) &&
				object.Equals(c.BusinessViewId, this.BusinessViewId) &&
				object.Equals(c.PropagateBusinessView, this.PropagateBusinessView) &&
				object.Equals(c.Propagate, this.Propagate) &&
				object.Equals(c.Created, this.Created);
		}
		/// <summary>
		/// The hash code comes from Id, one of the columns compared in Equals, so equal rows hash
		/// alike.
		/// </summary>
		public override int GetHashCode() {
			return Id.GetHashCode();
		}
		#endregion
		
		#region DBNames
		/// <summary>
		/// Provides a strong-type list of database table, view and column names for the <see cref="DatabaseSchema.ST_Nodes"/> object.
		/// </summary>
		public sealed class DBNames {
			/// <summary>
			/// These names must match the database table and column names exactly, because they are
			/// constants compiled into callers.
			/// </summary>
			public const string TableName = "ST_Nodes";

			private DBNames() { }
			
			public const string Id = "Id";
			public const string TreeId = "TreeId";
			public const string ParentId = "ParentId";
			public const string ServiceWindowId = "ServiceWindowId";
			public const string BusinessViewId = "BusinessViewId";
			public const string PropagateBusinessView = "PropagateBusinessView";
			public const string Propagate = "Propagate";
			public const string Created = "Created";
		}
		#endregion
		
		#region DBSchema
		/// <summary>
		/// Provides a strong-type list of columns in the database. 
		/// Use the static members of this class inside queries rather than using hardcode strings.
		/// </summary>
		public sealed class DBSchema {
			private DBSchema() { }

			/// <summary>
			/// Table is declared first because every column constructor below reads DBSchema.Table.
			/// Static fields initialise in textual order, so moving this line below the columns
			/// would pass null to them.
			/// </summary>
			public static readonly Table Table = new ST_NodesTable();
			public static readonly IdColumn Id = new IdColumn();
			public static readonly TreeIdColumn TreeId = new TreeIdColumn();
			public static readonly ParentIdColumn ParentId = new ParentIdColumn();
			public static readonly ServiceWindowIdColumn ServiceWindowId = new ServiceWindowIdColumn();
			public static readonly BusinessViewIdColumn BusinessViewId = new BusinessViewIdColumn();
			public static readonly PropagateBusinessViewColumn PropagateBusinessView = new PropagateBusinessViewColumn();
			public static readonly PropagateColumn Propagate = new PropagateColumn();
			public static readonly CreatedColumn Created = new CreatedColumn();

			[Serializable] 
			public class ST_NodesTable : Table {
				public ST_NodesTable() : base("ST_Nodes") { }
			}
		
			[Serializable]
			public class IdColumn : ExtendedColumn {
				private const string _ColumnName = "Id";

				private static readonly SqlType _SqlType = SqlType.Int;
				private static readonly bool _PrimaryKey = true;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = true;

				private static bool IsThisPrimaryKey(string name) {
					// For Id, _PrimaryKey is already true, so the rest of the expression is never
					// reached. The name test only matters for columns whose flag is false.
					return _PrimaryKey || (string.Compare(name, _ColumnName, true) == 0 && GetThisForeignTableName(name) == null);
				}

				private static string GetThisForeignTableName(string name) {
					return _ForeignTableName;
				}

				private static bool IsThisRequired(string name) {
					// A primary-key column is always treated as required, even if _Required were
					// false.
					return _Required || IsThisPrimaryKey(name);
				}

				/// <summary>
				/// The column name passed to base must equal _ColumnName and the constant in
				/// DBNames. The helper results feed the column metadata that queries use.
				/// </summary>
				public IdColumn() :	base(DBSchema.Table, "Id", _SqlType, IsThisPrimaryKey("Id"), GetThisForeignTableName("Id"), IsThisRequired("Id")) { }
			}
		
			[Serializable]
			public class TreeIdColumn : ExtendedColumn {
				private const string _ColumnName = "TreeId";

				private static readonly SqlType _SqlType = SqlType.Int;
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = "ST_Trees";
				private static readonly bool _Required = true;

				private static bool IsThisPrimaryKey(string name) {
					// A column named "Id" with no foreign table would count as a primary key even
					// with _PrimaryKey false. For TreeId the name never matches, so the flag alone
					// decides.
					return _PrimaryKey || (string.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
				}

				private static string GetThisForeignTableName(string name) {
					return _ForeignTableName;
				}

				private static bool IsThisRequired(string name) {
					return _Required || IsThisPrimaryKey(name);
				}

				public TreeIdColumn() :	base(DBSchema.Table, "TreeId", _SqlType, IsThisPrimaryKey("TreeId"), GetThisForeignTableName("TreeId"), IsThisRequired("TreeId")) { }
			}
		
			[Serializable]
			public class ParentIdColumn : ExtendedColumn {
				private const string _ColumnName = "ParentId";

				private static readonly SqlType _SqlType = SqlType.Int;
				private static readonly bool _PrimaryKey = false;
				/// <summary>
				/// ParentId references this same table, which is how nodes form a hierarchy. It is
				/// optional, so root nodes store null here.
				/// </summary>
				private static readonly string _ForeignTableName = "ST_Nodes";
				private static readonly bool _Required = false;

				private static bool IsThisPrimaryKey(string name) {
					return _PrimaryKey || (string.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
				}

				private static string GetThisForeignTableName(string name) {
					return _ForeignTableName;
				}

				private static bool IsThisRequired(string name) {
					return _Required || IsThisPrimaryKey(name);
				}

				public ParentIdColumn() : base(DBSchema.Table, "ParentId", _SqlType, IsThisPrimaryKey("ParentId"), GetThisForeignTableName("ParentId"), IsThisRequired("ParentId")) { }
			}
		
			[Serializable]
			public class ServiceWindowIdColumn : ExtendedColumn {
				private const string _ColumnName = "ServiceWindowId";

				private static readonly SqlType _SqlType = SqlType.Int;
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = "SW_ServiceWindow";
				private static readonly bool _Required = false;

				private static bool IsThisPrimaryKey(string name) {
					return _PrimaryKey || (string.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
				}

				private static string GetThisForeignTableName(string name) {
					return _ForeignTableName;
				}

				private static bool IsThisRequired(string name) {
					return _Required || IsThisPrimaryKey(name);
				}

				public ServiceWindowIdColumn() : base(DBSchema.Table, "ServiceWindowId", _SqlType, IsThisPrimaryKey("ServiceWindowId"), GetThisForeignTableName("ServiceWindowId"), IsThisRequired("ServiceWindowId")) { }
			}
		
			[Serializable]
			public class BusinessViewIdColumn : ExtendedColumn {
				private const string _ColumnName = "BusinessViewId";

				private static readonly SqlType _SqlType = SqlType.Int;
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = "BV_BusinessView";
				private static readonly bool _Required = false;

				private static bool IsThisPrimaryKey(string name) {
					return _PrimaryKey || (string.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
				}

				private static string GetThisForeignTableName(string name) {
					return _ForeignTableName;
				}

				private static bool IsThisRequired(string name) {
					return _Required || IsThisPrimaryKey(name);
				}

				public BusinessViewIdColumn() : base(DBSchema.Table, "BusinessViewId", _SqlType, IsThisPrimaryKey("BusinessViewId"), GetThisForeignTableName("BusinessViewId"), IsThisRequired("BusinessViewId")) { }
			}
		
			[Serializable]
			public class PropagateBusinessViewColumn : ExtendedColumn {
				private const string _ColumnName = "PropagateBusinessView";

				private static readonly SqlType _SqlType = SqlType.Boolean;
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = true;

				private static bool IsThisPrimaryKey(string name) {
					return _PrimaryKey || (string.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
				}

				private static string GetThisForeignTableName(string name) {
					return _ForeignTableName;
				}

				private static bool IsThisRequired(string name) {
					return _Required || IsThisPrimaryKey(name);
				}

				public PropagateBusinessViewColumn() : base(DBSchema.Table, "PropagateBusinessView", _SqlType, IsThisPrimaryKey("PropagateBusinessView"), GetThisForeignTableName("PropagateBusinessView"), IsThisRequired("PropagateBusinessView")) { }
			}
		
			[Serializable]
			public class PropagateColumn : ExtendedColumn {
				private const string _ColumnName = "Propagate";

				private static readonly SqlType _SqlType = SqlType.Boolean;
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = true;

				private static bool IsThisPrimaryKey(string name) {
					return _PrimaryKey || (string.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
				}

				private static string GetThisForeignTableName(string name) {
					return _ForeignTableName;
				}

				private static bool IsThisRequired(string name) {
					return _Required || IsThisPrimaryKey(name);
				}

				public PropagateColumn() : base(DBSchema.Table, "Propagate", _SqlType, IsThisPrimaryKey("Propagate"), GetThisForeignTableName("Propagate"), IsThisRequired("Propagate")) { }
			}
		
			[Serializable]
			public class CreatedColumn : ExtendedColumn {
				private const string _ColumnName = "Created";

				private static readonly SqlType _SqlType = SqlType.DateTime;
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = true;

				private static bool IsThisPrimaryKey(string name) {
					return _PrimaryKey || (string.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null);
				}

				private static string GetThisForeignTableName(string name) {
					return _ForeignTableName;
				}

				private static bool IsThisRequired(string name) {
					return _Required || IsThisPrimaryKey(name);
				}

				public CreatedColumn() : base(DBSchema.Table, "Created", _SqlType, IsThisPrimaryKey("Created"), GetThisForeignTableName("Created"), IsThisRequired("Created")) { }
			}
		}
		#endregion
	}
}
