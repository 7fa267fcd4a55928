/*
 * Maps one row of the ST_NetworkSNMPGenMesNodes table onto a serializable object, with one
 * accessor class per column for the database layer. The static column handles are looked up once
 * by table and column name, and GetColumnAccess matches a requested column against them to pick
 * the matching accessor. Loading goes through each accessor's FromReader, which writes the
 * internal backing field directly and so skips SetDirty and NotifyPropertyChanged. SetValue goes
 * through the property setters, which call both. UpdateAllForeignKeys swaps a temporary Id for the
 * real one once the tracer knows it.
 */
using EPO.Database;
using EPO.Database.Sql;
using EPO.Database.Sql.Objects;
using EPO.Database.Sql.Queries;
using EPO.Framework.Objects;
using EPO.Interfaces.Database;
using System;
using System.Data;


namespace DBObject.Impl_DatabaseSchema {

	[Serializable]
	[ShortTypeName ( "DatabaseSchema.ST_NetworkSNMPGenMesNodes" )]
	public sealed class ST_NetworkSNMPGenMesNodes : DatabaseSchema.ST_NetworkSNMPGenMesNodes {


		#region Database field declarations

		/// <summary>
		/// The backing fields are internal so the accessor classes below can fill them straight
		/// from a data reader without going through the setters.
		/// </summary>
		internal int _DBField_Id;
		internal string _DBField_Caption;
		internal string _DBField_Device;
		internal string _DBField_DataLabel;
		internal string _DBField_QueriedFrom;
		internal int? _DBField_StatusUpdateDelay;

		/// <summary>
		/// Each handle is resolved once per type from the table and column names. The accessors'
		/// Column properties return these same objects, and GetColumnAccess compares requested
		/// columns against them.
		/// </summary>
		internal static ExtendedColumn _DBColumn_Id = EPO.Database.Sql.Objects.DBObject<DatabaseSchema.ST_NetworkSNMPGenMesNodes>.FindColumn ( "ST_NetworkSNMPGenMesNodes", "Id" );
		internal static ExtendedColumn _DBColumn_Caption = EPO.Database.Sql.Objects.DBObject<DatabaseSchema.ST_NetworkSNMPGenMesNodes>.FindColumn ( "ST_NetworkSNMPGenMesNodes", "Caption" );
		internal static ExtendedColumn _DBColumn_Device = EPO.Database.Sql.Objects.DBObject<DatabaseSchema.ST_NetworkSNMPGenMesNodes>.FindColumn ( "ST_NetworkSNMPGenMesNodes", "Device" );
		internal static ExtendedColumn _DBColumn_DataLabel = EPO.Database.Sql.Objects.DBObject<DatabaseSchema.ST_NetworkSNMPGenMesNodes>.FindColumn ( "ST_NetworkSNMPGenMesNodes", "DataLabel" );
		internal static ExtendedColumn _DBColumn_QueriedFrom = EPO.Database.Sql.Objects.DBObject<DatabaseSchema.ST_NetworkSNMPGenMesNodes>.FindColumn ( "ST_NetworkSNMPGenMesNodes", "QueriedFrom" );
		internal static ExtendedColumn _DBColumn_StatusUpdateDelay = EPO.Database.Sql.Objects.DBObject<DatabaseSchema.ST_NetworkSNMPGenMesNodes>.FindColumn ( "ST_NetworkSNMPGenMesNodes", "StatusUpdateDelay" );

		#endregion // Database field declarations

		#region Database field and property implementation

		[Field]
		public override int Id {

			get { return _DBField_Id; }
			set {
				// object.Equals returns early on an unchanged value, so setting the same Id again
				// neither calls SetDirty nor sends a notification.
				if ( object.Equals ( _DBField_Id, value )) return;
				_DBField_Id = value;
				
				SetDirty ();
				NotifyPropertyChanged ( "Id" );
				
			}
		}



		[Field]
		public override string Caption {

			get { return _DBField_Caption; }
			set {
				// For strings the early return also covers setting null over null, since
				// object.Equals(null, null) is true.
				if ( object.Equals ( _DBField_Caption, value )) return;
				_DBField_Caption = value;
				
				SetDirty ();
				NotifyPropertyChanged ( "Caption" );
				
			}
		}



		[Field]
		public override string Device {

			get { return _DBField_Device; }
			set {
				if ( object.Equals ( _DBField_Device, value )) return;
				_DBField_Device = value;
				
				SetDirty ();
				NotifyPropertyChanged ( "Device" );
				
			}
		}



		[Field]
		public override string DataLabel {

			get { return _DBField_DataLabel; }
			set {
				if ( object.Equals ( _DBField_DataLabel, value )) return;
				_DBField_DataLabel = value;
				
				SetDirty ();
				NotifyPropertyChanged ( "DataLabel" );
				
			}
		}



		[Field]
		public override string QueriedFrom {

			get { return _DBField_QueriedFrom; }
			set {
				if ( object.Equals ( _DBField_QueriedFrom, value )) return;
				_DBField_QueriedFrom = value;
				
				SetDirty ();
				NotifyPropertyChanged ( "QueriedFrom" );
				
			}
		}



