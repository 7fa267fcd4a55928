/*
 * Gives the database layer one accessor per ST_NetworkSNMPGenNumNodes column. Each accessor moves
 * a single value between an IDataReader, the row's internal backing field and a boxed object.
 * FromReader writes the field directly and skips the property, while GetValue and SetValue go
 * through the row's properties. Device, DataLabel and QueriedFrom are read as plain strings. Units
 * is a string that may be NULL, the four threshold columns are nullable floats and
 * StatusUpdateDelay is a nullable int; each of these checks IsDBNull before reading.
 */
using EPO.Database;
using EPO.Database.Sql;
using EPO.Database.Sql.Objects;
using EPO.Database.Sql.Queries;
using EPO.Framework.Objects;
using EPO.Interfaces.Database;
using System.Data;

namespace DBObject.Impl_DatabaseSchema {
	/// <summary>
	/// Every accessor in this file casts target to ST_NetworkSNMPGenNumNodes, so passing any other
	/// type throws InvalidCastException.
	/// </summary>
	public class ST_NetworkSNMPGenNumNodes_FA_ST_NetworkSNMPGenNumNodes_Device : IDBColumnAccess {

		/// <summary>
		/// Returns the static column handle held by the row class, so accessor and row share one
		/// column object.
		/// </summary>
		public virtual ExtendedColumn Column { get { return ST_NetworkSNMPGenNumNodes._DBColumn_Device; } }



		public void FromReader ( object target, IDataReader reader, int index ) {
			ST_NetworkSNMPGenNumNodes row = ( ST_NetworkSNMPGenNumNodes ) target;
			// The column is read without an IsDBNull check, as are DataLabel and QueriedFrom.
			var value = reader.GetString ( index );
			// Writing the backing field bypasses the Device property, which SetValue below uses
			// instead.
			row._DBField_Device = value;
		}



		public object GetValue ( object target ) {
			ST_NetworkSNMPGenNumNodes row = ( ST_NetworkSNMPGenNumNodes ) target;
			return row.Device;
		}



		public void SetValue ( object target, object value ) {
			ST_NetworkSNMPGenNumNodes row = ( ST_NetworkSNMPGenNumNodes ) target;
			// A null value passes through the string cast; any non-string value throws.
			row.Device = (string) value;
		}

	}



	public class ST_NetworkSNMPGenNumNodes_FA_ST_NetworkSNMPGenNumNodes_Units : IDBColumnAccess {

		public virtual ExtendedColumn Column { get { return ST_NetworkSNMPGenNumNodes._DBColumn_Units; } }



		public void FromReader ( object target, IDataReader reader, int index ) {
			ST_NetworkSNMPGenNumNodes row = ( ST_NetworkSNMPGenNumNodes ) target;
			// The IsDBNull check maps a database NULL to a null string, so Units may be empty in
			// the database where Device is read unchecked.
			var value = reader.IsDBNull ( index ) ? null : reader.GetString ( index );
			row._DBField_Units = value;
		}



		public object GetValue ( object target ) {
			ST_NetworkSNMPGenNumNodes row = ( ST_NetworkSNMPGenNumNodes ) target;
			return row.Units;
		}



		public void SetValue ( object target, object value ) {
			ST_NetworkSNMPGenNumNodes row = ( ST_NetworkSNMPGenNumNodes ) target;
			row.Units = (string) value;
		}

	}



	public class ST_NetworkSNMPGenNumNodes_FA_ST_NetworkSNMPGenNumNodes_DataLabel : IDBColumnAccess {

		public virtual ExtendedColumn Column { get { return ST_NetworkSNMPGenNumNodes._DBColumn_DataLabel; } }



		public void FromReader ( object target, IDataReader reader, int index ) {
			ST_NetworkSNMPGenNumNodes row = ( ST_NetworkSNMPGenNumNodes ) target;
			// Read unchecked with GetString, like Device.
			var value = reader.GetString ( index );
			row._DBField_DataLabel = value;
		}



		public object GetValue ( object target ) {
			ST_NetworkSNMPGenNumNodes row = ( ST_NetworkSNMPGenNumNodes ) target;
			return row.DataLabel;
		}



