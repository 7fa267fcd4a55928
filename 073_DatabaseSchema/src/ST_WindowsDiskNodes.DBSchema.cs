/*
 * Describes the ST_WindowsDiskNodes table to the EPO SQL layer as static objects: one Table
 * instance and one ExtendedColumn instance per column, each reachable as a static field of
 * DBSchema. Every column class follows the same recipe. Its static fields fix the SQL type,
 * primary-key flag, foreign table and required flag. Three small helpers turn these into the
 * arguments of the ExtendedColumn base constructor. Each column instance is bound to
 * DBSchema.Table, so Table has to be initialized before any column field, and all names come from
 * the DBNames constants in the other part of the partial class.
 */
using System;
using EPO.Database.Sql;
using EPO.Database.Sql.Queries;
using EPO.Database.Sql.Objects;

namespace DatabaseSchema
{
    public abstract partial class ST_WindowsDiskNodes
    {
        /// <summary>
        /// Static container only: the private constructor below stops anyone from creating an
        /// instance, so callers reach the schema through DBSchema.Table, DBSchema.Id,
        /// DBSchema.Caption and the other static fields.
        /// </summary>
        public sealed class DBSchema
        {
            private DBSchema()
            {
            }

            /// <summary>
            /// Table subclass whose only job is to pass DBNames.TableName to the base; the DBTable
            /// attribute on ST_WindowsDiskNodes spells the same table name as a literal, so a
            /// rename has to touch both places.
            /// </summary>
            [Serializable]
            public class ST_WindowsDiskNodesTable : Table
            {
                public ST_WindowsDiskNodesTable()
                    : base(DBNames.TableName)
                {
                }
            }

            /// <summary>
            /// Static field initializers run in text order, so this field is assigned before the
            /// column fields that follow. Each column constructor hands DBSchema.Table to its base,
            /// and if this line moved below them, those columns would receive a null table.
            /// </summary>
            public static readonly Table Table = new ST_WindowsDiskNodesTable();

            /// <summary>
            /// Id is a required Int column that references ST_Nodes and is not the primary key.
            /// Tracing IsThisPrimaryKey("Id"): _PrimaryKey is false, and the name matches "Id", but
            /// GetThisForeignTableName returns "ST_Nodes" rather than null, so the result is false.
            /// IsThisRequired then returns true from _Required alone.
            /// </summary>
            [Serializable]
            public class IdColumn : ExtendedColumn
            {
                private static readonly SqlType _SqlType = SqlType.Int;

                private static readonly bool _PrimaryKey = false;

                private static readonly string _ForeignTableName = "ST_Nodes";

                private static readonly bool _Required = true;

                private const string _ColumnName = "Id";

                /// <summary>
                /// A column counts as primary key either when flagged or when its name equals "Id"
                /// case-insensitively and it has no foreign table. An Id that carries a foreign
                /// key, as here, therefore stays an ordinary column.
                /// </summary>
                private static bool IsThisPrimaryKey(string name)
                {
                    return _PrimaryKey || (string.Compare(name, _ColumnName, true) == 0 && GetThisForeignTableName(name) == null);
                }

                /// <summary>
                /// Ignores its argument and returns the fixed foreign table name; the DBColumn
                /// attribute on the Id property repeats ForeignTableName = "ST_Nodes", so the two
                /// should be kept matching.
                /// </summary>
                private static string GetThisForeignTableName(string name)
                {
                    return _ForeignTableName;
                }

                /// <summary>
                /// A primary key is always treated as required, whatever _Required says; for this
                /// column both parts give the same answer through _Required.
                /// </summary>
                private static bool IsThisRequired(string name)
                {
                    return _Required || IsThisPrimaryKey(name);
                }

                /// <summary>
                /// The helpers are called with DBNames.Id, which holds the same text as
                /// _ColumnName, so the name tested by the key rule and the name given to the base
                /// agree.
                /// </summary>
                public IdColumn()
                    : base(DBSchema.Table, DBNames.Id, _SqlType, IsThisPrimaryKey(DBNames.Id), GetThisForeignTableName(DBNames.Id), IsThisRequired(DBNames.Id))
                {
                }
            }

            /// <summary>
            /// Static instance exposed as DBSchema.Id; like every column field it is created once,
            /// during DBSchema's static initialization, after Table.
            /// </summary>
            public static readonly IdColumn Id = new IdColumn();

