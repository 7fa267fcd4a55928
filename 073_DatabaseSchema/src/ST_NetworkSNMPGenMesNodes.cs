/*
 * Describes the ST_NetworkSNMPGenMesNodes table as an abstract entity plus static schema objects.
 * The six abstract properties carry Field and DBColumn attributes and must be implemented by a
 * derived type, and two computed flags report whether the nullable StatusUpdateDelay holds a
 * value. DBNames keeps the table and column names as constants. DBSchema turns those names into
 * one shared Table and one ExtendedColumn per column when the type is first initialized, and each
 * column works out its key, foreign-table and required flags through small private helpers.
 * Equality compares all six values, while hashing uses Id alone.
 */
using System;
using System.ComponentModel;
using EPO.Database.Sql;
using EPO.Database.Sql.Queries;
using EPO.Database.Sql.Objects;
using EPO.Framework.Objects;
using EPO.Interfaces.Security;

namespace DatabaseSchema
{
    /// <summary>
    /// The table name appears in both attributes and again in DBNames.TableName, and none of these
    /// is derived from another, so a rename must touch all three.
    /// </summary>
    [ShortTypeName("ST_NetworkSNMPGenMesNodes")]
    [DBTable("ST_NetworkSNMPGenMesNodes")]
    [Serializable()]
    public abstract class ST_NetworkSNMPGenMesNodes : DBObject<ST_NetworkSNMPGenMesNodes>
    {
        /// <summary>
        /// Id is flagged as a foreign key into ST_Nodes, not as a primary key, and IdColumn repeats
        /// those flags; no column in this file ends up with a primary-key flag.
        /// </summary>
        [Field]
        [DBColumn(Type = "Int", PrimaryKey = false, ForeignTableName = "ST_Nodes", Required = true)]
        public abstract Int32 Id { get; set; }
        /// <summary>
        /// The 150-character limit here is stated again in CaptionColumn's ChangeSize(150), so a
        /// size change needs both edits.
        /// </summary>
        [Field]
        [DBColumn(Type = "VarChar(150)", PrimaryKey = false, Required = true)]
        public abstract String Caption { get; set; }
        [Field]
        [DBColumn(Type = "VarChar(50)", PrimaryKey = false, Required = true)]
        public abstract String Device { get; set; }
        [Field]
        [DBColumn(Type = "VarChar(50)", PrimaryKey = false, Required = true)]
        public abstract String DataLabel { get; set; }
        [Field]
        [DBColumn(Type = "VarChar(50)", PrimaryKey = false, Required = true)]
        public abstract String QueriedFrom { get; set; }
        /// <summary>
        /// The only optional column; Int32? lets a missing database value map to null, which the
        /// two flags below test.
        /// </summary>
        [Field]
        [DBColumn(Type = "Int", PrimaryKey = false, Required = false)]
        public abstract Int32? StatusUpdateDelay { get; set; }

        /// <summary>
        /// Hidden from property grids by Browsable(false); it is true exactly when
        /// StatusUpdateDelay has a value.
        /// </summary>
        [Browsable(false)]
        public Boolean HasStatusUpdateDelay { get { return !StatusUpdateDelayIsNull; } }
        [Browsable(false)]
        public Boolean StatusUpdateDelayIsNull { get { return StatusUpdateDelay == null; } }

        public override Boolean Equals(Object obj)
        {
            // The as-cast gives null for a null argument or an unrelated type, so Equals returns
            // false instead of throwing, while derived instances pass the cast.
            ST_NetworkSNMPGenMesNodes other = obj as ST_NetworkSNMPGenMesNodes;
            if (other == null) return false;
			// Object.Equals treats two nulls as equal and a single null as unequal, so null
			// strings or an unset StatusUpdateDelay compare without exceptions; the Int32 values
			// are boxed and compared by value.
			return Object.Equals(other.Id, Id)
                && Object.Equals(other.Caption, Caption)
                && Object.Equals(other.Device, Device)
                && Object.Equals(other.DataLabel, DataLabel)
                && Object.Equals(other.QueriedFrom, QueriedFrom)
                && Object.Equals(other.StatusUpdateDelay, StatusUpdateDelay);
        }

        /// <summary>
        /// The hash comes from Id, one of the compared fields.
        /// </summary>
        public override int GetHashCode()
        {
            // This stays consistent with Equals, because equal objects must share Id, though rows
            // that differ only in other columns share a hash. Changing Id on an object already
            // held in a hash-based collection changes its hash, and the collection can then no
            // longer find it.
            return Id.GetHashCode();
        }

        #region Constructor

        // default construction
        // unsealed, since there are some abstract properties it is not sealed
        protected ST_NetworkSNMPGenMesNodes() { }

        #endregion

