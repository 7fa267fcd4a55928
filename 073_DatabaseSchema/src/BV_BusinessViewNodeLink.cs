/*
 * Maps one row of the BV_BusinessViewNodeLink table onto an abstract data object. DBNames holds
 * the table and column names as string constants. DBSchema turns each name into one Table or
 * ExtendedColumn instance carrying its SQL type, key, foreign-table and required flags. The
 * abstract properties carry DBColumn attributes that mirror those flags and leave value storage to
 * a derived type. The closing extensions turn the packed integer colour and tolerance columns and
 * the three font columns into Color, per-channel ints and a Font, and raise change notifications
 * for these derived names. Equality compares every column, while the hash uses Id alone.
 */
#pragma warning disable 1591

namespace DatabaseSchema
{
	using System;
	using System.ComponentModel;
	using System.Data.Common;
	using System.Drawing;
	using EPO.Database;
	using EPO.Database.Sql;
	using EPO.Database.Sql.Objects;
	using EPO.Database.Sql.Queries;
	using EPO.Framework;
	using EPO.Framework.Objects;
	using EPO.Interfaces;
	
	/// <summary>
	/// Represents a row of the '<c>BV_BusinessViewNodeLink</c>' table.
	/// </summary>
	
	[Serializable]
	[DBTable("BV_BusinessViewNodeLink")]
	[ShortTypeName("BV_BusinessViewNodeLink")]
	public abstract class BV_BusinessViewNodeLink : DBObject< BV_BusinessViewNodeLink >
	{
		#region DBNames
		
		/// <summary>
		/// Provides table and column names for 'BV_BusinessViewNodeLink' table.
		/// </summary>
		
		public sealed class DBNames
		{
			/// <summary>
			/// The private constructor blocks instantiation, so DBNames serves only as a holder for
			/// constants.
			/// </summary>
			DBNames() { }
			
			/// <summary>
			/// These constants feed the table constructor and each column class's _ColumnName, and
			/// IsThisPrimaryKey compares names against Id; changing a value here changes the SQL
			/// name used everywhere in the schema.
			/// </summary>
			public const string TableName = "BV_BusinessViewNodeLink";
			public const string Id = "Id";
			public const string BusinessViewId = "BusinessViewId";
			public const string NodeId = "NodeId";
			public const string NodeSubPath = "NodeSubPath";
			public const string X = "X";
			public const string Y = "Y";
			public const string FillColorRGB = "FillColorRGB";
			public const string UseBorder = "UseBorder";
			public const string BorderColorRGB = "BorderColorRGB";
			public const string ToleranceRGB = "ToleranceRGB";
			public const string DontColorNormal = "DontColorNormal";
			public const string Opacity = "Opacity";
			public const string DataKey = "DataKey";
			public const string IsVirtual = "IsVirtual";
			public const string DisplayAs = "DisplayAs";
			public const string NFontName = "NFontName";
			public const string NFontSize = "NFontSize";
			public const string NFontStyle = "NFontStyle";
			public const string Round = "Round";
		}
		
		#endregion
		
		#region DBSchema
		
		/// <summary>
		/// Provides schema metadata for '<c>BV_BusinessViewNodeLink</c>' table.
		/// </summary>
		
		public sealed class DBSchema
		{
			/// <summary>
			/// The private constructor leaves DBSchema as a static holder of one shared Table and
			/// one instance per column.
			/// </summary>
			DBSchema() { }
			
