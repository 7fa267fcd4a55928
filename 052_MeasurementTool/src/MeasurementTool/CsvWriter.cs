/*
 * Turns an array of measurements into a CSV table. The constructor does all the work up front: it
 * reads each measurement's public properties by reflection, gives a property name a column the
 * first time a non-null value for it appears, and stores one row of cells per measurement. Columns
 * are tracked separately per value kind (date, number, text), so one property name can produce up
 * to three columns. WriteHeadersTo and WriteContentsTo only read the stored columns and rows, so
 * headers and contents line up.
 */
using System;
using System.Collections;
using System.Reflection;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Text;
using EPO.Framework.Probes.Measurements;
using EPO.Framework.Objects;

namespace MeasurementTool
{
	public class CsvWriter
	{

		/// <summary>
		/// DataType picks the formatting used in WriteContentsTo: double, DateTime, or plain
		/// ToString for anything else.
		/// </summary>
		private class ColInfo
		{
			public string Title;
			public Type DataType;
			public ColInfo(string title, Type dataType)
			{
				Title = title;
				DataType = dataType;
			}
		}
		/// <summary>
		/// Any of these characters in a field makes StringToCsv quote it.
		/// </summary>
		private static readonly char[] notInCvs = { '\"', ',', '\n', '\r' };

		private Measurement[] measurements;
		public CsvWriter(Measurement[] measurements)
		{
			this.measurements = measurements;

			// The three fixed columns take indices 0 to 2, matching the three cells added first to
			// every row.
			columns.Add(new ColInfo("TimeStamp", typeof(DateTime)));
			columns.Add(new ColInfo("Type", typeof(string)));
			columns.Add(new ColInfo("DataKey", typeof(string)));

			Hashtable measurementInfo = new Hashtable();

			foreach (Measurement m in measurements)
			{
				Type t = m.GetType();
				ArrayList row = new ArrayList();
				row.Add(m.TimeStamp);
				row.Add(TypeSeeker.GetTypeName(t));
				row.Add(m.CompleteDataKey);

				ArrayList pis = (ArrayList)measurementInfo[t];
				if (pis == null)
				{
					pis = new ArrayList();

					// determine the known measurement subtypes.
					foreach (PropertyInfo pi in t.GetProperties())
					{
						// don't repeat the base ones
						if (pi.DeclaringType == typeof(Measurement))
							continue;

						// ignore write only and indexed properties
						if (!pi.CanRead)
							continue;

						if (pi.GetIndexParameters().Length != 0)
							continue;

						// don't generate column for arrays.
						if (pi.PropertyType.IsArray)
							continue;


						if (pi.PropertyType == typeof(String))
						{
							if (pi.Name == "Key" || pi.Name == "DataKey")
								continue;
						}

						// ignore non-browsable.
						bool include = true;
						// The true argument includes inherited attributes, and any
						// Browsable(false) found excludes the property.
						foreach (BrowsableAttribute a in pi.GetCustomAttributes(typeof(BrowsableAttribute), true))
						{
							if (!a.Browsable)
							{
								include = false;
							}
						}

						if (include)
							pis.Add(pi);
					}
				}

				foreach (PropertyInfo pi in (ArrayList)pis)
				{
					// only route the values.
					object v = pi.GetValue(m, null);

					// A null value leaves the cell unset, and no column appears for a name whose
					// values are null in every measurement.
					if (v == null)
						continue;

					Type vt = v.GetType();
					if (vt.IsArray) continue;

					string name = pi.Name;
					// The column kind follows the runtime type of the value, not the declared
					// property type, so an object-typed property holding an int lands in a number
					// column.
					if (vt == typeof(DateTime))
					{
						object colN = dateTimeProperties[name];
						if (colN == null)
						{
							ColInfo ci = new ColInfo(name, typeof(DateTime));
							// ArrayList.Add returns the new element's index, which becomes this
							// name's column number.
							colN = columns.Add(ci);
							dateTimeProperties[name] = colN;
						}
						SetCell(row, (int)colN, v);
					}
					else if (vt == typeof(SByte) || vt == typeof(Byte) ||
						vt == typeof(Int16) || vt == typeof(UInt16) ||
						vt == typeof(Int32) || vt == typeof(UInt32) ||
						vt == typeof(Int64) || vt == typeof(UInt64) ||
						vt == typeof(Single) || vt == typeof(Double) ||
						vt == typeof(Decimal))
					{
						Object colN = numberProperties[name];
						if (colN == null)
						{
							ColInfo ci = new ColInfo(name, typeof(double));
							colN = columns.Add(ci);
							numberProperties[name] = colN;
						}
						// Make all consistent to double to formatting works.
						if (v != null)
							v = Convert.ToDouble(v, CultureInfo.InvariantCulture);
						SetCell(row, (int)colN, v);
					}
					else
					{
						Object colN = textProperties[name];
						if (colN == null)
						{
							ColInfo ci = new ColInfo(name, typeof(string));
							colN = columns.Add(ci);
							textProperties[name] = colN;
						}
						SetCell(row, (int)colN, v == null ? null : v.ToString());
					}
				}

				rows.Add(row);
			}
		}


		Hashtable textProperties = new Hashtable();
		Hashtable numberProperties = new Hashtable();
		Hashtable dateTimeProperties = new Hashtable();

		ArrayList columns = new ArrayList();

		ArrayList rows = new ArrayList();

		/// <summary>
		/// Pads with nulls when idx is past the end: a row of 3 cells given idx 5 gets nulls at 3
		/// and 4, then the value at 5.
		/// </summary>
		private static void SetCell(ArrayList data, int idx, object value)
		{
			if (data.Count <= idx)
			{
				while (data.Count < idx)
				{
					data.Add(null);
				}
				data.Add(value);
			}
			else
			{
				data[idx] = value;
			}
		}

		/// <summary>
		/// For example, a"b becomes "a""b" with the outer quotes added; null stays null.
		/// </summary>
		static string StringToCsv(string data)
		{
			if (data == null)
				return null;

			if (data.IndexOfAny(notInCvs) >= 0)
			{
				return data = "\"" + data.Replace("\"", "\"\"") + "\"";
			}

			return data;
		}

		public void WriteHeadersTo(TextWriter tw)
		{
			bool first = true;
			foreach (ColInfo ci in columns)
			{
				if (first) first = false;
				else
					tw.Write(',');
				tw.Write(StringToCsv(ci.Title));
			}

			tw.WriteLine();
		}

		public void WriteContentsTo(TextWriter tw)
		{
			foreach (ArrayList row in rows)
			{
				int idx = 0;
				StringBuilder sb = new StringBuilder();

				foreach (ColInfo ci in columns)
				{
					string st;
					object v;

					// Rows built before later columns existed are shorter than the column list, so
					// missing trailing cells are treated as null.
					if (idx < row.Count)
						v = row[idx];
					else
						v = null;

					if (ci.DataType == typeof(double))
					{
						if (v == null)
							st = null;
						else
							st = string.Format(CultureInfo.InvariantCulture, "{0}", v);
					}
					else if (ci.DataType == typeof(DateTime))
					{
						if (v == null)
							st = null;
						else
							st = ((DateTime)v).ToString("s", CultureInfo.InvariantCulture);
					}
					else
					{
						if (v == null)
							st = null;
						else
							st = v.ToString();
					}

					// The comma is written even for null cells, so every line has one field per
					// column.
					if (idx != 0)
						sb.Append(',');
					if (st != null)
					{
						st = StringToCsv(st);
						sb.Append(st);
					}

					idx++;
				}

				tw.WriteLine(sb);
			}
		}
	}
}