        #region DB objects naming
        /// <summary>
        /// DB Names for ST_NetworkSNMPGenMesNodes
        /// </summary>
        public sealed class DBNames
        {
            /// <summary>
            /// TableName feeds the Table object built in DBSchema, and each column constant feeds
            /// the matching column constructor.
            /// </summary>
            public const String TableName = "ST_NetworkSNMPGenMesNodes";

            public const String Id = "Id";
            public const String Caption = "Caption";
            public const String Device = "Device";
            public const String DataLabel = "DataLabel";
            public const String QueriedFrom = "QueriedFrom";
            public const String StatusUpdateDelay = "StatusUpdateDelay";

            /// <summary>
            /// The private constructor stops instantiation, since the class only holds constants.
            /// </summary>
            private DBNames() { }
        }
        #endregion

        #region DB objects access (table and columns)
        /// <summary>
        /// DB Objects for ST_NetworkSNMPGenMesNodes
        /// </summary>
        public sealed class DBSchema
        {
            /// <summary>
            /// Static initializers run in textual order, so Table is assigned before the column
            /// fields. Each column constructor reads DBSchema.Table, so moving Table below the
            /// columns would hand those constructors null.
            /// </summary>
            private DBSchema() { }

            /// <summary>
            /// Table Object for ST_NetworkSNMPGenMesNodes
            /// </summary>
            public static readonly Table Table = new ST_NetworkSNMPGenMesNodesTable();

            /// <summary>
            /// Column Objects for Id
            /// </summary>
            public static readonly IdColumn Id = new IdColumn();

            /// <summary>
            /// Column Objects for Caption
            /// </summary>
            public static readonly CaptionColumn Caption = new CaptionColumn();

            /// <summary>
            /// Column Objects for Device
            /// </summary>
            public static readonly DeviceColumn Device = new DeviceColumn();

            /// <summary>
            /// Column Objects for DataLabel
            /// </summary>
            public static readonly DataLabelColumn DataLabel = new DataLabelColumn();

            /// <summary>
            /// Column Objects for QueriedFrom
            /// </summary>
            public static readonly QueriedFromColumn QueriedFrom = new QueriedFromColumn();

            /// <summary>
            /// Column Objects for StatusUpdateDelay
            /// </summary>
            public static readonly StatusUpdateDelayColumn StatusUpdateDelay = new StatusUpdateDelayColumn();
			#region ST_NetworkSNMPGenMesNodesTable
			[Serializable()]
			public class ST_NetworkSNMPGenMesNodesTable : Table
			{
				/// <summary>
				/// Passes DBNames.TableName to the Table base constructor and adds no other state.
				/// </summary>
				public ST_NetworkSNMPGenMesNodesTable() : base(ST_NetworkSNMPGenMesNodes.DBNames.TableName) { }
			}
			#endregion

			#region IdColumn

			/// <summary>
			/// Column Object for Id
			/// </summary>
			[Serializable()]
			public class IdColumn : ExtendedColumn
			{
				/// <summary>
				/// IsThisPrimaryKey below uses this to test whether the given name is this column's
				/// own name.
				/// </summary>
				private const String _ColumnName = "Id";
				/// <summary>
				/// Matches the "Int" type in the Id DBColumn attribute.
				/// </summary>
				private static readonly SqlType _SqlType = SqlType.Int;
				
				///<summary>
				/// Is Primary Key
				///</summary>
				private static readonly Boolean _PrimaryKey = false;
				
				///<summary>
				/// If is foreign key, this is the table name
				///</summary>
				private static readonly String _ForeignTableName = "ST_Nodes";
				
				///<summary>
				/// Is Required
				///</summary>
				private static readonly Boolean _Required = true;
				
				#region PrivateMethods
				private static bool IsThisPrimaryKey(String name)
				{
				    // Because && binds tighter than ||, this reads as _PrimaryKey || (name equals
				    // "Id" ignoring case && no foreign table). For Id, _PrimaryKey is false and
				    // the name matches, but the foreign table is "ST_Nodes", so the result is
				    // false.
				    return _PrimaryKey || String.Compare(name, _ColumnName, true) == 0 && GetThisForeignTableName(name) == null;
				}
				
				/// <summary>
				/// Ignores its argument and returns the fixed foreign table, here ST_Nodes.
				/// </summary>
				private static String GetThisForeignTableName(String name)
				{
					return _ForeignTableName;
				}
				
				/// <summary>
				/// A primary key is always treated as required; for Id, _Required alone already
				/// makes this true.
				/// </summary>
				private static bool IsThisRequired(String name)
				{
					return _Required || IsThisPrimaryKey(name);
				}
				#endregion

