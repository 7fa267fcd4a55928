/*
 * Rolls detail wait-event rows up to their top-level category. The name in column 0 is cut at the
 * first ' - ', rows sharing that prefix are grouped, and columns 1, 2 and 3 are summed. Groups are
 * returned sorted by category name as [category, sum1, sum2, sum3]. Idle categories are not
 * filtered out here.
 */
using System;
using System.Linq;
using System.Collections.Generic;
namespace Quest.Spotlight.LinqDelegate
{    
    public class LinqSystemEventTopCategory:MarshalByRefObject   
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
                        select new { rowArray, categoryName = ToString(rowArray[0]) } into s
                        let stopPos = s.categoryName.IndexOf(" - ")
                        let topCategoryName = s.categoryName.Substring(0, stopPos)
                        group s.rowArray by (topCategoryName) into eventCategories
                        orderby eventCategories.Key
                        select new object[] { eventCategories.Key, eventCategories.Sum(ra => ToDouble(ra[1])), eventCategories.Sum(ra => ToDouble(ra[2])), eventCategories.Sum(ra => ToDouble(ra[3])) }
                        ).ToArray();

            return retArray;
        }
    }
}