		public void SetValue ( object target, object value ) {
			ST_NetworkSNMPGenNumNodes row = ( ST_NetworkSNMPGenNumNodes ) target;
			row.DataLabel = (string) value;
		}

	}



	public class ST_NetworkSNMPGenNumNodes_FA_ST_NetworkSNMPGenNumNodes_QueriedFrom : IDBColumnAccess {

		public virtual ExtendedColumn Column { get { return ST_NetworkSNMPGenNumNodes._DBColumn_QueriedFrom; } }



		public void FromReader ( object target, IDataReader reader, int index ) {
			ST_NetworkSNMPGenNumNodes row = ( ST_NetworkSNMPGenNumNodes ) target;
			// Also read unchecked with GetString, like Device and DataLabel.
			var value = reader.GetString ( index );
			row._DBField_QueriedFrom = value;
		}



		public object GetValue ( object target ) {
			ST_NetworkSNMPGenNumNodes row = ( ST_NetworkSNMPGenNumNodes ) target;
			return row.QueriedFrom;
		}



		public void SetValue ( object target, object value ) {
			ST_NetworkSNMPGenNumNodes row = ( ST_NetworkSNMPGenNumNodes ) target;
			row.QueriedFrom = (string) value;
		}

	}



	public class ST_NetworkSNMPGenNumNodes_FA_ST_NetworkSNMPGenNumNodes_Warning : IDBColumnAccess {

		public virtual ExtendedColumn Column { get { return ST_NetworkSNMPGenNumNodes._DBColumn_Warning; } }



		public void FromReader ( object target, IDataReader reader, int index ) {
			ST_NetworkSNMPGenNumNodes row = ( ST_NetworkSNMPGenNumNodes ) target;
			// A NULL threshold becomes a null float? and never reaches GetFloat.
			var value = reader.IsDBNull ( index ) ? ( float? ) null : reader.GetFloat ( index );
			row._DBField_Warning = value;
		}



		public object GetValue ( object target ) {
			ST_NetworkSNMPGenNumNodes row = ( ST_NetworkSNMPGenNumNodes ) target;
			// Returns null when no warning threshold is set, and otherwise the float boxed as
			// object.
			if ( row.Warning == null ) return null;
			return row.Warning.Value;
		}



		public void SetValue ( object target, object value ) {
			ST_NetworkSNMPGenNumNodes row = ( ST_NetworkSNMPGenNumNodes ) target;
			// A null value clears the threshold. Otherwise value is unboxed to float?, which
			// accepts only a boxed float: SetValue(row, 2.5f) stores 2.5, while SetValue(row, 2.5)
			// passes a boxed double and throws.
			if ( value == null )
				row.Warning = null;
			else
				row.Warning = (float?) value;
		}

	}



	public class ST_NetworkSNMPGenNumNodes_FA_ST_NetworkSNMPGenNumNodes_Critical : IDBColumnAccess {

		public virtual ExtendedColumn Column { get { return ST_NetworkSNMPGenNumNodes._DBColumn_Critical; } }



		public void FromReader ( object target, IDataReader reader, int index ) {
			ST_NetworkSNMPGenNumNodes row = ( ST_NetworkSNMPGenNumNodes ) target;
			// NULL handling matches Warning: a database NULL is stored as a null float?.
			var value = reader.IsDBNull ( index ) ? ( float? ) null : reader.GetFloat ( index );
			row._DBField_Critical = value;
		}



		public object GetValue ( object target ) {
			ST_NetworkSNMPGenNumNodes row = ( ST_NetworkSNMPGenNumNodes ) target;
			// Returns null when no critical threshold is set, and otherwise the boxed float.
			if ( row.Critical == null ) return null;
			return row.Critical.Value;
		}



		public void SetValue ( object target, object value ) {
			ST_NetworkSNMPGenNumNodes row = ( ST_NetworkSNMPGenNumNodes ) target;
			// Same rule as Warning: null clears the value, and only a boxed float unboxes without
			// throwing.
			if ( value == null )
				row.Critical = null;
			else
				row.Critical = (float?) value;
		}

	}



