/*
 * Maps the General table to an abstract record type with an integer Id key, a nullable
 * MeasurementRunTime and a required Enabled flag, each tagged with DBColumn attributes. The nested
 * DBNames class gives the names as string constants, and DBSchema builds one column object per
 * column on a shared Table instance for use in queries. HasMeasurementRunTime and
 * MeasurementRunTimeIsNull derive from the nullable value, and Equals compares every mapped column
 * while GetHashCode uses only Id.
 */
using System;
using System.ComponentModel;
using EPO.Database;
using EPO.Database.Sql;
using EPO.Database.Sql.Queries;
using EPO.Database.Sql.Objects;
using EPO.Framework.Objects;
using EPO.Database.Sql.Plugin;

namespace DatabaseSchema
{
	#pragma warning disable CS1591, CS3008

	[Serializable]
	[DBTable("General")]
	[ShortTypeName("General")]
	public abstract class General : DBObject<General>
	{
		public sealed class DBNames
		{
			public const string TableName = "General";
			public const string Id = "Id";
			public const string MeasurementRunTime = "MeasurementRunTime";
			public const string Enabled = "Enabled";
			private DBNames() {}
		}

		public sealed class DBSchema
		{
			[Serializable]
			public class GeneralTable : Table 
			{
				public GeneralTable() : base("General") { }
			}
			/// <summary>
			/// Must stay above the column fields: static fields initialize in textual order and
			/// each column constructor reads DBSchema.Table.
			/// </summary>
			public static readonly Table Table = new GeneralTable();
			[Serializable]
			public class IdColumn : ExtendedColumn
			{
				private const string _ColumnName = "Id";
				private static readonly SqlType _SqlType = SqlType.Int;
				private static readonly bool _PrimaryKey = true;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = true;
				/// <summary>
				/// Parsed as _PrimaryKey || (name matches "Id" ignoring case &amp;&amp; no foreign
				/// table); either part makes Id a key, and IsThisRequired then returns true.
				/// </summary>
				private static bool IsThisPrimaryKey(string name) { return _PrimaryKey || string.Compare(name, _ColumnName, true) == 0 && GetThisForeignTableName(name) == null; }
				private static string GetThisForeignTableName(string name) { return _ForeignTableName; }
				private static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }
				public IdColumn() : base(DBSchema.Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName)) {}
			}

			public static readonly IdColumn Id = new IdColumn();
			[Serializable]
			public class MeasurementRunTimeColumn : ExtendedColumn
			{
				private const string _ColumnName = "MeasurementRunTime";
				private static readonly SqlType _SqlType = SqlType.DateTime;
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				/// <summary>
				/// Not required, matching the DateTime? property and Required=false below;
				/// IsThisRequired still yields false because IsThisPrimaryKey("MeasurementRunTime")
				/// is false.
				/// </summary>
				private static readonly bool _Required = false;
				private static bool IsThisPrimaryKey(string name) { return _PrimaryKey || string.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null; }
				private static string GetThisForeignTableName(string name) { return _ForeignTableName; }
				private static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }
				public MeasurementRunTimeColumn() : base(DBSchema.Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName)) {}
			}

			public static readonly MeasurementRunTimeColumn MeasurementRunTime = new MeasurementRunTimeColumn();
			[Serializable]
			public class EnabledColumn : ExtendedColumn
			{
				private const string _ColumnName = "Enabled";
				private static readonly SqlType _SqlType = SqlType.Boolean;
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = true;
				private static bool IsThisPrimaryKey(string name) { return _PrimaryKey || string.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null; }
				private static string GetThisForeignTableName(string name) { return _ForeignTableName; }
				private static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }
				public EnabledColumn() : base(DBSchema.Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName)) {}
			}

			public static readonly EnabledColumn Enabled = new EnabledColumn();
			private DBSchema() {}
		}
		[DBColumn(Type="Int", PrimaryKey=true, ForeignTableName = null, Required=true)]
		[Field]
		public abstract int Id { get; set; }
		[DBColumn(Type="DateTime", PrimaryKey=false, ForeignTableName = null, Required=false)]
		[Field]
		public abstract DateTime? MeasurementRunTime { get; set; }
		[DBColumn(Type="Boolean", PrimaryKey=false, ForeignTableName = null, Required=true)]
		[Field]
		public abstract bool Enabled { get; set; }

		/// <summary>
		/// Hidden from property grids by Browsable(false); true exactly when MeasurementRunTime has
		/// a value, the inverse of MeasurementRunTimeIsNull.
		/// </summary>
		[Browsable(false)]
		public bool HasMeasurementRunTime { get { return !MeasurementRunTimeIsNull; } }
		[Browsable(false)]
		public bool MeasurementRunTimeIsNull { get { return !MeasurementRunTime.HasValue; } }
		#region Methods

		/// <summary>
		/// object.Equals on the boxed DateTime? treats two nulls as equal and a null against a
		/// value as different.
		/// </summary>
		public override bool Equals(object obj)
		{
			var other = obj as General;
			if(other == null) return false;
			return
				object.Equals(other.Id, Id) &&
				object.Equals(other.MeasurementRunTime, MeasurementRunTime) &&
				object.Equals(other.Enabled, Enabled);
		}


		/// <summary>
		/// Uses only Id, which is consistent with Equals since equal records share an Id; a record
		/// whose Id changes gets a different hash.
		/// </summary>
		public override int GetHashCode() { return Id.GetHashCode(); }
	
		#endregion
	}

	#pragma warning restore CS1591, CS3008
}
