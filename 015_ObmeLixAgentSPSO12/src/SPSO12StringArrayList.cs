/*
 * Holds a list of strings whose backing ArrayList is created only on the first AddString. When the
 * list is built as exclusive, AddString ignores a string that already exists, comparing without
 * regard to case. Count returns 0 and the indexer returns null until something has been added, and
 * the indexer also returns null for an index out of range instead of throwing.
 */
using System;
using System.Collections;


namespace ObmeLix.Agent.SPSO12
{
    [Serializable]
    internal class SPSO12StringArrayList : ISPSO12StringArrayList
    {
        /// <summary>
        /// Stays null until the first AddString, so every reader checks for null first.
        /// </summary>
        ArrayList m_StringList;
        /// <summary>
        /// When true, duplicates (ignoring case) are not stored; the value is fixed at
        /// construction.
        /// </summary>
        Boolean m_Exclusive;

        internal SPSO12StringArrayList(Boolean isExclusive)
        {
            SPSO12Log.Verbose("SPSO12StringArrayList.SPSO12StringArrayList() Entered");

            m_StringList = null;
            m_Exclusive = isExclusive;

            SPSO12Log.Debug("SPSO12StringArrayList.SPSO12StringArrayList() Exclusive {0}", m_Exclusive);

            SPSO12Log.Verbose("SPSO12StringArrayList.SPSO12StringArrayList() Exited");
        }

        public int Count
        {
            get
            {
                if (m_StringList == null)
                {
                    return 0;
                }
                else
                {
                    return m_StringList.Count;
                }
                // get end
            }
        }

        public String this[int index]
        {
            get
            {
                // A negative index, an index at or past Count, or a never-filled list all return
                // null, so a null result does not tell the caller which case happened.
                if (m_StringList == null || index < 0 || index >= m_StringList.Count)
                {
                    SPSO12Log.Debug("SPSO12StringArrayList.get_this[] m_StringList == null or parameter index Out of Range");
                    return null;
                }

                return (String)m_StringList[index];

                // get end
            }
        }
        
        virtual internal void AddString(String str)
        {
            SPSO12Log.Verbose("SPSO12StringArrayList.AddString() Entered");
            
            if (m_StringList == null)
            {
                SPSO12Log.Verbose("SPSO12StringArrayList.AddString() New ArrayList Object");

                // The list is wrapped with ArrayList.Synchronized, so each individual call on it
                // is made through the synchronized wrapper.
                m_StringList = ArrayList.Synchronized(new ArrayList());
            }
            // In exclusive mode, adding "foo" after "FOO" leaves Count unchanged. In non-exclusive
            // mode, both are stored.
            if (m_Exclusive && (IsInArrayList(str)))
            {
                SPSO12Log.Debug("SPSO12StringArrayList.AddString() {0} Already in the ArrayList", str);
                // Already there, no need to add duplicate one
            }
            else
            {
                m_StringList.Add(str);
            }
            
            SPSO12Log.Verbose("SPSO12StringArrayList.AddString() Exited");
        }

        private Boolean IsInArrayList(String str)
        {
            SPSO12Log.Verbose("SPSO12StringArrayList.IsInArrayList() Entered");

            Boolean rst = false;
            if (m_StringList != null)
            {
                foreach (String element in m_StringList)
                {
                    // Both sides are upper-cased with the current culture, so "Foo" and "FOO"
                    // match. The loop stops at the first match.
                    if (element.ToUpper().Equals(str.ToUpper()))
                    {
                        rst = true;
                        break;
                    }
                }
            }

            SPSO12Log.Verbose("SPSO12StringArrayList.IsInArrayList() Exited");
            
            return rst;
        }
        
    }
}