				/// <summary>
				/// Each helper is called with the column's own DBNames constant. The flags passed
				/// are therefore primary key false, foreign table ST_Nodes and required true.
				/// </summary>
				public IdColumn() : base(ST_NetworkSNMPGenMesNodes.DBSchema.Table, ST_NetworkSNMPGenMesNodes.DBNames.Id, _SqlType, IsThisPrimaryKey(ST_NetworkSNMPGenMesNodes.DBNames.Id), GetThisForeignTableName(ST_NetworkSNMPGenMesNodes.DBNames.Id), IsThisRequired(ST_NetworkSNMPGenMesNodes.DBNames.Id)) { }
			}
			#endregion

			#region CaptionColumn

			/// <summary>
			/// Column Object for Caption
			/// </summary>
			[Serializable()]
			public class CaptionColumn : ExtendedColumn
			{
				private const String _ColumnName = "Caption";
				/// <summary>
				/// Sized to 150 characters, matching the Caption attribute.
				/// </summary>
				private static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(150);
				
				///<summary>
				/// Is Primary Key
				///</summary>
				private static readonly Boolean _PrimaryKey = false;
				
				///<summary>
				/// If is foreign key, this is the table name
				///</summary>
				private static readonly String _ForeignTableName = null;
				
				///<summary>
				/// Is Required
				///</summary>
				private static readonly Boolean _Required = true;
				
				#region PrivateMethods
				private static bool IsThisPrimaryKey(String name)
				{
				    // Here the name is compared with the literal "Id" rather than _ColumnName. For
				    // "Caption" the comparison fails, and with _PrimaryKey false the result is
				    // false.
				    return _PrimaryKey || String.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null;
				}
				
				private static String GetThisForeignTableName(String name)
				{
					return _ForeignTableName;
				}
				
				private static bool IsThisRequired(String name)
				{
					return _Required || IsThisPrimaryKey(name);
				}
				#endregion

				/// <summary>
				/// The resulting flags are: not a primary key, no foreign table, required.
				/// </summary>
				public CaptionColumn() : base(ST_NetworkSNMPGenMesNodes.DBSchema.Table, ST_NetworkSNMPGenMesNodes.DBNames.Caption, _SqlType, IsThisPrimaryKey(ST_NetworkSNMPGenMesNodes.DBNames.Caption), GetThisForeignTableName(ST_NetworkSNMPGenMesNodes.DBNames.Caption), IsThisRequired(ST_NetworkSNMPGenMesNodes.DBNames.Caption)) { }
			}
			#endregion

			#region DeviceColumn

			/// <summary>
			/// Column Object for Device
			/// </summary>
			[Serializable()]
			public class DeviceColumn : ExtendedColumn
			{
				private const String _ColumnName = "Device";
				/// <summary>
				/// Device, DataLabel and QueriedFrom all use VarChar sized to 50, as their
				/// attributes state.
				/// </summary>
				private static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(50);
				
				///<summary>
				/// Is Primary Key
				///</summary>
				private static readonly Boolean _PrimaryKey = false;
				
				///<summary>
				/// If is foreign key, this is the table name
				///</summary>
				private static readonly String _ForeignTableName = null;
				
				///<summary>
				/// Is Required
				///</summary>
				private static readonly Boolean _Required = true;
				
				#region PrivateMethods
				private static bool IsThisPrimaryKey(String name)
				{
				    // Same rule as in CaptionColumn: "Device" does not match "Id", so this is
				    // false.
				    return _PrimaryKey || String.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null;
				}
				
				private static String GetThisForeignTableName(String name)
				{
					return _ForeignTableName;
				}
				
				private static bool IsThisRequired(String name)
				{
					return _Required || IsThisPrimaryKey(name);
				}
				#endregion

				/// <summary>
				/// Passes primary key false, no foreign table and required true.
				/// </summary>
				public DeviceColumn() : base(ST_NetworkSNMPGenMesNodes.DBSchema.Table, ST_NetworkSNMPGenMesNodes.DBNames.Device, _SqlType, IsThisPrimaryKey(ST_NetworkSNMPGenMesNodes.DBNames.Device), GetThisForeignTableName(ST_NetworkSNMPGenMesNodes.DBNames.Device), IsThisRequired(ST_NetworkSNMPGenMesNodes.DBNames.Device)) { }
			}
			#endregion

			#region DataLabelColumn

			/// <summary>
			/// Column Object for DataLabel
			/// </summary>
			[Serializable()]
			public class DataLabelColumn : ExtendedColumn
			{
				private const String _ColumnName = "DataLabel";
				private static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(50);
				
				///<summary>
				/// Is Primary Key
				///</summary>
				private static readonly Boolean _PrimaryKey = false;
				
				///<summary>
				/// If is foreign key, this is the table name
				///</summary>
				private static readonly String _ForeignTableName = null;
				
				///<summary>
				/// Is Required
				///</summary>
				private static readonly Boolean _Required = true;
				
				#region PrivateMethods
				private static bool IsThisPrimaryKey(String name)
				{
				    // "DataLabel" fails the "Id" comparison, so this column is never a primary
				    // key.
				    return _PrimaryKey || String.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null;
				}
				