            /// <summary>
            /// Required VarChar column of size 150, matching the VarChar(150) DBColumn attribute on
            /// the Caption property; it has no foreign table and is not a key.
            /// </summary>
            [Serializable]
            public class CaptionColumn : ExtendedColumn
            {
                private static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(150);

                private static readonly bool _PrimaryKey = false;

                private static readonly string _ForeignTableName = null;

                private static readonly bool _Required = true;

                private const string _ColumnName = "Caption";

                private static bool IsThisPrimaryKey(string name)
                {
                    // The key test compares the name against DBNames.Id, not against this class's
                    // own name. Called with "Caption", the comparison fails, and with _PrimaryKey
                    // false the whole expression is false.
                    return _PrimaryKey || (string.Compare(name, DBNames.Id, true) == 0 && GetThisForeignTableName(name) == null);
                }

                private static string GetThisForeignTableName(string name)
                {
                    return _ForeignTableName;
                }

                private static bool IsThisRequired(string name)
                {
                    // True here from _Required alone, so Caption reaches the base constructor as a
                    // required column even though it is not a key.
                    return _Required || IsThisPrimaryKey(name);
                }

                public CaptionColumn()
                    : base(DBSchema.Table, DBNames.Caption, _SqlType, IsThisPrimaryKey(DBNames.Caption), GetThisForeignTableName(DBNames.Caption), IsThisRequired(DBNames.Caption))
                {
                }
            }

            public static readonly CaptionColumn Caption = new CaptionColumn();

            /// <summary>
            /// Required VarChar(50) column. The helpers work exactly as in CaptionColumn and yield
            /// primary key false, foreign table null and required true; only the name and size
            /// passed to the base differ.
            /// </summary>
            [Serializable]
            public class DeviceColumn : ExtendedColumn
            {
                private static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(50);

                private static readonly bool _PrimaryKey = false;

                private static readonly string _ForeignTableName = null;

                private static readonly bool _Required = true;

                private const string _ColumnName = "Device";

                private static bool IsThisPrimaryKey(string name)
                {
                    // "Device" does not equal "Id" in any casing, so this is false, as it is for
                    // every non-Id column in this schema.
                    return _PrimaryKey || (string.Compare(name, DBNames.Id, true) == 0 && GetThisForeignTableName(name) == null);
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
                    : base(DBSchema.Table, DBNames.Device, _SqlType, IsThisPrimaryKey(DBNames.Device), GetThisForeignTableName(DBNames.Device), IsThisRequired(DBNames.Device))
                {
                }
            }

            public static readonly DeviceColumn Device = new DeviceColumn();

            /// <summary>
            /// Required VarChar(50) column built the same way as DeviceColumn, with DBNames.Disk as
            /// the name handed to the base.
            /// </summary>
            [Serializable]
            public class DiskColumn : ExtendedColumn
            {
                private static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(50);

                private static readonly bool _PrimaryKey = false;

                private static readonly string _ForeignTableName = null;

                private static readonly bool _Required = true;

                private const string _ColumnName = "Disk";

                private static bool IsThisPrimaryKey(string name)
                {
                    return _PrimaryKey || (string.Compare(name, DBNames.Id, true) == 0 && GetThisForeignTableName(name) == null);
                }

                private static string GetThisForeignTableName(string name)
                {
                    return _ForeignTableName;
                }

                private static bool IsThisRequired(string name)
                {
                    return _Required || IsThisPrimaryKey(name);
                }

                public DiskColumn()
                    : base(DBSchema.Table, DBNames.Disk, _SqlType, IsThisPrimaryKey(DBNames.Disk), GetThisForeignTableName(DBNames.Disk), IsThisRequired(DBNames.Disk))
                {
                }
            }

            public static readonly DiskColumn Disk = new DiskColumn();

            /// <summary>
            /// Required VarChar(50) column holding the text that DiskGraphMode in
            /// ST_WindowsDiskNodes parses into eDiskGraphMode, so stored values need to be exact
            /// member names of that enum.
            /// </summary>
            [Serializable]
            public class GraphModeColumn : ExtendedColumn
            {
                private static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(50);

                private static readonly bool _PrimaryKey = false;

                private static readonly string _ForeignTableName = null;

                private static readonly bool _Required = true;

