using System;
using System.Collections;
using System.Security.Principal;
using System.EnterpriseServices;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Administration.Backup;

/*
 * Developer Notes
 * 
 * Please write Log sentence like this:
 * SPSO12Log.Verbose("ObmeLix.Agent.SPSO12.SPSO12BrowseNode.ConstructNamePath() Entered");
 * Please keep this format. Not There.ConstructNamePath()
 * This can let us do mass process when we want to change some/all logs.
 */
namespace ObmeLix.Agent.SPSO12
{
    /// <summary>
    /// BrowseNodeList is a serializable array list of 
    /// browse nodes list for O14.
    /// </summary>
    [Serializable]
    class SPSO12BrowseNodeList : ISPSO12BrowseNodeList
    {
        #region Members

        /// <summary>
        /// Array list object
        /// </summary>
        private ArrayList m_BrowseNodeList;

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public SPSO12BrowseNodeList()
        {
            SPSO12Log.Verbose("SPSO12BrowseNodeList.SPSO12BrowseNodeList() Entered");

            // The list is created on the first add, so until then Count reports zero and the
            // indexer returns null.
            m_BrowseNodeList = null;

            SPSO12Log.Verbose("SPSO12BrowseNodeList.SPSO12BrowseNodeList() Exited");
        }

        #region Public Property

        /// <summary>
        /// Number of current working node in the browse node list.
        /// </summary>
        public int Count
        {
            get
            {
                if (m_BrowseNodeList == null)
                {
                    return 0;
                }

                return m_BrowseNodeList.Count;
            }
        }

        /// <summary>
        /// [] Indexer of current working node in the BrowseNodeList
        ///   null indicates the index is 
        ///     Overflow  (For C++ enumeration)
        ///     Underflow (Don't need to support this statement because C++ doesn't use negative integer in enumeration)
        /// </summary>
        ///     
        /// <param name="index">Index to the browse node list.</param>        
        public ISPSO12BrowseNode this[int index]
        {
            get
            {
                // An index out of range returns null instead of throwing, so a caller can walk the
                // list until it gets null.
                if (m_BrowseNodeList == null ||
                    index < 0 ||
                    index >= m_BrowseNodeList.Count)
                {
                    SPSO12Log.Debug("SPSO12BrowseNodeList.get_this[] m_BrowseNodeList == null or parameter index Out of Range");
                    return null;
                }

                return (ISPSO12BrowseNode)m_BrowseNodeList[index];
            }
        }

        #endregion

        #region Internal Method

        /// <summary>
        /// Add a new browse node object into the current node list.
        /// 
        /// This method is only allowed in C++ side.
        /// </summary>
        ///         
        /// <param name="browseNode">Browse node to be added.</param>
        internal void AddBrowseNode(ISPSO12BrowseNode browseNode)
        {
            SPSO12Log.Verbose("SPSO12BrowseNodeList.AddBrowseNode() Entered");

            if (m_BrowseNodeList == null)
            {
                SPSO12Log.Verbose("SPSO12BrowseNodeList.AddBrowseNode() New ArrayList Object");
                // The list is wrapped as synchronized so that single Add and indexer calls are
                // serialized. The lazy creation just above is not locked, so two first adds
                // running at once can each create a list and one node can be lost.
                m_BrowseNodeList = ArrayList.Synchronized(new ArrayList());
            }

            m_BrowseNodeList.Add(browseNode);

            SPSO12Log.Verbose("SPSO12BrowseNodeList.AddBrowseNode() Exited");
        }

        #endregion
    }
}
