/*
 * Collapses raw statistic rows into one summary row per container. Rows are grouped by the numeric
 * value in column 1. For each group, the column-4 values are summed separately for nine statistic
 * names, each matched exactly against the text in column 2. Two private converters turn null,
 * DBNull or unconvertible cells into 0 or an empty string, so no single cell aborts the query.
 */
using System;
using System.Linq;
using System.Collections.Generic;
namespace Quest.Spotlight.LinqDelegate
{    
    public class LinqConSysStat:MarshalByRefObject   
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
        /// <summary>
        /// Uses the same pattern for text: null, DBNull or a failed conversion yields an empty
        /// string, which matches none of the statistic names below.
        /// </summary>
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
            // Each output row is [containerKey, nine sums] in the order of the Where clauses, and
            // a statistic absent from a group sums to 0, not null. Example: rows (1, 'physical
            // reads', 5) and (1, 'physical reads', 3) give 8 in position 1. Name matching is
            // case-sensitive. A row with fewer than five cells throws IndexOutOfRangeException,
            // because the indexing happens outside the converters' try blocks.
            retArray =
                (from rowArray in data
                group rowArray by (ToDouble(rowArray[1])) into containers
                select new object[] {  containers.Key
                        , containers.Where(ra => ToString(ra[2]) == "physical reads").Sum(ra => (ToDouble(ra[4])))
                        , containers.Where(ra => ToString(ra[2]) == "physical writes direct").Sum(ra => (ToDouble(ra[4])))
                        , containers.Where(ra => ToString(ra[2]) == "physical writes direct temporary tablespace").Sum(ra => (ToDouble(ra[4])))
                        , containers.Where(ra => ToString(ra[2]) == "physical writes direct (lob)").Sum(ra => (ToDouble(ra[4])))
                        , containers.Where(ra => ToString(ra[2]) == "db block gets from cache").Sum(ra => (ToDouble(ra[4])))
                        , containers.Where(ra => ToString(ra[2]) == "consistent gets from cache").Sum(ra => (ToDouble(ra[4])))
                        , containers.Where(ra => ToString(ra[2]) == "db block changes").Sum(ra => (ToDouble(ra[4])))
                        , containers.Where(ra => ToString(ra[2]) == "db block gets direct").Sum(ra => (ToDouble(ra[4])))
                        , containers.Where(ra => ToString(ra[2]) == "consistent gets direct").Sum(ra => (ToDouble(ra[4])))
                }
                ).ToArray();
            return retArray;
        }
    }
}