		[Field]
		public override int? StatusUpdateDelay {

			get { return _DBField_StatusUpdateDelay; }
			set {
				if ( object.Equals ( _DBField_StatusUpdateDelay, value )) return;
					// HasStatusUpdateDelay is read before and after the assignment. Its own
					// notification is raised only when that value differs after the change;
					// otherwise only StatusUpdateDelay is notified.
					bool old = HasStatusUpdateDelay;
				_DBField_StatusUpdateDelay = value;
				
				SetDirty ();
				NotifyPropertyChanged ( "StatusUpdateDelay" );
					if ( old == HasStatusUpdateDelay ) return;
				NotifyPropertyChanged ( "HasStatusUpdateDelay" );
				
			}
		}

		#endregion // Database field and property implementation

		#region Missing framework features

		/// <summary>
		/// Tests the requested column against each of the six static columns in turn and returns a
		/// new accessor instance for the first match. A column outside this table falls through to
		/// null, so callers must handle a null result.
		/// </summary>
		public override IDBColumnAccess GetColumnAccess ( Column c ) {

			if ( _DBColumn_Id.Equals ( c )) return new ST_NetworkSNMPGenMesNodes_FA_ST_NetworkSNMPGenMesNodes_Id ();

			if ( _DBColumn_Caption.Equals ( c )) return new ST_NetworkSNMPGenMesNodes_FA_ST_NetworkSNMPGenMesNodes_Caption ();

			if ( _DBColumn_Device.Equals ( c )) return new ST_NetworkSNMPGenMesNodes_FA_ST_NetworkSNMPGenMesNodes_Device ();

			if ( _DBColumn_DataLabel.Equals ( c )) return new ST_NetworkSNMPGenMesNodes_FA_ST_NetworkSNMPGenMesNodes_DataLabel ();

			if ( _DBColumn_QueriedFrom.Equals ( c )) return new ST_NetworkSNMPGenMesNodes_FA_ST_NetworkSNMPGenMesNodes_QueriedFrom ();

			if ( _DBColumn_StatusUpdateDelay.Equals ( c )) return new ST_NetworkSNMPGenMesNodes_FA_ST_NetworkSNMPGenMesNodes_StatusUpdateDelay ();

			return null;
		}


		#endregion
		#region Generated foreign key handling

		/// <summary>
		/// Starts from the base class result, then checks whether Id is a temporary id according to
		/// IDTracer.IsFakeId. If the tracer knows the real id, it is assigned through the Id
		/// setter, which calls SetDirty and notifies. If the real id is not known, the method
		/// returns false whatever the base returned. A non-temporary Id leaves the base result
		/// untouched.
		/// </summary>
		public override bool UpdateAllForeignKeys ( IDTracer idTracer ) {
			bool changed = base.UpdateAllForeignKeys(idTracer);
			// Filled by IsRealIdKnown through the out parameter.
			int newKeyVal = default;
			
			int key = Id;
			if ( IDTracer.IsFakeId ( key )) {
				if ( idTracer.IsRealIdKnown ( key, out newKeyVal )) {
					// For example, if the temporary key maps to 42, Id becomes 42 and the base
					// result is returned as it was.
					Id = newKeyVal;
				} else {
					changed = false;
				}
			}

			return changed;
		}


		#endregion
	}



	/// <summary>
	/// Column accessor for Id: it reads Id from a reader and gets or sets it as a boxed object on a
	/// row that is passed in as object.
	/// </summary>
	public class ST_NetworkSNMPGenMesNodes_FA_ST_NetworkSNMPGenMesNodes_Id : IDBColumnAccess {

		public virtual ExtendedColumn Column { get { return ST_NetworkSNMPGenMesNodes._DBColumn_Id; } }



		public void FromReader ( object target, IDataReader reader, int index ) {
			// The cast throws InvalidCastException if target is not an ST_NetworkSNMPGenMesNodes.
			ST_NetworkSNMPGenMesNodes row = ( ST_NetworkSNMPGenMesNodes ) target;
			var value = reader.GetInt32 ( index );
			// Writing the field directly means a freshly loaded row gets no SetDirty call and
			// raises no notification.
			row._DBField_Id = value;
		}



		public object GetValue ( object target ) {
			ST_NetworkSNMPGenMesNodes row = ( ST_NetworkSNMPGenMesNodes ) target;
			return row.Id;
		}



		public void SetValue ( object target, object value ) {
			ST_NetworkSNMPGenMesNodes row = ( ST_NetworkSNMPGenMesNodes ) target;
			// The cast unboxes to int, so value must be a boxed int. Null or any other boxed
			// numeric type, such as a long, throws.
			row.Id = (int) value;
		}

	}



	public class ST_NetworkSNMPGenMesNodes_FA_ST_NetworkSNMPGenMesNodes_Caption : IDBColumnAccess {

		public virtual ExtendedColumn Column { get { return ST_NetworkSNMPGenMesNodes._DBColumn_Caption; } }



