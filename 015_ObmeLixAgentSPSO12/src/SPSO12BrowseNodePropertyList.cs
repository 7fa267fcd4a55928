/*
 * Holds a list of browse node properties that is appended to through AddProperty and read through
 * Count and the indexer. The backing ArrayList is created only on the first add. Until then Count
 * reports zero and the indexer returns null for any index instead of throwing.
 */
using System;
using System.Collections;

namespace ObmeLix.Agent.SPSO12
{
    [Serializable()]
    internal class SPSO12BrowseNodePropertyList : ISPSO12BrowseNodePropertyList
    {
        private ArrayList m_propertyList;

        public SPSO12BrowseNodePropertyList()
        {
            SPSO12Log.Verbose("SPSO12BrowseNodePropertyList.SPSO12BrowseNodePropertyList() Entered");

            m_propertyList = null;

            SPSO12Log.Verbose("SPSO12BrowseNodePropertyList.SPSO12BrowseNodePropertyList() Exited");
        }

        public int Count
        {
            get
            {
                if (null == m_propertyList)
                {
                    return 0;
                }

                return m_propertyList.Count;
            }
        }

        public ISPSO12BrowseNodeProperty this[int index]
        {
            get
            {
                // A null list or an index below zero or at or past Count is logged and yields
                // null, so callers must check the result for null.
                if ( (null == m_propertyList) ||
                     (index < 0) ||
                     (index >= m_propertyList.Count))
                {
                    SPSO12Log.Debug("SPSO12BrowseNodePropertyList.get_this[] m_propertyList == null or parameter index Out of Range");
                    return null;
                }

                return (ISPSO12BrowseNodeProperty)m_propertyList[index];
            }
         }

        internal void AddProperty( ISPSO12BrowseNodeProperty property )
        {
            SPSO12Log.Verbose("SPSO12BrowseNodePropertyList.AddProperty() Entered");

            if (null == m_propertyList)
            {
                SPSO12Log.Verbose("SPSO12BrowseNodePropertyList.AddProperty() New ArrayList Object");

                // The Synchronized wrapper locks each single Add or index read, but it does not
                // lock a sequence of calls such as reading Count and then indexing.
                m_propertyList = ArrayList.Synchronized(new ArrayList());
            }

            m_propertyList.Add(property);

            SPSO12Log.Verbose("SPSO12BrowseNodePropertyList.AddProperty() Exited");
        }
    }
}