			/// <summary>
			/// Table must stay declared above the column fields, because static field initializers
			/// run in textual order and every column constructor passes DBSchema.Table to its base;
			/// a column initialized first would receive a null table.
			/// </summary>
			public static readonly Table Table = new BV_BusinessViewNodeLinkTable();
			public static readonly IdColumn Id = new IdColumn();
			public static readonly BusinessViewIdColumn BusinessViewId = new BusinessViewIdColumn();
			public static readonly NodeIdColumn NodeId = new NodeIdColumn();
			public static readonly NodeSubPathColumn NodeSubPath = new NodeSubPathColumn();
			public static readonly XColumn X = new XColumn();
			public static readonly YColumn Y = new YColumn();
			public static readonly FillColorRGBColumn FillColorRGB = new FillColorRGBColumn();
			public static readonly UseBorderColumn UseBorder = new UseBorderColumn();
			public static readonly BorderColorRGBColumn BorderColorRGB = new BorderColorRGBColumn();
			public static readonly ToleranceRGBColumn ToleranceRGB = new ToleranceRGBColumn();
			public static readonly DontColorNormalColumn DontColorNormal = new DontColorNormalColumn();
			public static readonly OpacityColumn Opacity = new OpacityColumn();
			public static readonly DataKeyColumn DataKey = new DataKeyColumn();
			public static readonly IsVirtualColumn IsVirtual = new IsVirtualColumn();
			public static readonly DisplayAsColumn DisplayAs = new DisplayAsColumn();
			public static readonly NFontNameColumn NFontName = new NFontNameColumn();
			public static readonly NFontSizeColumn NFontSize = new NFontSizeColumn();
			public static readonly NFontStyleColumn NFontStyle = new NFontStyleColumn();
			public static readonly RoundColumn Round = new RoundColumn();
			
			[Serializable]
			public class BV_BusinessViewNodeLinkTable : Table
			{
				/// <summary>
				/// The table object is built from DBNames.TableName, so the schema's table name and
				/// the name constant cannot drift apart.
				/// </summary>
				public BV_BusinessViewNodeLinkTable() : base(DBNames.TableName) { }
			}
			
			[Serializable]
			public class IdColumn : ExtendedColumn
			{
				/// <summary>
				/// Base arguments in order are the owning table, column name, SQL type, primary-key
				/// flag, foreign table name and required flag, all computed from the private
				/// statics below; every column class repeats this pattern.
				/// </summary>
				public IdColumn() : base(DBSchema.Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName)) { }
				
				private const string _ColumnName = DBNames.Id;
				private static readonly SqlType _SqlType = SqlType.Int;
				private static readonly bool _PrimaryKey = true;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = true;
				
				/// <summary>
				/// A column is a primary key if flagged, or if its name equals Id ignoring case and
				/// it has no foreign table; here _PrimaryKey is true, so Id is the key, while for
				/// every other column the name test fails and the flag alone decides.
				/// </summary>
				static bool IsThisPrimaryKey(string name) { return _PrimaryKey || (String.Compare(name, DBNames.Id, true) == 0 && GetThisForeignTableName(name) == null); }
				static string GetThisForeignTableName(string name) { return _ForeignTableName; }
				/// <summary>
				/// A primary key is always treated as required, so Id would stay required even if
				/// _Required were set to false.
				/// </summary>
				static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }
			}
			
			[Serializable]
			public class BusinessViewIdColumn : ExtendedColumn
			{
				/// <summary>
				/// Required integer that points to the BV_BusinessView table, tying each link row
				/// to its owning view.
				/// </summary>
				public BusinessViewIdColumn() : base(DBSchema.Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName)) { }
				
				private const string _ColumnName = DBNames.BusinessViewId;
				private static readonly SqlType _SqlType = SqlType.Int;
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = "BV_BusinessView";
				private static readonly bool _Required = true;
				
