/*
 * Maps one row of the Esc_Rule table onto a sealed, serializable object and lets a column-driven
 * data layer read and write its columns. Each database column has a private backing field, an
 * overriding property whose setter skips unchanged values, marks the object dirty and raises
 * change notifications, and a small accessor class. GetColumnAccess matches a column against
 * statically resolved column descriptors and hands back the matching accessor. Loading goes
 * through the accessor's FromReader, which writes the backing field directly, while SetValue goes
 * through the property. Custom code swaps placeholder foreign-key ids for real ones and reports
 * validation errors per column.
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
		[ShortTypeName("DatabaseSchema.Esc_Rule")]
		public sealed partial class Esc_Rule 
		{
			#region custom code

			/// <summary>
			/// Replaces placeholder ids in UserId and ServiceWindowId with real ids from idTracer.
			/// The result starts from the base class answer and can only be cleared here, never set
			/// back to true. An unresolved placeholder therefore makes the whole call report false.
			/// </summary>
			public override bool UpdateAllForeignKeys(IDTracer idTracer)
			{
				// Must run first so the base class can resolve its own keys before this class
				// narrows the result.
				bool needFlush = base.UpdateAllForeignKeys(idTracer);
				int newId;
				// The null check guards the Value access. Ids that IDTracer does not flag as
				// placeholders are left as they are.
				if (UserId != null && IDTracer.IsFakeId(UserId.Value))
				{
					// Example: base returns true and UserId holds a placeholder that idTracer can
					// map. UserId becomes the new id, which goes through the setter, so the object
					// is marked dirty and notifications fire. If the placeholder cannot be mapped,
					// the value stays and the result becomes false.
					if (idTracer.IsRealIdKnown(UserId.Value, out newId))
						UserId = newId;
					else
						needFlush = false;
				}
				// Checked on its own, even if UserId already cleared the result, so a resolvable
				// ServiceWindowId is still replaced in the same call.
				if (ServiceWindowId != null && IDTracer.IsFakeId(ServiceWindowId.Value))
				{
					if (idTracer.IsRealIdKnown(ServiceWindowId.Value, out newId))
						ServiceWindowId = newId;
					else
						needFlush = false;
				}
                // True only if the base returned true and every placeholder id met here was
                // mapped.
                return needFlush;
			}

			/// <summary>
			/// Returns the validation message for one column name, or falls back to the base class.
			/// Description, AlarmDelay and ResetDelay are checked against their current property
			/// values.
			/// </summary>
			protected override string GetColumnError(string columnName)
			{
				try
				{
					// Column names are compared with ordinal, case-sensitive string equality, so
					// "description" does not match and goes straight to the base.
					if (columnName == "Description")
					{
						var result = ValidateDescription(this.Description);
						// A null or empty message counts as valid, and control falls through to
						// the base class check rather than returning empty.
						if (!string.IsNullOrEmpty(result))
							return result;
					}
					if (columnName == "AlarmDelay")
					{
						var result = ValidateAlarmDelay(this.AlarmDelay);
						if (!string.IsNullOrEmpty(result))
							return result;
					}
					if (columnName == "ResetDelay")
					{
						var result = ValidateResetDelay(this.ResetDelay);
						if (!string.IsNullOrEmpty(result))
							return result;
					}
				}
				catch (Exception ex)
				{
					// Any exception thrown by a validator becomes the error text. The base call
					// below sits outside the try, so its exceptions still propagate.
					return ex.Message;
				}
				// Reached for unchecked columns and for checked columns whose validator reported
				// nothing.
				return base.GetColumnError(columnName);
			}

			#endregion
		}

		/// <summary>
		/// Provides column value access methods for Esc_Rule._DBField_Id.
		/// </summary>
		public class Esc_Rule_FA_Esc_Rule_Id : IDBColumnAccess
		{
			/// <summary>
			/// Links this accessor to the static descriptor that GetColumnAccess compares against.
			/// </summary>
			public virtual ExtendedColumn Column
			{
				get { return Esc_Rule._DBColumn_Id; }
			}

			/// <summary>
			/// Writes the backing field, not the property, so loading a row does not mark the
			/// object dirty, raise notifications or run validation.
			/// </summary>
			public void FromReader(object target, IDataReader reader, int index)
			{
				Esc_Rule typed = (Esc_Rule)target;
				// There is no DBNull check, so the column is read as always holding an integer.
				int value = reader.GetInt32(index);              
				typed._DBField_Id = value;
			}

			/// <summary>
			/// Reads through the property and returns the value boxed as object.
			/// </summary>
			public object GetValue(object target)
			{
				Esc_Rule typed = (Esc_Rule)target;
				return typed.Id;
			}

			/// <summary>
			/// Assigns through the property, so the setter's equality skip, dirty flag and
			/// notifications apply. A value that is not a boxed int fails at the cast.
			/// </summary>
			public void SetValue(object target, object value)
			{
				Esc_Rule typed = (Esc_Rule)target;
				typed.Id = (int)value;
			}
		}

		/// <summary>
		/// Provides column value access methods for Esc_Rule._DBField_Enabled.
		/// </summary>
		public class Esc_Rule_FA_Esc_Rule_Enabled : IDBColumnAccess
		{
			public virtual ExtendedColumn Column
			{
				get { return Esc_Rule._DBColumn_Enabled; }
			}

			public void FromReader(object target, IDataReader reader, int index)
			{
				// Same direct-field load as Id, read as a non-null boolean.
				Esc_Rule typed = (Esc_Rule)target;
				bool value = reader.GetBoolean(index);              
				typed._DBField_Enabled = value;
			}

			public object GetValue(object target)
			{
				Esc_Rule typed = (Esc_Rule)target;
				return typed.Enabled;
			}

			public void SetValue(object target, object value)
			{
				Esc_Rule typed = (Esc_Rule)target;
				typed.Enabled = (bool)value;
			}
		}

		/// <summary>
		/// Provides column value access methods for Esc_Rule._DBField_UserId.
		/// </summary>
		public class Esc_Rule_FA_Esc_Rule_UserId : IDBColumnAccess
		{
			public virtual ExtendedColumn Column
			{
				get { return Esc_Rule._DBColumn_UserId; }
			}

			public void FromReader(object target, IDataReader reader, int index)
			{
				Esc_Rule typed = (Esc_Rule)target;
				int? value;
				// A database NULL becomes a null UserId. Any other value is read as an integer.
				if (reader.IsDBNull(index))
				{
					value = null;
				}
				else
				{
					value = reader.GetInt32(index);
				}
				typed._DBField_UserId = value;
			}

			public object GetValue(object target)
			{
				Esc_Rule typed = (Esc_Rule)target;
				// An empty UserId is returned as a plain null instead of a boxed nullable.
				if (!typed.UserId.HasValue)
					return null;
				return typed.UserId.Value;
			}

			public void SetValue(object target, object value)
			{
				Esc_Rule typed = (Esc_Rule)target;
				// Null clears the id through the setter. Otherwise the boxed int is unboxed to
				// int? before assignment.
				if (value == null)
					typed.UserId = null;
				else
					typed.UserId = (int?)value;
			}
		}

		/// <summary>
		/// Provides column value access methods for Esc_Rule._DBField_ServiceWindowId.
		/// </summary>
		public class Esc_Rule_FA_Esc_Rule_ServiceWindowId : IDBColumnAccess
		{
			public virtual ExtendedColumn Column
			{
				get { return Esc_Rule._DBColumn_ServiceWindowId; }
			}

			public void FromReader(object target, IDataReader reader, int index)
			{
				// Same nullable-integer handling as UserId, writing the ServiceWindowId backing
				// field.
				Esc_Rule typed = (Esc_Rule)target;
				int? value;
				if (reader.IsDBNull(index))
				{
					value = null;
				}
				else
				{
					value = reader.GetInt32(index);
				}
				typed._DBField_ServiceWindowId = value;
			}

			public object GetValue(object target)
			{
				Esc_Rule typed = (Esc_Rule)target;
				if (!typed.ServiceWindowId.HasValue)
					return null;
				return typed.ServiceWindowId.Value;
			}

			public void SetValue(object target, object value)
			{
				Esc_Rule typed = (Esc_Rule)target;
				if (value == null)
					typed.ServiceWindowId = null;
				else
					typed.ServiceWindowId = (int?)value;
			}
		}

		/// <summary>
		/// Provides column value access methods for Esc_Rule._DBField_Description.
		/// </summary>
		public class Esc_Rule_FA_Esc_Rule_Description : IDBColumnAccess
		{
			public virtual ExtendedColumn Column
			{
				get { return Esc_Rule._DBColumn_Description; }
			}

			public void FromReader(object target, IDataReader reader, int index)
			{
				Esc_Rule typed = (Esc_Rule)target;
				// Read without a DBNull check. Because the field is written directly,
				// ValidateDescription does not run on loaded values.
				string value = reader.GetString(index);              
				typed._DBField_Description = value;
			}

			public object GetValue(object target)
			{
				Esc_Rule typed = (Esc_Rule)target;
				return typed.Description;
			}

			public void SetValue(object target, object value)
			{
				Esc_Rule typed = (Esc_Rule)target;
				// The setter validates first, so an invalid description throws
				// ApplicationException and leaves the current value unchanged.
				typed.Description = (string)value;
			}
		}

		/// <summary>
		/// Provides column value access methods for Esc_Rule._DBField_AlarmDelay.
		/// </summary>
		public class Esc_Rule_FA_Esc_Rule_AlarmDelay : IDBColumnAccess
		{
			public virtual ExtendedColumn Column
			{
				get { return Esc_Rule._DBColumn_AlarmDelay; }
			}

			public void FromReader(object target, IDataReader reader, int index)
			{
				Esc_Rule typed = (Esc_Rule)target;
				int value = reader.GetInt32(index);              
				typed._DBField_AlarmDelay = value;
			}

			public object GetValue(object target)
			{
				Esc_Rule typed = (Esc_Rule)target;
				return typed.AlarmDelay;
			}

			public void SetValue(object target, object value)
			{
				Esc_Rule typed = (Esc_Rule)target;
				// Goes through validation in the AlarmDelay setter. A null value fails at the
				// unboxing cast before the setter is reached.
				typed.AlarmDelay = (int)value;
			}
		}

		/// <summary>
		/// Provides column value access methods for Esc_Rule._DBField_ResetDelay.
		/// </summary>
		public class Esc_Rule_FA_Esc_Rule_ResetDelay : IDBColumnAccess
		{
			public virtual ExtendedColumn Column
			{
				get { return Esc_Rule._DBColumn_ResetDelay; }
			}

			public void FromReader(object target, IDataReader reader, int index)
			{
				Esc_Rule typed = (Esc_Rule)target;
				int value = reader.GetInt32(index);              
				typed._DBField_ResetDelay = value;
			}

			public object GetValue(object target)
			{
				Esc_Rule typed = (Esc_Rule)target;
				return typed.ResetDelay;
			}

			public void SetValue(object target, object value)
			{
				Esc_Rule typed = (Esc_Rule)target;
				// Validated by ValidateResetDelay inside the setter, as with AlarmDelay.
				typed.ResetDelay = (int)value;
			}
		}

		/// <summary>
		/// Provides column value access methods for Esc_Rule._DBField_Culture.
		/// </summary>
		public class Esc_Rule_FA_Esc_Rule_Culture : IDBColumnAccess
		{
			public virtual ExtendedColumn Column
			{
				get { return Esc_Rule._DBColumn_Culture; }
			}

			public void FromReader(object target, IDataReader reader, int index)
			{
				Esc_Rule typed = (Esc_Rule)target;
				string value;
				// Culture, Category and RegEx allow NULL and load it as a null string.
				if (reader.IsDBNull(index))
				{
					value = null;
				}
				else
				{
					value = reader.GetString(index);
				}
				typed._DBField_Culture = value;
			}

			public object GetValue(object target)
			{
				Esc_Rule typed = (Esc_Rule)target;
				return typed.Culture;
			}

			public void SetValue(object target, object value)
			{
				Esc_Rule typed = (Esc_Rule)target;
				typed.Culture = (string)value;
			}
		}

		/// <summary>
		/// Provides column value access methods for Esc_Rule._DBField_Status.
		/// </summary>
		public class Esc_Rule_FA_Esc_Rule_Status : IDBColumnAccess
		{
			public virtual ExtendedColumn Column
			{
				get { return Esc_Rule._DBColumn_Status; }
			}

			public void FromReader(object target, IDataReader reader, int index)
			{
				Esc_Rule typed = (Esc_Rule)target;
				// Read without a DBNull check, unlike Culture.
				string value = reader.GetString(index);              
				typed._DBField_Status = value;
			}

			public object GetValue(object target)
			{
				Esc_Rule typed = (Esc_Rule)target;
				return typed.Status;
			}

			public void SetValue(object target, object value)
			{
				Esc_Rule typed = (Esc_Rule)target;
				typed.Status = (string)value;
			}
		}

		/// <summary>
		/// Provides column value access methods for Esc_Rule._DBField_Category.
		/// </summary>
		public class Esc_Rule_FA_Esc_Rule_Category : IDBColumnAccess
		{
			public virtual ExtendedColumn Column
			{
				get { return Esc_Rule._DBColumn_Category; }
			}

			public void FromReader(object target, IDataReader reader, int index)
			{
				Esc_Rule typed = (Esc_Rule)target;
				string value;
				if (reader.IsDBNull(index))
				{
					value = null;
				}
				else
				{
					value = reader.GetString(index);
				}
				typed._DBField_Category = value;
			}

			public object GetValue(object target)
			{
				Esc_Rule typed = (Esc_Rule)target;
				return typed.Category;
			}

			public void SetValue(object target, object value)
			{
				Esc_Rule typed = (Esc_Rule)target;
				typed.Category = (string)value;
			}
		}

		/// <summary>
		/// Provides column value access methods for Esc_Rule._DBField_RegEx.
		/// </summary>
		public class Esc_Rule_FA_Esc_Rule_RegEx : IDBColumnAccess
		{
			public virtual ExtendedColumn Column
			{
				get { return Esc_Rule._DBColumn_RegEx; }
			}

			public void FromReader(object target, IDataReader reader, int index)
			{
				Esc_Rule typed = (Esc_Rule)target;
				string value;
				if (reader.IsDBNull(index))
				{
					value = null;
				}
				else
				{
					value = reader.GetString(index);
				}
				typed._DBField_RegEx = value;
			}

			public object GetValue(object target)
			{
				Esc_Rule typed = (Esc_Rule)target;
				return typed.RegEx;
			}

			public void SetValue(object target, object value)
			{
				Esc_Rule typed = (Esc_Rule)target;
				typed.RegEx = (string)value;
			}
		}

		/// <summary>
		/// Provides column value access methods for Esc_Rule._DBField_UseRegEx.
		/// </summary>
		public class Esc_Rule_FA_Esc_Rule_UseRegEx : IDBColumnAccess
		{
			public virtual ExtendedColumn Column
			{
				get { return Esc_Rule._DBColumn_UseRegEx; }
			}

			public void FromReader(object target, IDataReader reader, int index)
			{
				Esc_Rule typed = (Esc_Rule)target;
				// Loaded like Enabled, as a non-null boolean.
				bool value = reader.GetBoolean(index);              
				typed._DBField_UseRegEx = value;
			}

			public object GetValue(object target)
			{
				Esc_Rule typed = (Esc_Rule)target;
				return typed.UseRegEx;
			}

			public void SetValue(object target, object value)
			{
				Esc_Rule typed = (Esc_Rule)target;
				typed.UseRegEx = (bool)value;
			}
		}

		/// <summary>
		/// Provides column value access methods for Esc_Rule._DBField_ActionAsXml.
		/// </summary>
		public class Esc_Rule_FA_Esc_Rule_ActionAsXml : IDBColumnAccess
		{
			public virtual ExtendedColumn Column
			{
				get { return Esc_Rule._DBColumn_ActionAsXml; }
			}

			public void FromReader(object target, IDataReader reader, int index)
			{
				Esc_Rule typed = (Esc_Rule)target;
				// Read without a DBNull check, like Description and Status.
				string value = reader.GetString(index);              
				typed._DBField_ActionAsXml = value;
			}

			public object GetValue(object target)
			{
				Esc_Rule typed = (Esc_Rule)target;
				return typed.ActionAsXml;
			}

			public void SetValue(object target, object value)
			{
				Esc_Rule typed = (Esc_Rule)target;
				typed.ActionAsXml = (string)value;
			}
		}
		sealed public partial class Esc_Rule : DatabaseSchema.Esc_Rule
		{
			// Database field declarations
			#region Database field declarations

			internal int _DBField_Id;
			/// <summary>
			/// Internal visibility lets the accessor classes in this namespace load these fields
			/// directly and bypass the property logic.
			/// </summary>
			internal bool _DBField_Enabled;
			internal int? _DBField_UserId;
			internal int? _DBField_ServiceWindowId;
			internal string _DBField_Description;
			internal int _DBField_AlarmDelay;
			internal int _DBField_ResetDelay;
			internal string _DBField_Culture;
			internal string _DBField_Status;
			internal string _DBField_Category;
			internal string _DBField_RegEx;
			internal bool _DBField_UseRegEx;
			internal string _DBField_ActionAsXml;

			#endregion

			// Attribute access for database fields
			#region Attribute access for database fields

			[Field]
			override public int Id
			{
				set
				{
					// Returns early on an unchanged value, so reassigning the same id neither
					// marks the object dirty nor notifies.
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
			override public bool Enabled
			{
				set
				{
					if (_DBField_Enabled == value) return;
					_DBField_Enabled = value;
					SetDirty();
					NotifyPropertyChanged("Enabled");
				}
				get
				{
					return _DBField_Enabled;
				}
			}

			[Field]
			override public int? UserId
			{
				set
				{
					// object.Equals compares the boxed nullables by value, and two nulls count as
					// equal, so assigning null over null is skipped.
					if (object.Equals(_DBField_UserId, value)) return;
					// HasUserId is sampled before and after the assignment, and its change
					// notification is raised only when the two readings differ.
					bool old = HasUserId;
					_DBField_UserId = value;
					SetDirty();
					NotifyPropertyChanged("UserId");
					if (old == HasUserId)
						return;
					NotifyPropertyChanged("HasUserId");
				}
				get
				{
					return _DBField_UserId;
				}
			}

			[Field]
			override public int? ServiceWindowId
			{
				set
				{
					if (object.Equals(_DBField_ServiceWindowId, value)) return;
					bool old = HasServiceWindowId;
					_DBField_ServiceWindowId = value;
					SetDirty();
					NotifyPropertyChanged("ServiceWindowId");
					if (old == HasServiceWindowId)
						return;
					NotifyPropertyChanged("HasServiceWindowId");
				}
				get
				{
					return _DBField_ServiceWindowId;
				}
			}

			[Field]
			override public string Description
			{
				set
				{
					// Validation runs after the equality check, so assigning the current value
					// never throws even if it would fail validation now.
					if (object.Equals(_DBField_Description, value)) return;
					string msg = ValidateDescription(value);
					if (!String.IsNullOrEmpty(msg))
					{
						// Throwing here leaves the field, the dirty flag and the listeners
						// untouched.
						throw new ApplicationException(msg);
					}
					_DBField_Description = value;
					SetDirty();
					NotifyPropertyChanged("Description");
				}
				get
				{
					return _DBField_Description;
				}
			}

			[Field]
			override public int AlarmDelay
			{
				set
				{
					if (_DBField_AlarmDelay == value) return;
					string msg = ValidateAlarmDelay(value);
					if (!String.IsNullOrEmpty(msg))
					{
						throw new ApplicationException(msg);
					}
					_DBField_AlarmDelay = value;
					SetDirty();
					// The ChangedAlarmDelay hook runs after the object is marked dirty but before
					// listeners hear of the change.
					ChangedAlarmDelay();
					NotifyPropertyChanged("AlarmDelay");
				}
				get
				{
					return _DBField_AlarmDelay;
				}
			}

			[Field]
			override public int ResetDelay
			{
				set
				{
					if (_DBField_ResetDelay == value) return;
					string msg = ValidateResetDelay(value);
					if (!String.IsNullOrEmpty(msg))
					{
						throw new ApplicationException(msg);
					}
					_DBField_ResetDelay = value;
					SetDirty();
					// The ChangedResetDelay hook follows the same order as the AlarmDelay setter:
					// validate, assign, mark dirty, hook, notify.
					ChangedResetDelay();
					NotifyPropertyChanged("ResetDelay");
				}
				get
				{
					return _DBField_ResetDelay;
				}
			}

			[Field]
			override public string Culture
			{
				set
				{
					if (object.Equals(_DBField_Culture, value)) return;
					bool old = HasCulture;
					_DBField_Culture = value;
					SetDirty();
					NotifyPropertyChanged("Culture");
					if (old == HasCulture)
						return;
					NotifyPropertyChanged("HasCulture");
				}
				get
				{
					return _DBField_Culture;
				}
			}

			[Field]
			override public string Status
			{
				set
				{
					// Status has no validation step, but it does call a ChangedStatus hook before
					// notifying.
					if (object.Equals(_DBField_Status, value)) return;
					_DBField_Status = value;
					SetDirty();
					ChangedStatus();
					NotifyPropertyChanged("Status");
				}
				get
				{
					return _DBField_Status;
				}
			}

			[Field]
			override public string Category
			{
				set
				{
					if (object.Equals(_DBField_Category, value)) return;
					bool old = HasCategory;
					_DBField_Category = value;
					SetDirty();
					NotifyPropertyChanged("Category");
					if (old == HasCategory)
						return;
					NotifyPropertyChanged("HasCategory");
				}
				get
				{
					return _DBField_Category;
				}
			}

			[Field]
			override public string RegEx
			{
				set
				{
					if (object.Equals(_DBField_RegEx, value)) return;
					// Category and RegEx raise their Has notifications only on a presence change,
					// as UserId does.
					bool old = HasRegEx;
					_DBField_RegEx = value;
					SetDirty();
					NotifyPropertyChanged("RegEx");
					if (old == HasRegEx)
						return;
					NotifyPropertyChanged("HasRegEx");
				}
				get
				{
					return _DBField_RegEx;
				}
			}

			[Field]
			override public bool UseRegEx
			{
				set
				{
					// Plain boolean column with no validation, no hook and no companion Has
					// property.
					if (_DBField_UseRegEx == value) return;
					_DBField_UseRegEx = value;
					SetDirty();
					NotifyPropertyChanged("UseRegEx");
				}
				get
				{
					return _DBField_UseRegEx;
				}
			}

			[Field]
			override public string ActionAsXml
			{
				set
				{
					if (object.Equals(_DBField_ActionAsXml, value)) return;
					_DBField_ActionAsXml = value;
					SetDirty();
					NotifyPropertyChanged("ActionAsXml");
				}
				get
				{
					return _DBField_ActionAsXml;
				}
			}

			#endregion
			// Column Access
			#region Column Access

			internal static ExtendedColumn _DBColumn_Id = DBObject<DatabaseSchema.Esc_Rule>.FindColumn("Esc_Rule", "Id");
			/// <summary>
			/// Column descriptors are looked up once, during type initialization, by table and
			/// column name, and are shared by every instance and every accessor.
			/// </summary>
			internal static ExtendedColumn _DBColumn_Enabled = DBObject<DatabaseSchema.Esc_Rule>.FindColumn("Esc_Rule", "Enabled");
			internal static ExtendedColumn _DBColumn_UserId = DBObject<DatabaseSchema.Esc_Rule>.FindColumn("Esc_Rule", "UserId");
			internal static ExtendedColumn _DBColumn_ServiceWindowId = DBObject<DatabaseSchema.Esc_Rule>.FindColumn("Esc_Rule", "ServiceWindowId");
			internal static ExtendedColumn _DBColumn_Description = DBObject<DatabaseSchema.Esc_Rule>.FindColumn("Esc_Rule", "Description");
			internal static ExtendedColumn _DBColumn_AlarmDelay = DBObject<DatabaseSchema.Esc_Rule>.FindColumn("Esc_Rule", "AlarmDelay");
			internal static ExtendedColumn _DBColumn_ResetDelay = DBObject<DatabaseSchema.Esc_Rule>.FindColumn("Esc_Rule", "ResetDelay");
			internal static ExtendedColumn _DBColumn_Culture = DBObject<DatabaseSchema.Esc_Rule>.FindColumn("Esc_Rule", "Culture");
			internal static ExtendedColumn _DBColumn_Status = DBObject<DatabaseSchema.Esc_Rule>.FindColumn("Esc_Rule", "Status");
			internal static ExtendedColumn _DBColumn_Category = DBObject<DatabaseSchema.Esc_Rule>.FindColumn("Esc_Rule", "Category");
			internal static ExtendedColumn _DBColumn_RegEx = DBObject<DatabaseSchema.Esc_Rule>.FindColumn("Esc_Rule", "RegEx");
			internal static ExtendedColumn _DBColumn_UseRegEx = DBObject<DatabaseSchema.Esc_Rule>.FindColumn("Esc_Rule", "UseRegEx");
			internal static ExtendedColumn _DBColumn_ActionAsXml = DBObject<DatabaseSchema.Esc_Rule>.FindColumn("Esc_Rule", "ActionAsXml");

			/// <summary>
			/// Tests the requested column against each descriptor in declaration order and returns
			/// a new accessor on the first match, so callers get a fresh instance every time.
			/// </summary>
			public override IDBColumnAccess GetColumnAccess(EPO.Database.Sql.Queries.Column c)
			{
				if (_DBColumn_Id.Equals(c))
				{
					return new Esc_Rule_FA_Esc_Rule_Id();
				}
				if (_DBColumn_Enabled.Equals(c))
				{
					return new Esc_Rule_FA_Esc_Rule_Enabled();
				}
				if (_DBColumn_UserId.Equals(c))
				{
					return new Esc_Rule_FA_Esc_Rule_UserId();
				}
				if (_DBColumn_ServiceWindowId.Equals(c))
				{
					return new Esc_Rule_FA_Esc_Rule_ServiceWindowId();
				}
				if (_DBColumn_Description.Equals(c))
				{
					return new Esc_Rule_FA_Esc_Rule_Description();
				}
				if (_DBColumn_AlarmDelay.Equals(c))
				{
					return new Esc_Rule_FA_Esc_Rule_AlarmDelay();
				}
				if (_DBColumn_ResetDelay.Equals(c))
				{
					return new Esc_Rule_FA_Esc_Rule_ResetDelay();
				}
				if (_DBColumn_Culture.Equals(c))
				{
					return new Esc_Rule_FA_Esc_Rule_Culture();
				}
				if (_DBColumn_Status.Equals(c))
				{
					return new Esc_Rule_FA_Esc_Rule_Status();
				}
				if (_DBColumn_Category.Equals(c))
				{
					return new Esc_Rule_FA_Esc_Rule_Category();
				}
				if (_DBColumn_RegEx.Equals(c))
				{
					return new Esc_Rule_FA_Esc_Rule_RegEx();
				}
				if (_DBColumn_UseRegEx.Equals(c))
				{
					return new Esc_Rule_FA_Esc_Rule_UseRegEx();
				}
				if (_DBColumn_ActionAsXml.Equals(c))
				{
					return new Esc_Rule_FA_Esc_Rule_ActionAsXml();
				}
				// A column that is not part of this table yields null, so callers must check
				// before use.
				return null;
			}

			#endregion
		}

		#endregion
	}
	#pragma warning restore 0169
}
