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
    /// Abstract record for the ST_NetworkSNMPSysINodes table. It has the same shape as
    /// ST_NetworkSNMPGenMesNodes, except that it has an optional Units column where the other has
    /// DataLabel.
    /// </summary>
    [ShortTypeName("ST_NetworkSNMPSysINodes")]
    [DBTable("ST_NetworkSNMPSysINodes")]
    [Serializable()]
    public abstract class ST_NetworkSNMPSysINodes : DBObject<ST_NetworkSNMPSysINodes>
    {
        /// <summary>
        /// Struct of Id
        /// </summary>
        [Field]
        [DBColumn(Type = "Int", PrimaryKey = false, ForeignTableName = "ST_Nodes", Required = true)]
        public abstract Int32 Id { get; set; }
        /// <summary>
        /// Struct of Caption
        /// </summary>
        [Field]
        [DBColumn(Type = "VarChar(150)", PrimaryKey = false, Required = true)]
        public abstract String Caption { get; set; }
        /// <summary>
        /// Struct of Device
        /// </summary>
        [Field]
        [DBColumn(Type = "VarChar(50)", PrimaryKey = false, Required = true)]
        public abstract String Device { get; set; }
        /// <summary>
        /// Struct of Units
        /// </summary>
        [Field]
        [DBColumn(Type = "VarChar(50)", PrimaryKey = false, Required = false)]
        public abstract String Units { get; set; }
        /// <summary>
        /// Struct of QueriedFrom
        /// </summary>
        [Field]
        [DBColumn(Type = "VarChar(50)", PrimaryKey = false, Required = true)]
        public abstract String QueriedFrom { get; set; }
        /// <summary>
        /// Struct of StatusUpdateDelay
        /// </summary>
        [Field]
        [DBColumn(Type = "Int", PrimaryKey = false, Required = false)]
        public abstract Int32? StatusUpdateDelay { get; set; }

        /// <summary>
        /// This is true only for a non-empty Units string.
        /// </summary>
        [Browsable(false)]
        public Boolean HasUnits { get { return !UnitsIsNull; } }
        /// <summary>
        /// Unlike StatusUpdateDelayIsNull, this treats an empty string the same as null. Equals,
        /// however, still tells "" and null apart, so two records can both report UnitsIsNull and
        /// yet be unequal.
        /// </summary>
        [Browsable(false)]
        public Boolean UnitsIsNull { get { return String.IsNullOrEmpty(Units); } }
        /// <summary>
        /// This is the negation of StatusUpdateDelayIsNull. A stored 0 counts as present.
        /// </summary>
        [Browsable(false)]
        public Boolean HasStatusUpdateDelay { get { return !StatusUpdateDelayIsNull; } }
        /// <summary>
        /// Only a real null counts here. Int32? has no empty state.
        /// </summary>
        [Browsable(false)]
        public Boolean StatusUpdateDelayIsNull { get { return StatusUpdateDelay == null; } }

        /// <summary>
        /// This compares all six stored columns, Units included. The string comparison is ordinal
        /// and case-sensitive, and null equals only null.
        /// </summary>
        public override Boolean Equals(Object obj)
        {
            // The cast accepts subclasses. Anything else, or null, makes the records unequal.
            ST_NetworkSNMPSysINodes other = obj as ST_NetworkSNMPSysINodes;
            if (other == null) return false;
			// StatusUpdateDelay is compared through boxing, so two null values are equal.
			return Object.Equals(other.Id, Id)
                && Object.Equals(other.Caption, Caption)
                && Object.Equals(other.Device, Device)
                && Object.Equals(other.Units, Units)
                && Object.Equals(other.QueriedFrom, QueriedFrom)
                && Object.Equals(other.StatusUpdateDelay, StatusUpdateDelay);
        }

        /// <summary>
        /// The hash comes from Id, one of the compared fields.
        /// </summary>
        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        #region Constructor

        // default construction
        // unsealed, since there are some abstract properties it is not sealed
        protected ST_NetworkSNMPSysINodes() { }

        #endregion

        #region DB objects naming
        /// <summary>
        /// DB Names for ST_NetworkSNMPSysINodes
        /// </summary>
        public sealed class DBNames
        {
            /// <summary>
            /// The table object and all column objects take their names from these constants.
            /// </summary>
            public const String TableName = "ST_NetworkSNMPSysINodes";

            public const String Id = "Id";
            public const String Caption = "Caption";
            public const String Device = "Device";
            /// <summary>
            /// Units is the column that ST_NetworkSNMPGenMesNodes does not have.
            /// </summary>
            public const String Units = "Units";
            public const String QueriedFrom = "QueriedFrom";
            public const String StatusUpdateDelay = "StatusUpdateDelay";

            /// <summary>
            /// A private constructor, because the class only holds constants.
            /// </summary>
            private DBNames() { }
        }
        #endregion

        #region DB objects access (table and columns)
        /// <summary>
        /// DB Objects for ST_NetworkSNMPSysINodes
        /// </summary>
        public sealed class DBSchema
        {
            /// <summary>
            /// A private constructor, because the class only exposes static schema objects.
            /// </summary>
            private DBSchema() { }

            /// <summary>
            /// Table Object for ST_NetworkSNMPSysINodes
            /// </summary>
            public static readonly Table Table = new ST_NetworkSNMPSysINodesTable();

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
            /// Column Objects for Units
            /// </summary>
            public static readonly UnitsColumn Units = new UnitsColumn();

            /// <summary>
            /// Column Objects for QueriedFrom
            /// </summary>
            public static readonly QueriedFromColumn QueriedFrom = new QueriedFromColumn();

            /// <summary>
            /// Column Objects for StatusUpdateDelay
            /// </summary>
            public static readonly StatusUpdateDelayColumn StatusUpdateDelay = new StatusUpdateDelayColumn();
			#region ST_NetworkSNMPSysINodesTable
			/// <summary>
			/// The table object shared by every column object of this class.
			/// </summary>
			[Serializable()]
			public class ST_NetworkSNMPSysINodesTable : Table
			{
				/// <summary>
				/// The name is taken from DBNames.TableName to keep the two identical.
				/// </summary>
				public ST_NetworkSNMPSysINodesTable() : base(ST_NetworkSNMPSysINodes.DBNames.TableName) { }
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
				/// Only IdColumn checks against its own _ColumnName. The other columns test the
				/// literal "Id".
				/// </summary>
				private const String _ColumnName = "Id";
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
				/// <summary>
				/// This evaluates to false, because Id has a foreign table. Clearing
				/// _ForeignTableName would make Id the primary key, and with it required.
				/// </summary>
				private static bool IsThisPrimaryKey(String name)
				{
				    // Read as _PrimaryKey || (case-insensitive name match && no foreign table).
				    return _PrimaryKey || String.Compare(name, _ColumnName, true) == 0 && GetThisForeignTableName(name) == null;
				}
				
				/// <summary>
				/// The argument is unused, and the result is always "ST_Nodes".
				/// </summary>
				private static String GetThisForeignTableName(String name)
				{
					return _ForeignTableName;
				}
				
				/// <summary>
				/// Primary keys are always required, so this OR can only widen _Required.
				/// </summary>
				private static bool IsThisRequired(String name)
				{
					return _Required || IsThisPrimaryKey(name);
				}
				#endregion

				/// <summary>
				/// The base constructor reads DBSchema.Table, which must already be initialized.
				/// Keep Table declared first in DBSchema.
				/// </summary>
				public IdColumn() : base(ST_NetworkSNMPSysINodes.DBSchema.Table, ST_NetworkSNMPSysINodes.DBNames.Id, _SqlType, IsThisPrimaryKey(ST_NetworkSNMPSysINodes.DBNames.Id), GetThisForeignTableName(ST_NetworkSNMPSysINodes.DBNames.Id), IsThisRequired(ST_NetworkSNMPSysINodes.DBNames.Id)) { }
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
				/// The size 150 must match the VarChar(150) in the attribute on Caption.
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
				/// <summary>
				/// The name passed in is "Caption", so the "Id" test fails and this is false.
				/// </summary>
				private static bool IsThisPrimaryKey(String name)
				{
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
				/// The column is registered as a required, non-key VarChar(150).
				/// </summary>
				public CaptionColumn() : base(ST_NetworkSNMPSysINodes.DBSchema.Table, ST_NetworkSNMPSysINodes.DBNames.Caption, _SqlType, IsThisPrimaryKey(ST_NetworkSNMPSysINodes.DBNames.Caption), GetThisForeignTableName(ST_NetworkSNMPSysINodes.DBNames.Caption), IsThisRequired(ST_NetworkSNMPSysINodes.DBNames.Caption)) { }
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
				/// The size 50 must match the VarChar(50) in the attribute on Device.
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
				/// <summary>
				/// The name passed in is "Device", so this evaluates to false.
				/// </summary>
				private static bool IsThisPrimaryKey(String name)
				{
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

				public DeviceColumn() : base(ST_NetworkSNMPSysINodes.DBSchema.Table, ST_NetworkSNMPSysINodes.DBNames.Device, _SqlType, IsThisPrimaryKey(ST_NetworkSNMPSysINodes.DBNames.Device), GetThisForeignTableName(ST_NetworkSNMPSysINodes.DBNames.Device), IsThisRequired(ST_NetworkSNMPSysINodes.DBNames.Device)) { }
			}
			#endregion

			#region UnitsColumn

			/// <summary>
			/// Column Object for Units
			/// </summary>
			[Serializable()]
			public class UnitsColumn : ExtendedColumn
			{
				private const String _ColumnName = "Units";
				/// <summary>
				/// The size 50 matches the attribute on Units. Values longer than this do not fit
				/// the column.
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
				private static readonly Boolean _Required = false;
				
				#region PrivateMethods
				/// <summary>
				/// The name passed in is "Units", so this is false and Units stays optional.
				/// </summary>
				private static bool IsThisPrimaryKey(String name)
				{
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
				/// The column is registered as an optional, non-key VarChar(50).
				/// </summary>
				public UnitsColumn() : base(ST_NetworkSNMPSysINodes.DBSchema.Table, ST_NetworkSNMPSysINodes.DBNames.Units, _SqlType, IsThisPrimaryKey(ST_NetworkSNMPSysINodes.DBNames.Units), GetThisForeignTableName(ST_NetworkSNMPSysINodes.DBNames.Units), IsThisRequired(ST_NetworkSNMPSysINodes.DBNames.Units)) { }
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
				/// <summary>
				/// The size 50 matches the VarChar(50) in the attribute on QueriedFrom.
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
				/// <summary>
				/// The name passed in is "QueriedFrom", so this evaluates to false.
				/// </summary>
				private static bool IsThisPrimaryKey(String name)
				{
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

				public QueriedFromColumn() : base(ST_NetworkSNMPSysINodes.DBSchema.Table, ST_NetworkSNMPSysINodes.DBNames.QueriedFrom, _SqlType, IsThisPrimaryKey(ST_NetworkSNMPSysINodes.DBNames.QueriedFrom), GetThisForeignTableName(ST_NetworkSNMPSysINodes.DBNames.QueriedFrom), IsThisRequired(ST_NetworkSNMPSysINodes.DBNames.QueriedFrom)) { }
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
				/// A plain Int type. Whether NULL is allowed comes from _Required, not from the
				/// SqlType.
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
				/// <summary>
				/// The name passed in is "StatusUpdateDelay", so this is false, and IsThisRequired
				/// stays false.
				/// </summary>
				private static bool IsThisPrimaryKey(String name)
				{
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
				/// The column is registered as an optional, non-key Int, which matches the Int32?
				/// property.
				/// </summary>
				public StatusUpdateDelayColumn() : base(ST_NetworkSNMPSysINodes.DBSchema.Table, ST_NetworkSNMPSysINodes.DBNames.StatusUpdateDelay, _SqlType, IsThisPrimaryKey(ST_NetworkSNMPSysINodes.DBNames.StatusUpdateDelay), GetThisForeignTableName(ST_NetworkSNMPSysINodes.DBNames.StatusUpdateDelay), IsThisRequired(ST_NetworkSNMPSysINodes.DBNames.StatusUpdateDelay)) { }
			}
			#endregion

        }
        #endregion
    }
}
