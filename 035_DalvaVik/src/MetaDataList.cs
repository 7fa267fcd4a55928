/*
 * Holds an ordered list of string-keyed metadata values that allows duplicate keys.
 */
using System.Collections.Generic;

namespace DalvaVik
{
    class MetaDataList
    {
        public List<KeyValuePair<string, object>> metaDataList = new List<KeyValuePair<string, object>>();
        public MetaDataList()
        { }
    }
}
