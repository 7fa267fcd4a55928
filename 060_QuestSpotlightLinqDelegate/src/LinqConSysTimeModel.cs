/*
 * Groups time-model rows by the numeric container value in column 1. For each group it returns two
 * totals of column 4: elapsed time ('DB time' plus 'background elapsed time') and CPU time ('DB
 * CPU' plus 'background cpu time'). The private converters map null, DBNull or unconvertible cells
 * to 0 or an empty string.
 */
using System;
using System.Linq;
using System.Collections.Generic;
namespace Quest.Spotlight.LinqDelegate
{    
    public class LinqConSysTimeModel:MarshalByRefObject   
    {        
        /// <summary>
        /// The swallowed conversion error makes a malformed value contribute 0 rather than failing
        /// the whole query.
        /// </summary>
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
            // Output rows are [containerKey, elapsedSum, cpuSum], and a name matching neither pair
            // is ignored. The comparison is exact and case-sensitive. Example: 'DB time' 10 and
            // 'background elapsed time' 4 in container 2 give 14 as the elapsed total. Null or
            // missing values add 0.
            retArray =
                (from rowArray in data
                group rowArray by (ToDouble(rowArray[1])) into containers
                select new object[] {  containers.Key
                        , containers.Where(ra => ToString(ra[2]) == "DB time" || ToString(ra[2]) == "background elapsed time").Sum(ra => (ToDouble(ra[4])))
                        , containers.Where(ra => ToString(ra[2]) == "DB CPU" || ToString(ra[2]) == "background cpu time").Sum(ra => (ToDouble(ra[4])))
                        }
                ).ToArray();
            return retArray;
        }
    }
}
