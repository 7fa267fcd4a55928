/*
 * Maps one row of the GaugeTypes table, with an integer id and two string columns, onto a sealed,
 * serializable object. Each column has a private backing field, an overriding property that skips
 * unchanged values, marks the object dirty and notifies, and an accessor class. GetColumnAccess
 * matches a column against statically resolved descriptors to pick the accessor. Loading through
 * FromReader writes fields directly, while SetValue goes through the properties.
 */
using System;
using System.Data;
using System.Text;
using EPO.Framework.Objects;
using EPO.Interfaces.Database;
using EPO.Database.Sql;
using EPO.Database.Sql.Objects;
using EPO.Database.Sql.Queries;
namespace DBObject
{
	// DataBase Object with its sql interaction

	#pragma warning disable 0169

	namespace Impl_DatabaseSchema
	{
		#region db object

		[Serializable]
		[ShortTypeName("DatabaseSchema.GaugeTypes")]
		public sealed partial class GaugeTypes 
		{
			#region custom code

			#endregion
		}

		/// <summary>
		/// Provides column value access methods for GaugeTypes._DBField_Id.
		/// </summary>
		public class GaugeTypes_FA_GaugeTypes_Id : IDBColumnAccess
		{
			public virtual ExtendedColumn Column
			{
				get { return GaugeTypes._DBColumn_Id; }
			}

			/// <summary>
			/// Writes the backing field directly, so loading a row leaves the object clean and
			/// raises no notifications.
			/// </summary>
			public void FromReader(object target, IDataReader reader, int index)
			{
				GaugeTypes typed = (GaugeTypes)target;
				int value = reader.GetInt32(index);              
				typed._DBField_Id = value;
			}

			public object GetValue(object target)
			{
				GaugeTypes typed = (GaugeTypes)target;
				return typed.Id;
			}

			public void SetValue(object target, object value)
			{
				GaugeTypes typed = (GaugeTypes)target;
				typed.Id = (int)value;
			}
		}

		/// <summary>
		/// Provides column value access methods for GaugeTypes._DBField_GaugeProperties.
		/// </summary>
		public class GaugeTypes_FA_GaugeTypes_GaugeProperties : IDBColumnAccess
		{
			public virtual ExtendedColumn Column
			{
				get { return GaugeTypes._DBColumn_GaugeProperties; }
			}

			public void FromReader(object target, IDataReader reader, int index)
			{
				GaugeTypes typed = (GaugeTypes)target;
				// GaugeProperties and Name are read without a DBNull check, so both columns are
				// read as always holding a string.
				string value = reader.GetString(index);              
				typed._DBField_GaugeProperties = value;
			}

			public object GetValue(object target)
			{
				GaugeTypes typed = (GaugeTypes)target;
				return typed.GaugeProperties;
			}

			/// <summary>
			/// Assigns through the property, so dirty tracking and notification apply. A value that
			/// is not a string fails at the cast.
			/// </summary>
			public void SetValue(object target, object value)
			{
				GaugeTypes typed = (GaugeTypes)target;
				typed.GaugeProperties = (string)value;
			}
		}

		/// <summary>
		/// Provides column value access methods for GaugeTypes._DBField_Name.
		/// </summary>
		public class GaugeTypes_FA_GaugeTypes_Name : IDBColumnAccess
		{
			public virtual ExtendedColumn Column
			{
				get { return GaugeTypes._DBColumn_Name; }
			}

			public void FromReader(object target, IDataReader reader, int index)
			{
				GaugeTypes typed = (GaugeTypes)target;
				string value = reader.GetString(index);              
				typed._DBField_Name = value;
			}

			public object GetValue(object target)
			{
				GaugeTypes typed = (GaugeTypes)target;
				return typed.Name;
			}

			public void SetValue(object target, object value)
			{
				GaugeTypes typed = (GaugeTypes)target;
				typed.Name = (string)value;
			}
		}
		sealed public partial class GaugeTypes : DatabaseSchema.GaugeTypes
		{
			// Database field declarations
			#region Database field declarations

			internal int _DBField_Id;
			/// <summary>
			/// Internal so that the accessor classes can load the fields without going through the
			/// setters.
			/// </summary>
			internal string _DBField_GaugeProperties;
			internal string _DBField_Name;

			#endregion

			// Attribute access for database fields
			#region Attribute access for database fields

			[Field]
			override public int Id
			{
				set
				{
					// An unchanged value returns before SetDirty, so the object stays clean.
					if (_DBField_Id == value) return;
					_DBField_Id = value;
					SetDirty();
					NotifyPropertyChanged("Id");
				}
				get
				{
					return _DBField_Id;
				}
			}

			[Field]
			override public string GaugeProperties
			{
				set
				{
					// object.Equals compares the strings by value and treats two nulls as equal.
					if (object.Equals(_DBField_GaugeProperties, value)) return;
					_DBField_GaugeProperties = value;
					SetDirty();
					NotifyPropertyChanged("GaugeProperties");
				}
				get
				{
					return _DBField_GaugeProperties;
				}
			}

			[Field]
			override public string Name
			{
				set
				{
					if (object.Equals(_DBField_Name, value)) return;
					_DBField_Name = value;
					SetDirty();
					NotifyPropertyChanged("Name");
				}
				get
				{
					return _DBField_Name;
				}
			}

			#endregion
			// Column Access
			#region Column Access

			internal static ExtendedColumn _DBColumn_Id = DBObject<DatabaseSchema.GaugeTypes>.FindColumn("GaugeTypes", "Id");
			/// <summary>
			/// Resolved once, during type initialization, by table and column name, and shared by
			/// all instances.
			/// </summary>
			internal static ExtendedColumn _DBColumn_GaugeProperties = DBObject<DatabaseSchema.GaugeTypes>.FindColumn("GaugeTypes", "GaugeProperties");
			internal static ExtendedColumn _DBColumn_Name = DBObject<DatabaseSchema.GaugeTypes>.FindColumn("GaugeTypes", "Name");

			/// <summary>
			/// Returns a new accessor for the first descriptor that equals the requested column.
			/// </summary>
			public override IDBColumnAccess GetColumnAccess(EPO.Database.Sql.Queries.Column c)
			{
				if (_DBColumn_Id.Equals(c))
				{
					return new GaugeTypes_FA_GaugeTypes_Id();
				}
				if (_DBColumn_GaugeProperties.Equals(c))
				{
					return new GaugeTypes_FA_GaugeTypes_GaugeProperties();
				}
				if (_DBColumn_Name.Equals(c))
				{
					return new GaugeTypes_FA_GaugeTypes_Name();
				}
				// Columns from other tables get null.
				return null;
			}

			#endregion
		}

		#endregion
	}
	#pragma warning restore 0169
}
