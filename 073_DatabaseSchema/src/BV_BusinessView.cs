/*
 * Maps the BV_BusinessView table to an abstract record type whose Id, Caption and Image properties
 * carry DBColumn attributes, while the nested DBNames and DBSchema classes give the same table and
 * columns as constants and column objects for building queries. Image holds a GZip-compressed byte
 * array: SaveImage encodes a picture as PNG and hands the bytes to SaveImageBytes for compression,
 * and LoadImage reverses this through LoadImageBytes. Before a record is deleted, BeforeDelete
 * removes link rows and clears node references that point at its Id, then sends change
 * notifications.
 */
using System;
using System.Linq;
using System.IO;
using System.Drawing;
using System.IO.Compression;
using System.Data;
using EPO.Database.Sql;
using EPO.Database.Sql.Queries;
using EPO.Database.Sql.Objects;
using EPO.Framework.Objects;
using EPO.Database.Sql.Plugin;
using EPO.Interfaces.Database;

namespace DatabaseSchema
{
	#pragma warning disable CS1591, CS3008

	[Serializable]
	[DBTable("BV_BusinessView")]
	[ShortTypeName("BV_BusinessView")]
	public abstract class BV_BusinessView : DBObject<BV_BusinessView>
	{
		/// <summary>
		/// Holds only string constants for the table and column names; the private constructor
		/// stops instances from being created.
		/// </summary>
		public sealed class DBNames
		{
			public const string TableName = "BV_BusinessView";
			public const string Id = "Id";
			public const string Caption = "Caption";
			public const string Image = "Image";
			private DBNames() {}
		}

		public sealed class DBSchema
		{
			[Serializable]
			public class BV_BusinessViewTable : Table 
			{
				public BV_BusinessViewTable() : base("BV_BusinessView") { }
			}
			/// <summary>
			/// Keep this above the column fields: static fields initialize in textual order and
			/// every column constructor passes DBSchema.Table, so moving it below them would hand
			/// the columns a null table.
			/// </summary>
			public static readonly Table Table = new BV_BusinessViewTable();
			[Serializable]
			public class IdColumn : ExtendedColumn
			{
				private const string _ColumnName = "Id";
				private static readonly SqlType _SqlType = SqlType.Int;
				private static readonly bool _PrimaryKey = true;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = true;
				/// <summary>
				/// Because &amp;&amp; binds tighter than ||, this reads _PrimaryKey || (name equals
				/// "Id" ignoring case &amp;&amp; no foreign table); here _PrimaryKey is already
				/// true, so the result is true.
				/// </summary>
				private static bool IsThisPrimaryKey(string name) { return _PrimaryKey || string.Compare(name, _ColumnName, true) == 0 && GetThisForeignTableName(name) == null; }
				private static string GetThisForeignTableName(string name) { return _ForeignTableName; }
				private static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }
				public IdColumn() : base(DBSchema.Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName)) {}
			}