		public void FromReader ( object target, IDataReader reader, int index ) {
			ST_NetworkSNMPGenMesNodes row = ( ST_NetworkSNMPGenMesNodes ) target;
			// The column is read with GetString and no IsDBNull check, unlike StatusUpdateDelay.
			var value = reader.GetString ( index );
			row._DBField_Caption = value;
		}



		public object GetValue ( object target ) {
			ST_NetworkSNMPGenMesNodes row = ( ST_NetworkSNMPGenMesNodes ) target;
			return row.Caption;
		}



		public void SetValue ( object target, object value ) {
			ST_NetworkSNMPGenMesNodes row = ( ST_NetworkSNMPGenMesNodes ) target;
			// A string cast lets null through to the setter; a value of any other type throws.
			row.Caption = (string) value;
		}

	}



	public class ST_NetworkSNMPGenMesNodes_FA_ST_NetworkSNMPGenMesNodes_Device : IDBColumnAccess {

		public virtual ExtendedColumn Column { get { return ST_NetworkSNMPGenMesNodes._DBColumn_Device; } }



		public void FromReader ( object target, IDataReader reader, int index ) {
			ST_NetworkSNMPGenMesNodes row = ( ST_NetworkSNMPGenMesNodes ) target;
			var value = reader.GetString ( index );
			row._DBField_Device = value;
		}



		public object GetValue ( object target ) {
			ST_NetworkSNMPGenMesNodes row = ( ST_NetworkSNMPGenMesNodes ) target;
			return row.Device;
		}



		public void SetValue ( object target, object value ) {
			ST_NetworkSNMPGenMesNodes row = ( ST_NetworkSNMPGenMesNodes ) target;
			row.Device = (string) value;
		}

	}



	public class ST_NetworkSNMPGenMesNodes_FA_ST_NetworkSNMPGenMesNodes_DataLabel : IDBColumnAccess {

		public virtual ExtendedColumn Column { get { return ST_NetworkSNMPGenMesNodes._DBColumn_DataLabel; } }



		public void FromReader ( object target, IDataReader reader, int index ) {
			ST_NetworkSNMPGenMesNodes row = ( ST_NetworkSNMPGenMesNodes ) target;
			var value = reader.GetString ( index );
			row._DBField_DataLabel = value;
		}



		public object GetValue ( object target ) {
			ST_NetworkSNMPGenMesNodes row = ( ST_NetworkSNMPGenMesNodes ) target;
			return row.DataLabel;
		}



		public void SetValue ( object target, object value ) {
			ST_NetworkSNMPGenMesNodes row = ( ST_NetworkSNMPGenMesNodes ) target;
			row.DataLabel = (string) value;
		}

	}



	public class ST_NetworkSNMPGenMesNodes_FA_ST_NetworkSNMPGenMesNodes_QueriedFrom : IDBColumnAccess {

		public virtual ExtendedColumn Column { get { return ST_NetworkSNMPGenMesNodes._DBColumn_QueriedFrom; } }



		public void FromReader ( object target, IDataReader reader, int index ) {
			ST_NetworkSNMPGenMesNodes row = ( ST_NetworkSNMPGenMesNodes ) target;
			var value = reader.GetString ( index );
			row._DBField_QueriedFrom = value;
		}



		public object GetValue ( object target ) {
			ST_NetworkSNMPGenMesNodes row = ( ST_NetworkSNMPGenMesNodes ) target;
			return row.QueriedFrom;
		}



		public void SetValue ( object target, object value ) {
			ST_NetworkSNMPGenMesNodes row = ( ST_NetworkSNMPGenMesNodes ) target;
			row.QueriedFrom = (string) value;
		}

	}



	public class ST_NetworkSNMPGenMesNodes_FA_ST_NetworkSNMPGenMesNodes_StatusUpdateDelay : IDBColumnAccess {

		public virtual ExtendedColumn Column { get { return ST_NetworkSNMPGenMesNodes._DBColumn_StatusUpdateDelay; } }



		public void FromReader ( object target, IDataReader reader, int index ) {
			ST_NetworkSNMPGenMesNodes row = ( ST_NetworkSNMPGenMesNodes ) target;
			// A database NULL becomes a null int? and never reaches GetInt32.
			var value = reader.IsDBNull ( index ) ? ( int? ) null : reader.GetInt32 ( index );
			row._DBField_StatusUpdateDelay = value;
		}



		public object GetValue ( object target ) {
			ST_NetworkSNMPGenMesNodes row = ( ST_NetworkSNMPGenMesNodes ) target;
			// Returns null when no delay is set, and otherwise the int boxed as object.
			if ( row.StatusUpdateDelay == null ) return null;
			return row.StatusUpdateDelay.Value;
		}



		public void SetValue ( object target, object value ) {
			ST_NetworkSNMPGenMesNodes row = ( ST_NetworkSNMPGenMesNodes ) target;
			// A null value clears the delay. Otherwise value is unboxed to int?, which accepts a
			// boxed int but throws for other boxed types, such as a boxed long.
			if ( value == null )
				row.StatusUpdateDelay = null;
			else
				row.StatusUpdateDelay = (int?) value;
		}

	}

}
