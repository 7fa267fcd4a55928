/*
 * Totals numeric columns per group of rows whose first cell reads "Data File" or "Temp File",
 * grouped by the cell at index 11. Each output row holds the group key, then six sums over the
 * Data File rows, then the same six sums over the Temp File rows. The two private converters turn
 * null, DBNull or unconvertible cells into 0 or "".
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.IO;


namespace Quest.Spotlight.LinqDelegate
{
    public class LinqConIostat : MarshalByRefObject 
    {
        public LinqConIostat()
        {
        }

        /// <summary>
        /// A cell that is null, DBNull or fails Convert yields 0, so it adds nothing to a sum
        /// instead of throwing.
        /// </summary>
        private double ToDouble(object obj) 
        {
            double retValue = 0;
            try
            {
                if (obj != null && !obj.Equals(DBNull.Value))
                {
                    retValue = Convert.ToDouble(obj);
                }
            }
            catch { }
            return retValue;
        }


        /// <summary>
        /// Null, DBNull or failing cells become "", which matches neither file type and so drops
        /// the row at the filter.
        /// </summary>
        private string ToString(object obj)
        {
            string retValue = "";
            try
            {
                if (obj != null && !obj.Equals(DBNull.Value))
                {
                    retValue = Convert.ToString(obj);
                }
            }
            catch { }
            return retValue;
        }

        public object[][] Execute(object[][] data, Dictionary<string, object> parameters)
        {
            object[][] datafinal = null;
            
            // Kept rows need at least 20 cells; each group sums indexes 14, 16, 15, 17, 18, 19 in
            // that order. Example: rows (Data File, key 7, [14]=5) and (Temp File, key 7, [14]=3)
            // give [7, 5, 0, 0, 0, 0, 0, 3, 0, 0, 0, 0, 0]. Empty input gives an empty array.
            datafinal = (from rowArray in data
                         select new { rowArray, fileTypeName = ToString(rowArray[0]) }
                        ).Where(aa => aa.fileTypeName == "Data File" || aa.fileTypeName == "Temp File")
                        .GroupBy(aa => aa.rowArray[11], f=>f.rowArray).Select(conIds => new object[]
                        { 
                            conIds.Key,
                            conIds.Where(ra=> ToString(ra[0]) == "Data File").Sum(ra=> ToDouble(ra[14])),
                            conIds.Where(ra=> ToString(ra[0]) == "Data File").Sum(ra=> ToDouble(ra[16])),
                            conIds.Where(ra=> ToString(ra[0]) == "Data File").Sum(ra=> ToDouble(ra[15])),
                            conIds.Where(ra=> ToString(ra[0]) == "Data File").Sum(ra=> ToDouble(ra[17])),
                            conIds.Where(ra=> ToString(ra[0]) == "Data File").Sum(ra=> ToDouble(ra[18])),
                            conIds.Where(ra=> ToString(ra[0]) == "Data File").Sum(ra=> ToDouble(ra[19])),
                            conIds.Where(ra=> ToString(ra[0]) == "Temp File").Sum(ra=> ToDouble(ra[14])),
                            conIds.Where(ra=> ToString(ra[0]) == "Temp File").Sum(ra=> ToDouble(ra[16])),
                            conIds.Where(ra=> ToString(ra[0]) == "Temp File").Sum(ra=> ToDouble(ra[15])),
                            conIds.Where(ra=> ToString(ra[0]) == "Temp File").Sum(ra=> ToDouble(ra[17])),
                            conIds.Where(ra=> ToString(ra[0]) == "Temp File").Sum(ra=> ToDouble(ra[18])),
                            conIds.Where(ra=> ToString(ra[0]) == "Temp File").Sum(ra=> ToDouble(ra[19])),
                        }).ToArray();
            
            return datafinal;
        }
    }
}