			public static readonly IdColumn Id = new IdColumn();
			[Serializable]
			public class CaptionColumn : ExtendedColumn
			{
				private const string _ColumnName = "Caption";
				private static readonly SqlType _SqlType = SqlType.VarChar.ChangeSize(150);
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = true;
				private static bool IsThisPrimaryKey(string name) { return _PrimaryKey || string.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null; }
				private static string GetThisForeignTableName(string name) { return _ForeignTableName; }
				private static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }
				public CaptionColumn() : base(DBSchema.Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName)) {}
			}

			public static readonly CaptionColumn Caption = new CaptionColumn();
			[Serializable]
			public class ImageColumn : ExtendedColumn
			{
				private const string _ColumnName = "Image";
				private static readonly SqlType _SqlType = SqlType.Blob;
				private static readonly bool _PrimaryKey = false;
				private static readonly string _ForeignTableName = null;
				private static readonly bool _Required = true;
				private static bool IsThisPrimaryKey(string name) { return _PrimaryKey || string.Compare(name, "Id", true) == 0 && GetThisForeignTableName(name) == null; }
				private static string GetThisForeignTableName(string name) { return _ForeignTableName; }
				private static bool IsThisRequired(string name) { return _Required || IsThisPrimaryKey(name); }
				public ImageColumn() : base(DBSchema.Table, _ColumnName, _SqlType, IsThisPrimaryKey(_ColumnName), GetThisForeignTableName(_ColumnName), IsThisRequired(_ColumnName)) {}
			}

			public static readonly ImageColumn Image = new ImageColumn();
			private DBSchema() {}
		}
		[DBColumn(Type="Int", PrimaryKey=true, ForeignTableName = null, Required=true)]
		[Field]
		public abstract int Id { get; set; }
		[DBColumn(Type="VarChar(150)", PrimaryKey=false, ForeignTableName = null, Required=true)]
		[Field]
		public abstract string Caption { get; set; }
		[DBColumn(Type="Blob", PrimaryKey=false, ForeignTableName = null, Required=true)]
		[Field]
		public abstract byte[] Image { get; set; }

		#region Methods

		/// <summary>
		/// Compares all three mapped columns; GetHashCode below uses only Id, which stays
		/// consistent because records that are equal here share the same Id.
		/// </summary>
		public override bool Equals(object obj)
		{
			var other = obj as BV_BusinessView;
			if(other == null) return false;
			return
				object.Equals(other.Id, Id) &&
				object.Equals(other.Caption, Caption) &&
				object.Equals(other.Image, Image);
		}


		public override int GetHashCode() { return Id.GetHashCode(); }
	
		public void SaveImageBytes(byte[] imgBytes)
		{
			using(MemoryStream ms = new MemoryStream())
			{
				using(GZipStream gzs = new GZipStream(ms, CompressionMode.Compress))
				{
					// A null imgBytes throws at imgBytes.Length; an empty array still produces a
					// GZip stream with its header and footer.
					gzs.Write(imgBytes, 0,imgBytes.Length);
				}
				// Read only after the GZipStream is disposed, since disposing writes the final
				// compressed block and footer; MemoryStream.ToArray still works after the
				// GZipStream has closed ms.
				this.Image = ms.ToArray();
			}
		}

		public void SaveImage(Image img)
		{

			using(MemoryStream ms = new MemoryStream())
			{
				// Always PNG, whatever format img was loaded from, so LoadImage decodes PNG data.
				System.Drawing.Imaging.ImageFormat imageFormat = System.Drawing.Imaging.ImageFormat.Png;
				img.Save(ms,imageFormat);
				ms.Position = 0;
				SaveImageBytes(ms.ToArray());
			}
		}

		public Image LoadImage()
		{
			using(MemoryStream ms = new MemoryStream(LoadImageBytes()))
			{
				using(Image img = System.Drawing.Image.FromStream(ms))
				{
					// Image.FromStream needs its stream open for the image's lifetime, so a Bitmap
					// copy is returned and both the stream and the first image can be disposed.
					return new Bitmap(img);
				}
			}
		}
		public byte[] LoadImageBytes()
		{
			byte[] image = null;
			// A null Image makes the MemoryStream constructor throw; bytes that are not GZip data
			// fail on the first Read.
			using(MemoryStream ms = new MemoryStream(this.Image))
			{
				
				using(GZipStream gzs = new GZipStream(ms, CompressionMode.Decompress))
				{
					using(var dms = new MemoryStream())
					{
						var buffer = new byte[4096];
						while(true)
						{
							// Read returns 0 only at the end of the decompressed data, which ends
							// the loop; a pass may fill less than 4096 bytes, so only size bytes
							// are written.
							int size = gzs.Read(buffer, 0, buffer.Length);
							if(size>0)
								dms.Write(buffer, 0, size);
							else
								break;
						}
						dms.Position = 0;
						image = dms.ToArray();
					}
				}
			}
			return image;
		}
		#endregion

		protected override bool BeforeDelete(IDbConnection connection, IDbTransaction transaction, IDTracer idTracer)
		{
			DatabaseChanges dbChanges = new DatabaseChanges();

			// Check constraint for BV_BusinessViewNodeLink
			var linkDelete = BV_BusinessViewNodeLink.CreateDeleteQuery();
			linkDelete.AddWhere(BV_BusinessViewNodeLink.DBSchema.BusinessViewId, MatchType.Equal, this.Id);
			var deletedLinks = linkDelete.ExecuteNonQueryWithTransaction(connection, transaction);
			if(deletedLinks > 0)
			{
				dbChanges[BV_BusinessViewNodeLink.DBSchema.Table].MarkAllRecordsAsChanged();
			}

		
			// Check constraint for ST_Nodes
			var nodeUpdate = ST_Nodes.CreateUpdateQuery().AddSet(ST_Nodes.DBSchema.BusinessViewId, null as Int32?).AddWhere(ST_Nodes.DBSchema.BusinessViewId, MatchType.Equal, this.Id);
			// Nodes that point at this view are kept, with BusinessViewId set to null; the typed
			// null as Int32? selects a nullable int for the set value.
			var clearedNodes = nodeUpdate.ExecuteNonQueryWithTransaction(connection, transaction);
			if(clearedNodes > 0)
			{
				dbChanges[ST_Nodes.DBSchema.Table].MarkAllRecordsAsChanged();
			}


			dbChanges.SendNotifications();	// Send notifications so also contsraint deleted items will be reported
			return base.BeforeDelete(connection, transaction, idTracer);
		}
	}

	#pragma warning restore CS1591, CS3008
}
