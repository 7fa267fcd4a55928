/*
 * Builds an I/O summary by file type, using the type name in column 0. Every type except 'Data
 * File' becomes one row that sums pairs of adjacent columns. 'Data File' rows are instead split
 * into separate read and write rows taken from single columns. The three deferred queries are
 * unioned, sorted by their first cell and materialised only at ToArray.
 */
using System;
using System.Linq;
using System.Collections.Generic;
namespace Quest.Spotlight.LinqDelegate
{    
    public class LinqIostatFileType:MarshalByRefObject   
    {        
        private double ToDouble(object obj)        
        {            
            double retVal = 0;            
            try            
            {                
                if (obj != null && !DBNull.Value.Equals(obj))                
                {                    
                    retVal = Convert.ToDouble(obj);                
                }            
            }            
            catch            
            { }            
            return retVal;        
        }        
        private string ToString(object obj)        
        {            
            string retVal = "";            
            try            
            {                
                if (obj != null && !DBNull.Value.Equals(obj))                
                {                    
                    retVal = Convert.ToString(obj);                
                }            
            }            
            catch            
            { }            
            return retVal;        
        }
        public object[][] Execute(object[][] data, System.Collections.Generic.Dictionary<string, object> parameters)
        {
            object[][] ret = null;
            // Each total adds a column and its neighbour (3+4, 5+6, 7+8), and positions 4 and 5
            // repeat the 5+6 and 7+8 sums. Example: cells 3=2 and 4=3 give 5 in position 1. A null
            // type name becomes '' and forms its own group.
            var rows = from rowArray in data 
                            select new { rowArray, fileTypeName = ToString(rowArray[0]) } into s 
                            where s.fileTypeName != "Data File" 
                            group s.rowArray by (s.fileTypeName) into fileTypeNames 
                            select new object[] { fileTypeNames.Key, fileTypeNames.Sum(ra => (ToDouble(ra[3]) + ToDouble(ra[4]))), fileTypeNames.Sum(ra => (ToDouble(ra[5]) + ToDouble(ra[6]))), fileTypeNames.Sum(ra => (ToDouble(ra[7]) + ToDouble(ra[8]))), fileTypeNames.Sum(ra => (ToDouble(ra[5]) + ToDouble(ra[6]))), fileTypeNames.Sum(ra => (ToDouble(ra[7]) + ToDouble(ra[8]))) };

            // Sums columns 3, 5, 7, 9 and 10 over all 'Data File' rows into one row labelled 'Data
            // File Read'. If no such row exists, this query is empty and no read row appears.
            var dataFileReadRows = from rowArray in data 
                            select new { rowArray, fileTypeName = ToString(rowArray[0]) } into s 
                            where s.fileTypeName == "Data File" 
                            group s.rowArray by (s.fileTypeName) into fileTypeNames 
                            select new object[] { "Data File Read", fileTypeNames.Sum(ra => (ToDouble(ra[3]))), fileTypeNames.Sum(ra => (ToDouble(ra[5]))), fileTypeNames.Sum(ra => (ToDouble(ra[7]))), fileTypeNames.Sum(ra => (ToDouble(ra[9]))), fileTypeNames.Sum(ra => (ToDouble(ra[10]))) };

            // Sums columns 4, 6 and 8, then repeats 6 and 8 in the last two positions, so the row
            // has the same six-cell shape as the others.
            var dataFileWriteRows = from rowArray in data 
                            select new { rowArray, fileTypeName = ToString(rowArray[0]) } into s 
                            where s.fileTypeName == "Data File" 
                            group s.rowArray by (s.fileTypeName) into fileTypeNames 
                            select new object[] { "Data File Write", fileTypeNames.Sum(ra => (ToDouble(ra[4]))), fileTypeNames.Sum(ra => (ToDouble(ra[6]))), fileTypeNames.Sum(ra => (ToDouble(ra[8]))), fileTypeNames.Sum(ra => (ToDouble(ra[6]))), fileTypeNames.Sum(ra => (ToDouble(ra[8]))) };

            // Union compares object[] by reference, and every row is a new array, so nothing is
            // merged. OrderBy compares the string first cells with the default comparer, which
            // puts 'Data File Read' before 'Data File Write'.
            rows = rows.Union(dataFileReadRows).Union(dataFileWriteRows).OrderBy(ra => ra[0]);
            ret = rows.ToArray();
            return ret;
        }
    }
}
