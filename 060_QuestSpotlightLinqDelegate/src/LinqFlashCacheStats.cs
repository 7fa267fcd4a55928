/*
 * Keeps only statistic rows whose name in column 0 contains 'flash cache' and returns each as
 * [name, column 1, column 2], with both values converted to double. The match is a case-sensitive
 * substring test, and rows keep their input order.
 */
using System;
using System.Linq;
using System.Collections.Generic;
namespace Quest.Spotlight.LinqDelegate
{    
    public class LinqFlashCacheStats:MarshalByRefObject   
    {        
        /// <summary>
        /// The empty catch means any conversion failure yields 0 instead of an exception.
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
            // A null or DBNull name becomes '' and is excluded. A value cell that is null, DBNull
            // or not numeric comes out as 0. Nothing is grouped, so duplicate names yield
            // duplicate rows.
            retArray = (from rowArray in data 
                            where (ToString(rowArray[0]).Contains("flash cache")) 
                            select new object[] { ToString(rowArray[0]), ToDouble(rowArray[1]), ToDouble(rowArray[2]) }).ToArray();

            return retArray;
        }
    }
}
