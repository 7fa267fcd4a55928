/*
 * Aggregates wait-event rows per container and top-level category. The category text in column 3
 * is cut at its first ' - ', and 'Idle - Idle' rows are dropped. Columns 7, 8 and 9 are then
 * summed for each (container, top category) pair. Each result row starts with a composite key
 * built as container + '_' + category.
 */
using System;
using System.Linq;
using System.Collections.Generic;
namespace Quest.Spotlight.LinqDelegate
{    
    public class LinqConSystemEvent:MarshalByRefObject   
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
            object[][] retArray = null;
            retArray = (from rowArray in data
                        select new { rowArray, categoryName = ToString(rowArray[3]) } into s
                        let stopPos = s.categoryName.IndexOf(" - ")
                        let topCategoryName = s.categoryName.Substring(0, stopPos)
                        let conId = s.rowArray[1]
                        where s.categoryName != "Idle - Idle"
                        group new { conId, topCategoryName, s.rowArray } by new { conId, topCategoryName } into eventCategories
                        select new object[] {
                            eventCategories.Key.conId + "_" + eventCategories.Key.topCategoryName
                            , eventCategories.Key.conId
                            , eventCategories.Key.topCategoryName
                            , eventCategories.Sum(ra => ToDouble(ra.rowArray[7]))
                            , eventCategories.Sum(ra => ToDouble(ra.rowArray[8]))
                            , eventCategories.Sum(ra => ToDouble(ra.rowArray[9]))
                    }).ToArray();
            return retArray;
        }
    }
}
