/*
 * Describes one list that lookup fields point at during export. It holds the list id, the URL of
 * the list's root folder, a flag saying whether the list is part of the package, and a table of
 * items keyed by integer. DLField.ParseLookup creates these with IncludedInPackage set only when a
 * root folder URL was known.
 */
using System;
using System.Collections.Generic;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    /// <summary>
    /// DeploymentLookupList
    /// </summary>
    internal class DeploymentLookupList
    {
        private Dictionary<int, DeploymentLookupItem> m_items;

        private Guid m_listId;
        private bool m_includedInPackage;
        private string m_rootFolderUrl;

        /// <summary>
        /// Initializes a new instance
        /// </summary>
        internal DeploymentLookupList(Guid listId, string rootFolderUrl, bool includedInPackage)
        {
            // Values go through the property setters, which only store them.
            this.ListId = listId;
            this.RootFolderUrl = rootFolderUrl;
            this.IncludedInPackage = includedInPackage;
        }

        internal bool IncludedInPackage
        {
            get { return m_includedInPackage; }
            set { m_includedInPackage = value; }
        }

        /// <summary>
        /// The item table is created on first read, so this never returns null, and an untouched
        /// list allocates no dictionary.
        /// </summary>
        internal Dictionary<int, DeploymentLookupItem> Items
        {
            get
            {
                if (m_items == null)
                {
                    m_items = new Dictionary<int, DeploymentLookupItem>();
                }

                return m_items;
            }
        }

        internal Guid ListId
        {
            get { return m_listId; }
            set { m_listId = value; }
        }

        internal string RootFolderUrl
        {
            get { return m_rootFolderUrl; }
            set { m_rootFolderUrl = value; }
        }
    }
}
