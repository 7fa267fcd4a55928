using System;
using System.Collections.Generic;

namespace ObmeLix.Agent.SPSO12
{
    /// <summary>
    /// The list key for finding an individual list. Input the web guid 
    /// and the list guid and if the list exists it will find it.
    /// lists are globally unique within the SharePoint DB. It is
    /// why webId used to find a list is not required.
    /// </summary>
    internal class ListKey
    {
        private Guid m_webId;
        private Guid m_listId;

        /// <summary>
        /// 0 means the hash is not yet computed. If the real hash is 0, it is simply computed again
        /// on each call.
        /// </summary>
        private int m_hashCode;

        /// <summary>
        /// Creates a Key
        /// </summary>
        /// <param name="webId">Web Guid</param>
        /// <param name="listId">List Guid</param>
        public ListKey(Guid webId, Guid listId)
        {
            m_webId = webId;
            m_listId = listId;
        }

        /// <summary>
        /// Web Guid portion of the key.
        /// </summary>
        public Guid WebId
        {
            get { return m_webId; }
        }

        /// <summary>
        /// List Guid portion of the key.
        /// </summary>
        public Guid ListId
        {
            get { return m_listId; }
        }

        /// <summary>
        /// Returns the hashcode of this class.
        /// </summary>
        public override int GetHashCode()
        {
            if (m_hashCode == 0)
            {
                // Two 36-character Guid strings are joined into a 72-character key. Any string
                // hash depends on the process, so it must never be stored.
                string keyAsString = string.Format("{0}{1}",
                    m_webId.ToString(),
                    m_listId.ToString());

                m_hashCode = keyAsString.ToLower().GetHashCode();
            }

            return m_hashCode;
        }

        /// <summary>
        /// Determines if two object are equal, it only checks against
        /// ListKeys.
        /// </summary>
        /// <param name="obj">Other ListKey object.</param>
        /// <returns>true or false.</returns>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // Null or any other type compares as not equal.
            ListKey key = obj as ListKey;
            if (key == null)
            {
                return false;
            }

            // Both ids must match. This agrees with GetHashCode, because equal ids produce the
            // same string and therefore the same hash.
            return this.m_webId == key.m_webId && this.m_listId == key.m_listId;
        }
    }
}