                private const string _ColumnName = "GraphMode";

                private static bool IsThisPrimaryKey(string name)
                {
                    return _PrimaryKey || (string.Compare(name, DBNames.Id, true) == 0 && GetThisForeignTableName(name) == null);
                }

                private static string GetThisForeignTableName(string name)
                {
                    return _ForeignTableName;
                }

                private static bool IsThisRequired(string name)
                {
                    return _Required || IsThisPrimaryKey(name);
                }

                public GraphModeColumn()
                    : base(DBSchema.Table, DBNames.GraphMode, _SqlType, IsThisPrimaryKey(DBNames.GraphMode), GetThisForeignTableName(DBNames.GraphMode), IsThisRequired(DBNames.GraphMode))
                {
                }
            }

            public static readonly GraphModeColumn GraphMode = new GraphModeColumn();

            /// <summary>
            /// First optional column. _Required is false and IsThisPrimaryKey("Scale") is false, so
            /// IsThisRequired returns false and the column may be empty. DiskScale reads a null or
            /// empty Scale as eScale.Gigabyte.
            /// </summary>
            [Serializable]
            public class ScaleColumn : ExtendedColumn
            {
                private static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(50);

                private static readonly bool _PrimaryKey = false;

                private static readonly string _ForeignTableName = null;

                private static readonly bool _Required = false;

                private const string _ColumnName = "Scale";

                private static bool IsThisPrimaryKey(string name)
                {
                    return _PrimaryKey || (string.Compare(name, DBNames.Id, true) == 0 && GetThisForeignTableName(name) == null);
                }

                private static string GetThisForeignTableName(string name)
                {
                    return _ForeignTableName;
                }

                private static bool IsThisRequired(string name)
                {
                    // For Scale this evaluates false || false; a column in this schema ends up
                    // optional only when both its flag and the key rule give false.
                    return _Required || IsThisPrimaryKey(name);
                }

                public ScaleColumn()
                    : base(DBSchema.Table, DBNames.Scale, _SqlType, IsThisPrimaryKey(DBNames.Scale), GetThisForeignTableName(DBNames.Scale), IsThisRequired(DBNames.Scale))
                {
                }
            }

            public static readonly ScaleColumn Scale = new ScaleColumn();

            /// <summary>
            /// Optional Real column with no foreign table; the matching property is float?, which
            /// can carry the null this column allows instead of forcing a number.
            /// </summary>
            [Serializable]
            public class WarningColumn : ExtendedColumn
            {
                private static readonly SqlType _SqlType = SqlType.Real;

                private static readonly bool _PrimaryKey = false;

                private static readonly string _ForeignTableName = null;

                private static readonly bool _Required = false;

                private const string _ColumnName = "Warning";

                private static bool IsThisPrimaryKey(string name)
                {
                    return _PrimaryKey || (string.Compare(name, DBNames.Id, true) == 0 && GetThisForeignTableName(name) == null);
                }

                private static string GetThisForeignTableName(string name)
                {
                    return _ForeignTableName;
                }

                private static bool IsThisRequired(string name)
                {
                    return _Required || IsThisPrimaryKey(name);
                }

                public WarningColumn()
                    : base(DBSchema.Table, DBNames.Warning, _SqlType, IsThisPrimaryKey(DBNames.Warning), GetThisForeignTableName(DBNames.Warning), IsThisRequired(DBNames.Warning))
                {
                }
            }

            public static readonly WarningColumn Warning = new WarningColumn();

            /// <summary>
            /// Optional Real column built like WarningColumn, read through the float? Critical
            /// property and checked with CriticalIsNull and HasCritical.
            /// </summary>
            [Serializable]
            public class CriticalColumn : ExtendedColumn
            {
                private static readonly SqlType _SqlType = SqlType.Real;

                private static readonly bool _PrimaryKey = false;

                private static readonly string _ForeignTableName = null;

                private static readonly bool _Required = false;

                private const string _ColumnName = "Critical";

                private static bool IsThisPrimaryKey(string name)
                {
                    return _PrimaryKey || (string.Compare(name, DBNames.Id, true) == 0 && GetThisForeignTableName(name) == null);
                }

                private static string GetThisForeignTableName(string name)
                {
                    return _ForeignTableName;
                }

                private static bool IsThisRequired(string name)
                {
                    return _Required || IsThisPrimaryKey(name);
                }

