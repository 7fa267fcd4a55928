/*
 * Holds what the export knows about one lookup item: its integer item ID and list ID, plus a
 * document ID, URL and whether it goes in the package. Each value is kept in a plain get/set
 * property, so any of them can be filled in after construction.
 */
using System;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    class DeploymentLookupItem
    {
        bool m_includedInPackage;
        Guid m_listId;
        int m_itemId;
        string m_url;
        Guid m_docId;

        /// <summary>
        /// With this constructor ListId stays Guid.Empty until it is set later.
        /// </summary>
        internal DeploymentLookupItem( int itemId )
        {
            ItemId = itemId;
        }

        internal DeploymentLookupItem(int itemId, Guid listId )
        {
            ItemId = itemId;
            ListId = listId;
        }

        internal Guid DocId
        {
            get { return m_docId; }
            set { m_docId = value; }
        }

        internal bool IncludedInPackage
        {
            get { return m_includedInPackage; }
            set { m_includedInPackage = value; }
        }

        internal int ItemId
        {
            get { return m_itemId; }
            set { m_itemId = value; }
        }

        internal Guid ListId
        {
            get { return m_listId; }
            set { m_listId = value; }
        }

        internal string Url
        {
            get { return m_url; }
            set { m_url = value; }
        }
    }
}