				private static String GetThisForeignTableName(String name)
				{
					return _ForeignTableName;
				}
				
				private static bool IsThisRequired(String name)
				{
					return _Required || IsThisPrimaryKey(name);
				}
				#endregion

				/// <summary>
				/// Builds the column with the flags false, null and true.
				/// </summary>
				public DataLabelColumn() : base(ST_NetworkSNMPGenMesNodes.DBSchema.Table, ST_NetworkSNMPGenMesNodes.DBNames.DataLabel, _SqlType, IsThisPrimaryKey(ST_NetworkSNMPGenMesNodes.DBNames.DataLabel), GetThisForeignTableName(ST_NetworkSNMPGenMesNodes.DBNames.DataLabel), IsThisRequired(ST_NetworkSNMPGenMesNodes.DBNames.DataLabel)) { }
			}
			#endregion

			#region QueriedFromColumn

			/// <summary>
			/// Column Object for QueriedFrom
			/// </summary>
			[Serializable()]
			public class QueriedFromColumn : ExtendedColumn
			{
				private const String _ColumnName = "QueriedFrom";
				private static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(50);
				
				///<summary>
				/// Is Primary Key
				///</summary>
				private static readonly Boolean _PrimaryKey = false;
				
				///<summary>
				/// If is foreign key, this is the table name
				///</summary>
				private static readonly String _ForeignTableName = null;
				
				///<summary>
				/// Is Required
				///</summary>
				private static readonly Boolean _Required = true;
				
				#region PrivateMethods
				private static bool IsThisPrimaryKey(String name)
				{
				    // For "QueriedFrom" the comparison fails and _PrimaryKey is false, which gives
				    // false.
				    return _PrimaryKey || String.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null;
				}
				
				private static String GetThisForeignTableName(String name)
				{
					return _ForeignTableName;
				}
				
				private static bool IsThisRequired(String name)
				{
					return _Required || IsThisPrimaryKey(name);
				}
				#endregion

				/// <summary>
				/// Builds the column with the same flags as Device and DataLabel.
				/// </summary>
				public QueriedFromColumn() : base(ST_NetworkSNMPGenMesNodes.DBSchema.Table, ST_NetworkSNMPGenMesNodes.DBNames.QueriedFrom, _SqlType, IsThisPrimaryKey(ST_NetworkSNMPGenMesNodes.DBNames.QueriedFrom), GetThisForeignTableName(ST_NetworkSNMPGenMesNodes.DBNames.QueriedFrom), IsThisRequired(ST_NetworkSNMPGenMesNodes.DBNames.QueriedFrom)) { }
			}
			#endregion

			#region StatusUpdateDelayColumn

			/// <summary>
			/// Column Object for StatusUpdateDelay
			/// </summary>
			[Serializable()]
			public class StatusUpdateDelayColumn : ExtendedColumn
			{
				private const String _ColumnName = "StatusUpdateDelay";
				/// <summary>
				/// Int, matching the nullable Int32? property.
				/// </summary>
				private static readonly SqlType _SqlType = SqlType.Int;
				
				///<summary>
				/// Is Primary Key
				///</summary>
				private static readonly Boolean _PrimaryKey = false;
				
				///<summary>
				/// If is foreign key, this is the table name
				///</summary>
				private static readonly String _ForeignTableName = null;
				
				///<summary>
				/// Is Required
				///</summary>
				private static readonly Boolean _Required = false;
				
				#region PrivateMethods
				private static bool IsThisPrimaryKey(String name)
				{
				    // Returns false, because the name does not match "Id".
				    return _PrimaryKey || String.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null;
				}
				
				private static String GetThisForeignTableName(String name)
				{
					return _ForeignTableName;
				}
				
				private static bool IsThisRequired(String name)
				{
					// _Required is false and the column is not a primary key, so this returns
					// false; StatusUpdateDelay is the only one of the six columns built as
					// optional.
					return _Required || IsThisPrimaryKey(name);
				}
				#endregion

				/// <summary>
				/// Passes required false, which agrees with the Required = false attribute and the
				/// nullable property.
				/// </summary>
				public StatusUpdateDelayColumn() : base(ST_NetworkSNMPGenMesNodes.DBSchema.Table, ST_NetworkSNMPGenMesNodes.DBNames.StatusUpdateDelay, _SqlType, IsThisPrimaryKey(ST_NetworkSNMPGenMesNodes.DBNames.StatusUpdateDelay), GetThisForeignTableName(ST_NetworkSNMPGenMesNodes.DBNames.StatusUpdateDelay), IsThisRequired(ST_NetworkSNMPGenMesNodes.DBNames.StatusUpdateDelay)) { }
			}
			#endregion

        }
        #endregion
    }
}