                public CriticalColumn()
                    : base(DBSchema.Table, DBNames.Critical, _SqlType, IsThisPrimaryKey(DBNames.Critical), GetThisForeignTableName(DBNames.Critical), IsThisRequired(DBNames.Critical))
                {
                }
            }

            public static readonly CriticalColumn Critical = new CriticalColumn();

            /// <summary>
            /// Optional Real column with the same settings as WarningColumn, read through the
            /// float? LowerWarning property.
            /// </summary>
            [Serializable]
            public class LowerWarningColumn : ExtendedColumn
            {
                private static readonly SqlType _SqlType = SqlType.Real;

                private static readonly bool _PrimaryKey = false;

                private static readonly string _ForeignTableName = null;

                private static readonly bool _Required = false;

                private const string _ColumnName = "LowerWarning";

                private static bool IsThisPrimaryKey(string name)
                {
                    return _PrimaryKey || (string.Compare(name, DBNames.Id, true) == 0 && GetThisForeignTableName(name) == null);
                }

                private static string GetThisForeignTableName(string name)
                {
                    return _ForeignTableName;
                }

                private static bool IsThisRequired(string name)
                {
                    return _Required || IsThisPrimaryKey(name);
                }

                public LowerWarningColumn()
                    : base(DBSchema.Table, DBNames.LowerWarning, _SqlType, IsThisPrimaryKey(DBNames.LowerWarning), GetThisForeignTableName(DBNames.LowerWarning), IsThisRequired(DBNames.LowerWarning))
                {
                }
            }

            public static readonly LowerWarningColumn LowerWarning = new LowerWarningColumn();

            /// <summary>
            /// Optional Real column with the same settings as CriticalColumn, read through the
            /// float? LowerCritical property.
            /// </summary>
            [Serializable]
            public class LowerCriticalColumn : ExtendedColumn
            {
                private static readonly SqlType _SqlType = SqlType.Real;

                private static readonly bool _PrimaryKey = false;

                private static readonly string _ForeignTableName = null;

                private static readonly bool _Required = false;

                private const string _ColumnName = "LowerCritical";

                private static bool IsThisPrimaryKey(string name)
                {
                    return _PrimaryKey || (string.Compare(name, DBNames.Id, true) == 0 && GetThisForeignTableName(name) == null);
                }

                private static string GetThisForeignTableName(string name)
                {
                    return _ForeignTableName;
                }

                private static bool IsThisRequired(string name)
                {
                    return _Required || IsThisPrimaryKey(name);
                }

                public LowerCriticalColumn()
                    : base(DBSchema.Table, DBNames.LowerCritical, _SqlType, IsThisPrimaryKey(DBNames.LowerCritical), GetThisForeignTableName(DBNames.LowerCritical), IsThisRequired(DBNames.LowerCritical))
                {
                }
            }

            public static readonly LowerCriticalColumn LowerCritical = new LowerCriticalColumn();

            /// <summary>
            /// Optional Int column, unlike the required Int Id column; its property is int?, and
            /// HasStatusUpdateDelay reports whether a value is present.
            /// </summary>
            [Serializable]
            public class StatusUpdateDelayColumn : ExtendedColumn
            {
                private static readonly SqlType _SqlType = SqlType.Int;

                private static readonly bool _PrimaryKey = false;

                private static readonly string _ForeignTableName = null;

                private static readonly bool _Required = false;

                private const string _ColumnName = "StatusUpdateDelay";

                private static bool IsThisPrimaryKey(string name)
                {
                    return _PrimaryKey || (string.Compare(name, DBNames.Id, true) == 0 && GetThisForeignTableName(name) == null);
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
                    : base(DBSchema.Table, DBNames.StatusUpdateDelay, _SqlType, IsThisPrimaryKey(DBNames.StatusUpdateDelay), GetThisForeignTableName(DBNames.StatusUpdateDelay), IsThisRequired(DBNames.StatusUpdateDelay))
                {
                }
            }

            /// <summary>
            /// Last column field. A new column follows the same pattern: a column class, a static
            /// field here after Table, a DBNames constant, and an abstract property whose DBColumn
            /// attribute carries the same type and flags.
            /// </summary>
            public static readonly StatusUpdateDelayColumn StatusUpdateDelay = new StatusUpdateDelayColumn();
        }
    }
}
