/*
 * Maps SW_WeeklyShift rows, each one time span on one weekday belonging to a service window, and
 * converts between those rows and a WorkShift schedule. Day holds a DayOfWeek as an int, and START
 * and End hold seconds since midnight. The DayOfWeek, StartTime and EndTime properties translate
 * these fields to and from framework types. CreateFromWorkShift turns every span of every weekday
 * into a new row with an id from the tracer, and CreateWorkShiftFrom rebuilds a WorkShift from
 * such rows. DBSchema describes the table and its five columns, building the shared Table before
 * the columns that reference it.
 */
namespace DatabaseSchema
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using EPO.Framework.Calendar;
	using EPO.Framework.Objects;
	using EPO.Database.Sql;
	using EPO.Database.Sql.Objects;
	using EPO.Database.Sql.Queries;
	using T = global::DatabaseSchema.SW_WeeklyShift;
	
	[Serializable]
	[DBTable("SW_WeeklyShift"), ShortTypeName("SW_WeeklyShift")]
	public abstract class SW_WeeklyShift: DBObject<T>
	{
		#region Constants

		
		public sealed class DBNames
		{
			public const string TableName = "SW_WeeklyShift";
			public const string Id = "Id";
			public const string ServiceWindowId = "ServiceWindowId";
			public const string Day = "Day";
			public const string START = "START";
			public const string End = "End";
			
			DBNames()
			{
			}
		};
		
		#endregion

	#region Table

	#endregion
		#region Fields

		[DBColumn(Type = "Int", PrimaryKey = true, ForeignTableName = null, Required = true), Field]
		public abstract int Id {get;set;}

		/// <summary>
		/// Foreign key to SW_ServiceWindow; CreateFromWorkShift gives every row it makes the same
		/// value.
		/// </summary>
		[DBColumn(Type = "Int", PrimaryKey = false, ForeignTableName = "SW_ServiceWindow", Required = true), Field]
		public abstract int ServiceWindowId {get;set;}

		/// <summary>
		/// DayOfWeek stored as an int, 0 for Sunday through 6 for Saturday; read and write it
		/// through the DayOfWeek property.
		/// </summary>
		[DBColumn(Type = "Int", PrimaryKey = false, ForeignTableName = null, Required = true), Field]
		public abstract int Day {get;set;}

		/// <summary>
		/// Seconds since midnight, for example 34200 for 09:30; StartTime converts to and from
		/// TimeSpan.
		/// </summary>
		[DBColumn(Type = "Int", PrimaryKey = false, ForeignTableName = null, Required = true), Field]
		public abstract int START {get;set;}

		/// <summary>
		/// Seconds since midnight, like START; EndTime converts.
		/// </summary>
		[DBColumn(Type = "Int", PrimaryKey = false, ForeignTableName = null, Required = true), Field]
		public abstract int End {get;set;}

		#endregion

		#region Methods

		/// <summary>
		/// Compares all five columns; null or an object that is not an SW_WeeklyShift gives false.
		/// </summary>
		public override bool Equals(object obj)
		{
			T instance = obj as T;
			
			if (instance == null)
			{
				return false;
			}
			
			return
				Object.Equals(instance.Id, Id) &&
				Object.Equals(instance.ServiceWindowId, ServiceWindowId) &&
				Object.Equals(instance.Day, Day) &&
				Object.Equals(instance.START, START) &&
				Object.Equals(instance.End, End);
		}
		
		/// <summary>
		/// Built from Id, which Equals also compares, so equal instances give equal hash codes when
		/// used as keys in a dictionary or set.
		/// </summary>
		public override int GetHashCode()
		{
			return Id.GetHashCode();
		}
		
		#endregion
		#region Code

		/// <summary>
		/// Raises change notification under the wrapper name DayOfWeek, so listeners bound to the
		/// wrapper rather than to Day learn that the stored int changed.
		/// </summary>
		protected void ChangedDay()
		{
			NotifyPropertyChanged("DayOfWeek");
		}

		/// <summary>
		/// Same as ChangedDay, for StartTime over START.
		/// </summary>
		protected void ChangedStart()
		{
			NotifyPropertyChanged("StartTime");
		}

		/// <summary>
		/// Same as ChangedDay, for EndTime over End.
		/// </summary>
		protected void ChangedEnd()
		{
			NotifyPropertyChanged("EndTime");
		}

		/// <summary>
		/// Returns a message when value is earlier than the current StartTime and null otherwise;
		/// equal times pass. Because it reads StartTime, START must already be set: with a start of
		/// 09:00, an end of 08:00 gives the message and an end of 09:00 gives null.
		/// </summary>
		protected string ValidateEndTime(TimeSpan value)
		{
			if (value < this.StartTime)
			{
				return "Start should be before the end";
			}
			return null;
		}
		
		public DayOfWeek DayOfWeek
		{
			// A plain cast with no range check; a stored 7 would come back as an undefined
			// DayOfWeek value.
			get { return (DayOfWeek)Day; }
			set { Day = (int)value; }
		}
		
		public TimeSpan StartTime
		{
			// FromSeconds turns the stored 34200 back into 09:30:00.
			get { return TimeSpan.FromSeconds(this.START); }
			// TotalSeconds is cast to int, dropping fractions of a second: 09:30:00.8 is stored as
			// 34200.
			set { this.START = (int)value.TotalSeconds; }
		}
		
		public TimeSpan EndTime
		{
			get { return TimeSpan.FromSeconds(this.End); }
			// Calls ValidateEndTime and then stores the end as whole seconds, truncated in the
			// same way as START.
			set { this.ValidateEndTime(value); this.End = (int)value.TotalSeconds; }
		}

		/// <summary>
		/// Creates set of SW_WeeklyShifts introduces week schedule from the workday
		/// </summary>
		/// <param name="workShift">Work shift to convert to collection of the db schedule enteries</param>
		/// <param name="servideWindowId">new objects service window reference</param>
		/// <param name="idTracer">data id creation tracer to use during new object creation</param>
		public static T[] CreateFromWorkShift(WorkShift workShift, int servideWindowId, EPO.Interfaces.Database.IDTracer idTracer)
		{
			List<T> result = new List<T>();
			// Enum.GetValues yields the seven days in value order, Sunday first, so the result is
			// grouped by day from Sunday to Saturday.
			foreach (DayOfWeek day in Enum.GetValues(typeof(DayOfWeek)))
			{
				foreach (DateTimeSpan shift in workShift.DaySchedule[day])
				{
					// Each row is obtained through Create with idTracer, not through the protected
					// constructor.
					T wsn = T.Create(idTracer);
					wsn.ServiceWindowId = servideWindowId;
					wsn.DayOfWeek = day;
					// Only the time of day of From and Till is kept, and their dates are dropped:
					// Monday 08:00 to 12:00 becomes Day 1, START 28800, End 43200. StartTime is
					// set before EndTime so that the end check compares against this shift's own
					// start.
					wsn.StartTime = shift.From.TimeOfDay;
					wsn.EndTime = shift.Till.TimeOfDay;
					result.Add(wsn);
				}
			}
			// A schedule with no spans on any day yields an empty array.
			return result.ToArray();
		}
		public static WorkShift CreateWorkShiftFrom(params T[] shifts)
		{
			WorkShift result = new WorkShift();
			// params allows a call with no rows, which returns an empty WorkShift; a null array
			// makes this foreach throw NullReferenceException.
			foreach (T shift in shifts)
				result.DaySchedule.Add(shift.DayOfWeek, shift.StartTime, shift.EndTime);
			return result;
		}

		#endregion
		#region Initialization

		protected SW_WeeklyShift()
		{
		}
		
		#endregion
		#region DBSchema

		public sealed class DBSchema
		{
			DBSchema()
			{
			}
			
			#region Table
			[Serializable]
			public class SW_WeeklyShiftTable: EPO.Database.Sql.Queries.Table
			{
				public SW_WeeklyShiftTable()
					: base(DBNames.TableName)
				{
				}
			}
			/// <summary>
			/// Declared before the column fields, since static initializers run in textual order
			/// and each column constructor passes this Table.
			/// </summary>
			public static readonly EPO.Database.Sql.Queries.Table Table = new SW_WeeklyShiftTable();
			#endregion

				#region Id
				[Serializable]
				public class IdColumn:	EPO.Database.Sql.Objects.ExtendedColumn
				{
					private const string _ColumnName = "Id";
					private static readonly EPO.Database.Sql.SqlType _SqlType = SqlType.Int;
					private static readonly bool _PrimaryKey = true;
					private static readonly string _ForeignTableName = null;
					private static readonly bool _Required = true;
					
					private static bool IsThisPrimaryKey(string name)
					{
						// _PrimaryKey is true, so Id is reported as the key and, through
						// IsThisRequired, as required.
						return _PrimaryKey || (String.Compare(name, _ColumnName, true) == 0 && GetThisForeignTableName(name) == null);
					}
					
					private static string GetThisForeignTableName(string name)
					{
						return _ForeignTableName;
					}
					
					private static bool IsThisRequired(string name)
					{
						return _Required || IsThisPrimaryKey(name);
					}
					
					public IdColumn()
						:	base(DBSchema.Table, DBNames.Id, _SqlType, IsThisPrimaryKey(DBNames.Id), GetThisForeignTableName(DBNames.Id), IsThisRequired(DBNames.Id))
					{

					}
				}
				
				public static readonly IdColumn Id = new IdColumn();
				#endregion
	
				#region ServiceWindowId
				[Serializable]
				public class ServiceWindowIdColumn:	EPO.Database.Sql.Objects.ExtendedColumn
				{
					private const string _ColumnName = "ServiceWindowId";
					private static readonly EPO.Database.Sql.SqlType _SqlType = SqlType.Int;
					private static readonly bool _PrimaryKey = false;
					private static readonly string _ForeignTableName = "SW_ServiceWindow";
					private static readonly bool _Required = true;
					
					private static bool IsThisPrimaryKey(string name)
					{
						// Not a key, since the name is not Id and a foreign table is set; it
						// carries SW_WeeklyShift's link to SW_ServiceWindow.
						return _PrimaryKey || (String.Compare(name, DBNames.Id, true) == 0 && GetThisForeignTableName(name) == null);
					}
					
					private static string GetThisForeignTableName(string name)
					{
						return _ForeignTableName;
					}
					
					private static bool IsThisRequired(string name)
					{
						return _Required || IsThisPrimaryKey(name);
					}
					
					public ServiceWindowIdColumn()
						:	base(DBSchema.Table, DBNames.ServiceWindowId, _SqlType, IsThisPrimaryKey(DBNames.ServiceWindowId), GetThisForeignTableName(DBNames.ServiceWindowId), IsThisRequired(DBNames.ServiceWindowId))
					{

					}
				}
				
				public static readonly ServiceWindowIdColumn ServiceWindowId = new ServiceWindowIdColumn();
				#endregion
	
				#region Day
				[Serializable]
				public class DayColumn:	EPO.Database.Sql.Objects.ExtendedColumn
				{
					private const string _ColumnName = "Day";
					private static readonly EPO.Database.Sql.SqlType _SqlType = SqlType.Int;
					private static readonly bool _PrimaryKey = false;
					private static readonly string _ForeignTableName = null;
					private static readonly bool _Required = true;
					
					private static bool IsThisPrimaryKey(string name)
					{
						return _PrimaryKey || (String.Compare(name, DBNames.Id, true) == 0 && GetThisForeignTableName(name) == null);
					}
					
					private static string GetThisForeignTableName(string name)
					{
						return _ForeignTableName;
					}
					
					private static bool IsThisRequired(string name)
					{
						return _Required || IsThisPrimaryKey(name);
					}
					
					public DayColumn()
						:	base(DBSchema.Table, DBNames.Day, _SqlType, IsThisPrimaryKey(DBNames.Day), GetThisForeignTableName(DBNames.Day), IsThisRequired(DBNames.Day))
					{

					}
				}
				
				public static readonly DayColumn Day = new DayColumn();
				#endregion
	
				#region START
				[Serializable]
				public class STARTColumn:	EPO.Database.Sql.Objects.ExtendedColumn
				{
					private const string _ColumnName = "START";
					private static readonly EPO.Database.Sql.SqlType _SqlType = SqlType.Int;
					private static readonly bool _PrimaryKey = false;
					private static readonly string _ForeignTableName = null;
					private static readonly bool _Required = true;
					
					private static bool IsThisPrimaryKey(string name)
					{
						// START does not match Id even ignoring case, so the column is not a key;
						// DayColumn and EndColumn resolve the same way.
						return _PrimaryKey || (String.Compare(name, DBNames.Id, true) == 0 && GetThisForeignTableName(name) == null);
					}
					
					private static string GetThisForeignTableName(string name)
					{
						return _ForeignTableName;
					}
					
					private static bool IsThisRequired(string name)
					{
						return _Required || IsThisPrimaryKey(name);
					}
					
					public STARTColumn()
						:	base(DBSchema.Table, DBNames.START, _SqlType, IsThisPrimaryKey(DBNames.START), GetThisForeignTableName(DBNames.START), IsThisRequired(DBNames.START))
					{

					}
				}
				
				public static readonly STARTColumn START = new STARTColumn();
				#endregion
	
				#region End
				[Serializable]
				public class EndColumn:	EPO.Database.Sql.Objects.ExtendedColumn
				{
					private const string _ColumnName = "End";
					private static readonly EPO.Database.Sql.SqlType _SqlType = SqlType.Int;
					private static readonly bool _PrimaryKey = false;
					private static readonly string _ForeignTableName = null;
					private static readonly bool _Required = true;
					
					private static bool IsThisPrimaryKey(string name)
					{
						return _PrimaryKey || (String.Compare(name, DBNames.Id, true) == 0 && GetThisForeignTableName(name) == null);
					}
					
					private static string GetThisForeignTableName(string name)
					{
						return _ForeignTableName;
					}
					
					private static bool IsThisRequired(string name)
					{
						return _Required || IsThisPrimaryKey(name);
					}
					
					public EndColumn()
						:	base(DBSchema.Table, DBNames.End, _SqlType, IsThisPrimaryKey(DBNames.End), GetThisForeignTableName(DBNames.End), IsThisRequired(DBNames.End))
					{

					}
				}
				
				public static readonly EndColumn End = new EndColumn();
				#endregion
	
		}

		#endregion
		#region Queries



	#endregion
	}
}
