/*
 * Provides a serializable, append-only list of catalog nodes whose storage is created on the first
 * add. Readers get a count and indexed access, and only code in this assembly can add nodes.
 */
using System;
using System.Collections;

namespace ObmeLix.Agent.SPSO12
{
    [Serializable]
    internal class SPSO12CatalogNodeList : ISPSO12CatalogNodeList
    {
        /// <summary>
        /// Stays null until the first AddCatalogNode call; Count and the indexer both treat null as
        /// an empty list.
        /// </summary>
        private ArrayList m_CatalogNodeList;

        public SPSO12CatalogNodeList()
        {
            SPSO12Log.Verbose("SPSO12CatalogNodeList.SPSO12CatalogNodeList() Entered");

            m_CatalogNodeList = null;

            SPSO12Log.Verbose("SPSO12CatalogNodeList.SPSO12CatalogNodeList() Exited");
        }

        /// <summary>
        /// Type: System.Int32
        /// </summary>
        public int Count
        {
            get
            {
                if (m_CatalogNodeList == null)
                {
                    return 0;
                }

                return m_CatalogNodeList.Count;
            }
        }

        public ISPSO12CatalogNode this[int index]
        {
            get
            {
                // An empty list, or an index outside 0 to Count-1, yields null and a debug log
                // entry instead of an exception. For example, with two nodes, both index 2 and
                // index -1 return null.
                if ((m_CatalogNodeList == null) || (index < 0) || (index >= m_CatalogNodeList.Count))
                {
                    SPSO12Log.Debug("SPSO12CatalogNodeList.get_this[] m_CatalogNodeList == null or parameter index Out of Range");
                    return null;
                }

                // The cast cannot fail, because AddCatalogNode accepts only ISPSO12CatalogNode. A
                // null that was added comes back as null.
                return (ISPSO12CatalogNode)m_CatalogNodeList[index];
            }
        }

        internal void AddCatalogNode(ISPSO12CatalogNode catalogNode)
        {
            SPSO12Log.Verbose("SPSO12CatalogNodeList.AddCatalogNode() Entered");

            if (m_CatalogNodeList == null)
            {
                SPSO12Log.Verbose("SPSO12CatalogNodeList.AddCatalogNode() New ArrayList Object");
                // ArrayList.Synchronized wraps the list so that each single Add or read takes the
                // list's lock.
                m_CatalogNodeList = ArrayList.Synchronized(new ArrayList());
            }

            m_CatalogNodeList.Add(catalogNode);

            SPSO12Log.Verbose("SPSO12CatalogNodeList.AddCatalogNode() Exited");
        }
    }
}