	public class ST_NetworkSNMPGenNumNodes_FA_ST_NetworkSNMPGenNumNodes_LowerWarning : IDBColumnAccess {

		public virtual ExtendedColumn Column { get { return ST_NetworkSNMPGenNumNodes._DBColumn_LowerWarning; } }



		public void FromReader ( object target, IDataReader reader, int index ) {
			ST_NetworkSNMPGenNumNodes row = ( ST_NetworkSNMPGenNumNodes ) target;
			// The lower warning threshold follows the same NULL-to-null mapping as the upper
			// thresholds.
			var value = reader.IsDBNull ( index ) ? ( float? ) null : reader.GetFloat ( index );
			row._DBField_LowerWarning = value;
		}



		public object GetValue ( object target ) {
			ST_NetworkSNMPGenNumNodes row = ( ST_NetworkSNMPGenNumNodes ) target;
			if ( row.LowerWarning == null ) return null;
			return row.LowerWarning.Value;
		}



		public void SetValue ( object target, object value ) {
			ST_NetworkSNMPGenNumNodes row = ( ST_NetworkSNMPGenNumNodes ) target;
			// Null clears the lower warning threshold; a boxed double or int throws on the float?
			// unboxing.
			if ( value == null )
				row.LowerWarning = null;
			else
				row.LowerWarning = (float?) value;
		}

	}



	public class ST_NetworkSNMPGenNumNodes_FA_ST_NetworkSNMPGenNumNodes_LowerCritical : IDBColumnAccess {

		public virtual ExtendedColumn Column { get { return ST_NetworkSNMPGenNumNodes._DBColumn_LowerCritical; } }



		public void FromReader ( object target, IDataReader reader, int index ) {
			ST_NetworkSNMPGenNumNodes row = ( ST_NetworkSNMPGenNumNodes ) target;
			// The lower critical threshold uses the same NULL check before GetFloat.
			var value = reader.IsDBNull ( index ) ? ( float? ) null : reader.GetFloat ( index );
			row._DBField_LowerCritical = value;
		}



		public object GetValue ( object target ) {
			ST_NetworkSNMPGenNumNodes row = ( ST_NetworkSNMPGenNumNodes ) target;
			if ( row.LowerCritical == null ) return null;
			return row.LowerCritical.Value;
		}



		public void SetValue ( object target, object value ) {
			ST_NetworkSNMPGenNumNodes row = ( ST_NetworkSNMPGenNumNodes ) target;
			// Null clears the lower critical threshold; any other value must be a boxed float.
			if ( value == null )
				row.LowerCritical = null;
			else
				row.LowerCritical = (float?) value;
		}

	}



	public class ST_NetworkSNMPGenNumNodes_FA_ST_NetworkSNMPGenNumNodes_StatusUpdateDelay : IDBColumnAccess {

		public virtual ExtendedColumn Column { get { return ST_NetworkSNMPGenNumNodes._DBColumn_StatusUpdateDelay; } }



		public void FromReader ( object target, IDataReader reader, int index ) {
			ST_NetworkSNMPGenNumNodes row = ( ST_NetworkSNMPGenNumNodes ) target;
			// A database NULL becomes a null int? and never reaches GetInt32.
			var value = reader.IsDBNull ( index ) ? ( int? ) null : reader.GetInt32 ( index );
			row._DBField_StatusUpdateDelay = value;
		}



		public object GetValue ( object target ) {
			ST_NetworkSNMPGenNumNodes row = ( ST_NetworkSNMPGenNumNodes ) target;
			// Returns null when no delay is set, and otherwise the int boxed as object.
			if ( row.StatusUpdateDelay == null ) return null;
			return row.StatusUpdateDelay.Value;
		}



		public void SetValue ( object target, object value ) {
			ST_NetworkSNMPGenNumNodes row = ( ST_NetworkSNMPGenNumNodes ) target;
			// A null value clears the delay. Otherwise the int? unboxing accepts a boxed int but
			// throws for other boxed types, such as a boxed long or short.
			if ( value == null )
				row.StatusUpdateDelay = null;
			else
				row.StatusUpdateDelay = (int?) value;
		}

	}

}