				static bool IsThisPrimaryKey(string name) { return _PrimaryKey || (String.Compare(name, DBNames.Id, true) == 0 && GetThisForeignTableName(name) == null); }
				static string GetThisForeignTableName(string name) { return _ForeignTableName; }
				static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }
			}
			
			[Serializable]
			public class NodeIdColumn : ExtendedColumn
			{
				/// <summary>
				/// Required integer that points to the ST_Nodes table; together with BusinessViewId
				/// it links a node into a view.
				/// </summary>
				public NodeIdColumn() : base(DBSchema.Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName)) { }
				
				private const string _ColumnName = DBNames.NodeId;
				private static readonly SqlType _SqlType = SqlType.Int;
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = "ST_Nodes";
				private static readonly bool _Required = true;
				
				static bool IsThisPrimaryKey(string name) { return _PrimaryKey || (String.Compare(name, DBNames.Id, true) == 0 && GetThisForeignTableName(name) == null); }
				static string GetThisForeignTableName(string name) { return _ForeignTableName; }
				static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }
			}
			
			[Serializable]
			public class NodeSubPathColumn : ExtendedColumn
			{
				public NodeSubPathColumn() : base(DBSchema.Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName)) { }
				
				private const string _ColumnName = DBNames.NodeSubPath;
				/// <summary>
				/// Size 200 matches the VarChar(200) declared on the NodeSubPath property
				/// attribute; change both together.
				/// </summary>
				private static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(200);
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				/// <summary>
				/// One of only two optional columns, with Round; HasNodeSubPath and
				/// NodeSubPathIsNull treat both null and an empty string as absent.
				/// </summary>
				private static readonly bool _Required = false;
				
				static bool IsThisPrimaryKey(string name) { return _PrimaryKey || (String.Compare(name, DBNames.Id, true) == 0 && GetThisForeignTableName(name) == null); }
				static string GetThisForeignTableName(string name) { return _ForeignTableName; }
				static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }
			}
			
			[Serializable]
			public class XColumn : ExtendedColumn
			{
				/// <summary>
				/// X and Y are required integer coordinates of the link.
				/// </summary>
				public XColumn() : base(DBSchema.Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName)) { }
				
				private const string _ColumnName = DBNames.X;
				private static readonly SqlType _SqlType = SqlType.Int;
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = true;
				
				static bool IsThisPrimaryKey(string name) { return _PrimaryKey || (String.Compare(name, DBNames.Id, true) == 0 && GetThisForeignTableName(name) == null); }
				static string GetThisForeignTableName(string name) { return _ForeignTableName; }
				static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }
			}
			
			[Serializable]
			public class YColumn : ExtendedColumn
			{
				public YColumn() : base(DBSchema.Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName)) { }
				
				private const string _ColumnName = DBNames.Y;
				private static readonly SqlType _SqlType = SqlType.Int;
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = true;
				
				static bool IsThisPrimaryKey(string name) { return _PrimaryKey || (String.Compare(name, DBNames.Id, true) == 0 && GetThisForeignTableName(name) == null); }
				static string GetThisForeignTableName(string name) { return _ForeignTableName; }
				static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }
			}
			
			[Serializable]
			public class FillColorRGBColumn : ExtendedColumn
			{
				/// <summary>
				/// Stores a packed colour as 0xRRGGBB, which the FillColor property reads and
				/// writes.
				/// </summary>
				public FillColorRGBColumn() : base(DBSchema.Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName)) { }
				
				private const string _ColumnName = DBNames.FillColorRGB;
				private static readonly SqlType _SqlType = SqlType.Int;
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = true;
				
				static bool IsThisPrimaryKey(string name) { return _PrimaryKey || (String.Compare(name, DBNames.Id, true) == 0 && GetThisForeignTableName(name) == null); }
				static string GetThisForeignTableName(string name) { return _ForeignTableName; }
				static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }
			}
			
			[Serializable]
			public class UseBorderColumn : ExtendedColumn
			{
				public UseBorderColumn() : base(DBSchema.Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName)) { }
				
				private const string _ColumnName = DBNames.UseBorder;
				/// <summary>
				/// Required Boolean, so a row cannot be saved without an explicit true or false.
				/// </summary>
				private static readonly SqlType _SqlType = SqlType.Boolean;
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = true;
				
				static bool IsThisPrimaryKey(string name) { return _PrimaryKey || (String.Compare(name, DBNames.Id, true) == 0 && GetThisForeignTableName(name) == null); }
				static string GetThisForeignTableName(string name) { return _ForeignTableName; }
				static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }
			}
			
			[Serializable]
			public class BorderColorRGBColumn : ExtendedColumn
			{
				/// <summary>
				/// Same packed 0xRRGGBB layout as FillColorRGB, exposed through BorderColor.
				/// </summary>
				public BorderColorRGBColumn() : base(DBSchema.Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName)) { }
				
				private const string _ColumnName = DBNames.BorderColorRGB;
				private static readonly SqlType _SqlType = SqlType.Int;
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = true;
				
				static bool IsThisPrimaryKey(string name) { return _PrimaryKey || (String.Compare(name, DBNames.Id, true) == 0 && GetThisForeignTableName(name) == null); }
				static string GetThisForeignTableName(string name) { return _ForeignTableName; }
				static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }
			}
			
			[Serializable]
			public class ToleranceRGBColumn : ExtendedColumn
			{
				/// <summary>
				/// Packs three 8-bit channel tolerances into one integer, read and written per
				/// channel by ToleranceR, ToleranceG and ToleranceB.
				/// </summary>
				public ToleranceRGBColumn() : base(DBSchema.Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName)) { }
				
				private const string _ColumnName = DBNames.ToleranceRGB;
				private static readonly SqlType _SqlType = SqlType.Int;
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = true;
				
				static bool IsThisPrimaryKey(string name) { return _PrimaryKey || (String.Compare(name, DBNames.Id, true) == 0 && GetThisForeignTableName(name) == null); }
				static string GetThisForeignTableName(string name) { return _ForeignTableName; }
				static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }
			}
			
			[Serializable]
			public class DontColorNormalColumn : ExtendedColumn
			{
				public DontColorNormalColumn() : base(DBSchema.Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName)) { }
				
				private const string _ColumnName = DBNames.DontColorNormal;
				private static readonly SqlType _SqlType = SqlType.Boolean;
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = true;
				
				static bool IsThisPrimaryKey(string name) { return _PrimaryKey || (String.Compare(name, DBNames.Id, true) == 0 && GetThisForeignTableName(name) == null); }
				static string GetThisForeignTableName(string name) { return _ForeignTableName; }
				static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }
			}
			
			[Serializable]
			public class OpacityColumn : ExtendedColumn
			{
				public OpacityColumn() : base(DBSchema.Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName)) { }
				
				private const string _ColumnName = DBNames.Opacity;
				/// <summary>
				/// Stored as a plain required integer; nothing in this type limits its range.
				/// </summary>
				private static readonly SqlType _SqlType = SqlType.Int;
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = true;
				
				static bool IsThisPrimaryKey(string name) { return _PrimaryKey || (String.Compare(name, DBNames.Id, true) == 0 && GetThisForeignTableName(name) == null); }
				static string GetThisForeignTableName(string name) { return _ForeignTableName; }
				static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }
			}
			
			[Serializable]
			public class DataKeyColumn : ExtendedColumn
			{
				public DataKeyColumn() : base(DBSchema.Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName)) { }
				
				private const string _ColumnName = DBNames.DataKey;
				private static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(200);
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = true;
				
				static bool IsThisPrimaryKey(string name) { return _PrimaryKey || (String.Compare(name, DBNames.Id, true) == 0 && GetThisForeignTableName(name) == null); }
				static string GetThisForeignTableName(string name) { return _ForeignTableName; }
				static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }
			}
			
			[Serializable]
			public class IsVirtualColumn : ExtendedColumn
			{
				public IsVirtualColumn() : base(DBSchema.Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName)) { }
				
				private const string _ColumnName = DBNames.IsVirtual;
				private static readonly SqlType _SqlType = SqlType.Boolean;
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = true;
				
				static bool IsThisPrimaryKey(string name) { return _PrimaryKey || (String.Compare(name, DBNames.Id, true) == 0 && GetThisForeignTableName(name) == null); }
				static string GetThisForeignTableName(string name) { return _ForeignTableName; }
				static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }
			}
			
			[Serializable]
			public class DisplayAsColumn : ExtendedColumn
			{
				public DisplayAsColumn() : base(DBSchema.Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName)) { }
				
				private const string _ColumnName = DBNames.DisplayAs;
				/// <summary>
				/// Holds the name of an eDisplayAs value, parsed back by eeDisplayAs; the
				/// 20-character size limits how long those names can be.
				/// </summary>
				private static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(20);
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = true;
				
				static bool IsThisPrimaryKey(string name) { return _PrimaryKey || (String.Compare(name, DBNames.Id, true) == 0 && GetThisForeignTableName(name) == null); }
				static string GetThisForeignTableName(string name) { return _ForeignTableName; }
				static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }
			}
			
			[Serializable]
			public class NFontNameColumn : ExtendedColumn
			{
				public NFontNameColumn() : base(DBSchema.Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName)) { }
				
				private const string _ColumnName = DBNames.NFontName;
				/// <summary>
				/// Holds the font family name used to rebuild RealFont; 50 characters is the column
				/// limit.
				/// </summary>
				private static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(50);
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = true;
				
				static bool IsThisPrimaryKey(string name) { return _PrimaryKey || (String.Compare(name, DBNames.Id, true) == 0 && GetThisForeignTableName(name) == null); }
				static string GetThisForeignTableName(string name) { return _ForeignTableName; }
				static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }
			}
			
			[Serializable]
			public class NFontSizeColumn : ExtendedColumn
			{
				public NFontSizeColumn() : base(DBSchema.Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName)) { }
				
				private const string _ColumnName = DBNames.NFontSize;
				/// <summary>
				/// NFontSize is stored as an integer, so fractional sizes are lost when RealFont is
				/// assigned.
				/// </summary>
				private static readonly SqlType _SqlType = SqlType.Int;
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = true;
				
				static bool IsThisPrimaryKey(string name) { return _PrimaryKey || (String.Compare(name, DBNames.Id, true) == 0 && GetThisForeignTableName(name) == null); }
				static string GetThisForeignTableName(string name) { return _ForeignTableName; }
				static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }
			}
			
			[Serializable]
			public class NFontStyleColumn : ExtendedColumn
			{
				public NFontStyleColumn() : base(DBSchema.Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName)) { }
				
				private const string _ColumnName = DBNames.NFontStyle;
				/// <summary>
				/// Holds the integer value of a FontStyle flag combination.
				/// </summary>
				private static readonly SqlType _SqlType = SqlType.Int;
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = true;
				
				static bool IsThisPrimaryKey(string name) { return _PrimaryKey || (String.Compare(name, DBNames.Id, true) == 0 && GetThisForeignTableName(name) == null); }
				static string GetThisForeignTableName(string name) { return _ForeignTableName; }
				static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }
			}
			
			[Serializable]
			public class RoundColumn : ExtendedColumn
			{
				public RoundColumn() : base(DBSchema.Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName)) { }
				
				private const string _ColumnName = DBNames.Round;
				private static readonly SqlType _SqlType = SqlType.Int;
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				/// <summary>
				/// Optional, matching the nullable Int32? Round property; RoundIsNull is true only
				/// when Round has no value.
				/// </summary>
				private static readonly bool _Required = false;
				
				static bool IsThisPrimaryKey(string name) { return _PrimaryKey || (String.Compare(name, DBNames.Id, true) == 0 && GetThisForeignTableName(name) == null); }
				static string GetThisForeignTableName(string name) { return _ForeignTableName; }
				static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }
			}
		}
		
		#endregion
		
		#region Generated Properties
		
		/// <summary>
		/// Gets or sets the value for the '<c>Id</c>' column.
		/// </summary>
		
		[FieldAttribute()]
		[DBColumn(Type = "Int", PrimaryKey = true, Required = true)]
		public abstract int Id { get; set; }
		
		/// <summary>
		/// Gets or sets the value for the '<c>BusinessViewId</c>' column.
		/// </summary>
		
		[FieldAttribute()]
		[DBColumn(Type = "Int", ForeignTableName = "BV_BusinessView", Required = true)]
		public abstract int BusinessViewId { get; set; }
		
		/// <summary>
		/// Gets or sets the value for the '<c>NodeId</c>' column.
		/// </summary>
		
		[FieldAttribute()]
		[DBColumn(Type = "Int", ForeignTableName = "ST_Nodes", Required = true)]
		public abstract int NodeId { get; set; }
		
		/// <summary>
		/// Gets or sets the value for the '<c>NodeSubPath</c>' column.
		/// </summary>
		
		[FieldAttribute()]
		[DBColumn(Type = "VarChar(200)")]
		public abstract string NodeSubPath { get; set; }
		
		/// <summary>
		/// Gets or sets the value for the '<c>X</c>' column.
		/// </summary>
		
		[FieldAttribute()]
		[DBColumn(Type = "Int", Required = true)]
		public abstract int X { get; set; }
		
		/// <summary>
		/// Gets or sets the value for the '<c>Y</c>' column.
		/// </summary>
		
		[FieldAttribute()]
		[DBColumn(Type = "Int", Required = true)]
		public abstract int Y { get; set; }
		
		/// <summary>
		/// Gets or sets the value for the '<c>FillColorRGB</c>' column.
		/// </summary>
		
		[FieldAttribute()]
		[DBColumn(Type = "Int", Required = true)]
		public abstract int FillColorRGB { get; set; }
		
		/// <summary>
		/// Gets or sets the value for the '<c>UseBorder</c>' column.
		/// </summary>
		
		[FieldAttribute()]
		[DBColumn(Type = "Boolean", Required = true)]
		public abstract bool UseBorder { get; set; }
		
		/// <summary>
		/// Gets or sets the value for the '<c>BorderColorRGB</c>' column.
		/// </summary>
		
		[FieldAttribute()]
		[DBColumn(Type = "Int", Required = true)]
		public abstract int BorderColorRGB { get; set; }
		
		/// <summary>
		/// Gets or sets the value for the '<c>ToleranceRGB</c>' column.
		/// </summary>
		
		[FieldAttribute()]
		[DBColumn(Type = "Int", Required = true)]
		public abstract int ToleranceRGB { get; set; }
		
		/// <summary>
		/// Gets or sets the value for the '<c>DontColorNormal</c>' column.
		/// </summary>
		
		[FieldAttribute()]
		[DBColumn(Type = "Boolean", Required = true)]
		public abstract bool DontColorNormal { get; set; }
		
		/// <summary>
		/// Gets or sets the value for the '<c>Opacity</c>' column.
		/// </summary>
		
		[FieldAttribute()]
		[DBColumn(Type = "Int", Required = true)]
		public abstract int Opacity { get; set; }
		
		/// <summary>
		/// Gets or sets the value for the '<c>DataKey</c>' column.
		/// </summary>
		
		[FieldAttribute()]
		[DBColumn(Type = "VarChar(200)")]
		public abstract string DataKey { get; set; }
		
		/// <summary>
		/// Gets or sets the value for the '<c>IsVirtual</c>' column.
		/// </summary>
		
		[FieldAttribute()]
		[DBColumn(Type = "Boolean", Required = true)]
		public abstract bool IsVirtual { get; set; }
		
		/// <summary>
		/// Gets or sets the value for the '<c>DisplayAs</c>' column.
		/// </summary>
		
		[FieldAttribute()]
		[DBColumn(Type = "VarChar(20)", Required = true)]
		public abstract string DisplayAs { get; set; }
		
		/// <summary>
		/// Gets or sets the value for the '<c>NFontName</c>' column.
		/// </summary>
		
		[FieldAttribute()]
		[DBColumn(Type = "VarChar(50)", Required = true)]
		public abstract string NFontName { get; set; }
		
		/// <summary>
		/// Gets or sets the value for the '<c>NFontSize</c>' column.
		/// </summary>
		
		[FieldAttribute()]
		[DBColumn(Type = "Int", Required = true)]
		public abstract int NFontSize { get; set; }
		
		/// <summary>
		/// Gets or sets the value for the '<c>NFontStyle</c>' column.
		/// </summary>
		
		[FieldAttribute()]
		[DBColumn(Type = "Int", Required = true)]
		public abstract int NFontStyle { get; set; }
		
		/// <summary>
		/// Gets or sets the value for the '<c>Round</c>' column.
		/// </summary>
		
		[FieldAttribute()]
		[DBColumn(Type = "Int", Required = false)]
		public abstract Int32? Round { get; set; }
		
		/// <summary>
		/// Gets a value indicating whether the value of the '<c>NodeSubPath</c>' column has a value.
		/// </summary>
		
		[Browsable(false)]
		public bool HasNodeSubPath { get { return !NodeSubPathIsNull; } }
		
		/// <summary>
		/// Gets a value indicating whether the value of the '<c>NodeSubPath</c>' column does not have a value (or the given type's default value).
		/// </summary>
		
		[Browsable(false)]
		public bool NodeSubPathIsNull { get { return String.IsNullOrEmpty(NodeSubPath); } }
		
		/// <summary>
		/// Gets a value indicating whether the value of the '<c>Round</c>' column has a value.
		/// </summary>
		
		[Browsable(false)]
		public bool HasRound { get { return !RoundIsNull; } }
		
		/// <summary>
		/// Gets a value indicating whether the value of the '<c>Round</c>' column does not have a value (or the given type's default value).
		/// </summary>
		
		[Browsable(false)]
		public bool RoundIsNull { get { return !Round.HasValue; } }
		
		/// <summary>
		/// Determines whether the specified System.Object is equal to the current System.Object.
		/// </summary>
		
		public override bool Equals(object obj)
		{
			// The as-cast yields null both for a null argument and for an object of another type,
			// so both cases return false.
			BV_BusinessViewNodeLink target = (obj as BV_BusinessViewNodeLink);
			if (target == null) return false;
			// Every column is compared and evaluation stops at the first mismatch; object.Equals
			// compares boxed ints, bools and strings by value and treats two null Round values as
			// equal, but a null and an empty NodeSubPath count as different here.
			return object.Equals(target.Id, this.Id) && object.Equals(target.BusinessViewId, this.BusinessViewId) && object.Equals(target.NodeId, this.NodeId) && object.Equals(target.NodeSubPath, this.NodeSubPath) && object.Equals(target.X, this.X) && object.Equals(target.Y, this.Y) && object.Equals(target.FillColorRGB, this.FillColorRGB) && object.Equals(target.UseBorder, this.UseBorder) && object.Equals(target.BorderColorRGB, this.BorderColorRGB) && object.Equals(target.ToleranceRGB, this.ToleranceRGB) && object.Equals(target.DontColorNormal, this.DontColorNormal) && object.Equals(target.Opacity, this.Opacity) && object.Equals(target.DataKey, this.DataKey) && object.Equals(target.IsVirtual, this.IsVirtual) && object.Equals(target.DisplayAs, this.DisplayAs) && object.Equals(target.NFontName, this.NFontName) && object.Equals(target.NFontSize, this.NFontSize) && object.Equals(target.NFontStyle, this.NFontStyle) && object.Equals(target.Round, this.Round);
		}
		
		/// <summary>
		/// Serves as a hash function for a particular type.
		/// </summary>
		
		public override int GetHashCode()
		{
			// Objects that are equal always share an Id, so hashing on Id alone stays consistent
			// with Equals; changing Id while the object sits in a hash-based collection would
			// leave it under the wrong bucket.
			return Id.GetHashCode();
		}
		
		#endregion
		
		#region Property Extensions
		
		/// <summary>
		/// Raises a notification under the derived name FillColor, so listeners to the Color view
		/// learn of changes to the packed integer.
		/// </summary>
		protected void ChangedFillColorRGB() { NotifyPropertyChanged("FillColor"); }
		public Color FillColor
		{
			// Shift binds tighter than AND, so each term is (value >> n) & 0xFF; for 0x336699 this
			// gives R 51, G 102, B 153, and the three-argument FromArgb makes alpha 255.
			get { return Color.FromArgb(FillColorRGB >> 16 & 0xFF, FillColorRGB >> 8 & 0xFF, FillColorRGB & 0xFF); }
			// Packs the channels as R<<16 | G<<8 | B, dropping alpha; R 255, G 128, B 0 stores
			// 0xFF8000, which is 16744448, and a half-transparent colour reads back fully opaque.
			set { FillColorRGB = (value.R << 16) | (value.G << 8) | (value.B); }
		}
		
		/// <summary>
		/// Same notification pattern as FillColor, for the derived BorderColor.
		/// </summary>
		protected void ChangedBorderColorRGB() { NotifyPropertyChanged("BorderColor"); }
		public Color BorderColor
		{
			// Unpacks BorderColorRGB with the same bit layout as FillColor.
			get { return Color.FromArgb(BorderColorRGB >> 16 & 0xFF, BorderColorRGB >> 8 & 0xFF, BorderColorRGB & 0xFF); }
			// Packs R, G and B into BorderColorRGB, discarding alpha as FillColor does.
			set { BorderColorRGB = (value.R << 16) | (value.G << 8) | (value.B); }
		}
		
		/// <summary>
		/// A single ToleranceRGB column backs all three channel properties, so any change to it
		/// notifies all three.
		/// </summary>
		protected void ChangedToleranceRGB() { NotifyPropertyChanged("ToleranceR"); NotifyPropertyChanged("ToleranceG"); NotifyPropertyChanged("ToleranceB"); }
		public int ToleranceR
		{
			// The red tolerance sits in bits 16 to 23.
			get { return (ToleranceRGB >> 16 & 0xFF); }
			// Clears bits 16 to 23, keeps the other bits and inserts the low 8 bits of value; with
			// 0x102030 and value 5 the result is 0x052030, and an out-of-range value such as 300
			// is stored as 44.
			set { ToleranceRGB = (ToleranceRGB & ~0x00FF0000) | ((value & 0xFF) <<   16); }
		}
		public int ToleranceG
		{
			// The green tolerance sits in bits 8 to 15.
			get { return (ToleranceRGB >>  8 & 0xFF); }
			// Replaces only bits 8 to 15; with 0x102030 and value 0xAA the result is 0x10AA30.
			set { ToleranceRGB = (ToleranceRGB & ~0x0000FF00) | ((value & 0xFF) <<    8); }
		}
		public int ToleranceB
		{
			// The blue tolerance sits in the lowest 8 bits.
			get { return (ToleranceRGB       & 0xFF); }
			// Replaces only the lowest byte; the shift by zero keeps the same form as the other
			// two setters.
			set { ToleranceRGB = (ToleranceRGB & ~0x000000FF) | ((value & 0xFF) <<    0); }
		}
		
		/// <summary>
		/// All three font columns feed RealFont, so a change to any one notifies that single
		/// derived property.
		/// </summary>
		protected void ChangedNFontName() { NotifyPropertyChanged("RealFont"); }
		protected void ChangedNFontSize() { NotifyPropertyChanged("RealFont"); }
		protected void ChangedNFontStyle() { NotifyPropertyChanged("RealFont"); }
		public Font RealFont
		{
			get
			{
				// An empty name or a zero size counts as no font, and a default generic sans-serif
				// font at size 25 is returned, ignoring NFontStyle.
				if (String.IsNullOrEmpty(NFontName) || NFontSize == 0)
					return new Font(FontFamily.GenericSansSerif, 25);
				// NFontStyle is cast to the FontStyle flags, so 3 gives Bold plus Italic; each
				// read builds a new Font, which the caller must dispose.
				return new Font(NFontName, NFontSize, (FontStyle)NFontStyle);
			}
			set
			{
				// Stores only the family name; the font's unit is not saved, and the getter's
				// constructor uses points, so a font given in another unit reads back in points.
				NFontName = value.FontFamily.Name;
				// The cast truncates toward zero, so 10.5 becomes 10, and any size below 1 becomes
				// 0, which the getter treats as unset and replaces with the default font.
				NFontSize = (Int32)value.Size;
				// Stores the FontStyle flags as their integer value, reversed by the cast in the
				// getter.
				NFontStyle = (Int32)value.Style;
			}
		}
		
		/// <summary>
		/// Enum.Parse matches names case-sensitively and also accepts numeric strings; a null
		/// DisplayAs throws ArgumentNullException and an unknown name throws ArgumentException,
		/// while the setter stores the enum name, which must fit the 20-character column.
		/// </summary>
		public eDisplayAs eeDisplayAs { get { return (eDisplayAs)Enum.Parse(typeof(eDisplayAs), DisplayAs); } set { DisplayAs = value.ToString(); } }
		
		#endregion
	}
}

#pragma warning restore 1591
