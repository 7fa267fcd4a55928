/*
 * Returns the detail rows of one event category chosen by the caller. Rows whose column 1 equals
 * the 'event_category' parameter are projected to [name, column 2, column 3, column 4], with the
 * numbers converted to double.
 */
using System;
using System.Linq;
using System.Collections.Generic;
namespace Quest.Spotlight.LinqDelegate
{    
    public class SystemEventDetailCategory:MarshalByRefObject   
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
                        where ToString(rowArray[1]) == ToString(parameters["event_category"])
                        select new object[] { ToString(rowArray[0]), ToDouble(rowArray[2]), ToDouble(rowArray[3]), ToDouble(rowArray[4]) }).ToArray();

            return retArray;
        }
    }
}
