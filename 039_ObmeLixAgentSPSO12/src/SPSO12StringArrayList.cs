/*
 * Collects strings in a list that is created only on the first add, so an instance that is never
 * added to holds no list. When built as exclusive, an add is skipped if the list already holds the
 * same string ignoring case; otherwise duplicates are kept. Reads do not fail for a missing list
 * or a bad index: Count gives 0 and the indexer gives null.
 */
using System;
using System.Collections;

namespace ObmeLix.Agent.SPSO12
{
    [Serializable]
    class SPSO12StringArrayList : ISPSO12StringArrayList
    {
        /// <summary>
        /// Stays null until AddString first runs. Once created, it is wrapped by
        /// ArrayList.Synchronized.
        /// </summary>
        private ArrayList m_StringList;
        private bool m_Exclusive;

        internal SPSO12StringArrayList(
            bool isExclusive
            )
        {
            SPSO12Log.Verbose("SPSO12StringArrayList.SPSO12StringArrayList() Entered");

            m_StringList = null;
            m_Exclusive = isExclusive;

            SPSO12Log.Debug("SPSO12StringArrayList.SPSO12StringArrayList() Exclusive {0}",
                            m_Exclusive);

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
            }
        }

        /// <summary>
        /// Returns null for a missing list or for an index outside 0 to Count-1 instead of
        /// throwing.
        /// </summary>
        public string this[int index]
        {
            get
            {
                if (m_StringList == null ||
                    index < 0 ||
                    index >= m_StringList.Count)
                {
                    SPSO12Log.Debug("SPSO12StringArrayList.get_this[] m_StringList == null or parameter index Out of Range");
                    return null;
                }

                return m_StringList[index] as String;
            }
        }

        /// <summary>
        /// Virtual, so a subclass can change how strings are added.
        /// </summary>
        internal virtual void AddString(String str)
        {
            SPSO12Log.Verbose("SPSO12StringArrayList.AddString() Entered");

            if (m_StringList == null)
            {
                SPSO12Log.Verbose("SPSO12StringArrayList.AddString() New ArrayList Object");
                m_StringList =
                    ArrayList.Synchronized(
                        new ArrayList());
            }

            // Example: with exclusive on and "Report" stored, adding "REPORT" is skipped and
            // logged. With exclusive off, both strings are kept.
            if (m_Exclusive &&
                IsInArrayList(str) == true)
            {
                SPSO12Log.Debug("SPSO12StringArrayList.AddString() {0} Already in the ArrayList",
                                str);
            }
            else
            {
                m_StringList.Add(str);
            }

            SPSO12Log.Verbose("SPSO12StringArrayList.AddString() Exited");
        }

        private bool IsInArrayList(string str)
        {
            SPSO12Log.Verbose("SPSO12StringArrayList.IsInArrayList() Entered");

            bool isInArrayList = false;

            if (m_StringList != null)
            {
                foreach (string element in m_StringList)
                {
                    // Case is ignored by comparing upper-cased copies, which follows the current
                    // culture's casing rules.
                    if (element.ToUpper().Equals(
                        str.ToUpper()) == true)
                    {
                        isInArrayList = true;
                        break;
                    }
                }
            }

            SPSO12Log.Verbose("SPSO12StringArrayList.IsInArrayList() Exited");

            return isInArrayList;
        }
    }
}
