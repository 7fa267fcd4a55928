/*
 * Represents a site collection node that loads its children and properties through the provider
 * and exposes its absolute URL and content database Id. Both values can be preset by the code that
 * builds the node. Otherwise the getters open an SPSite by the node's Id, read the value, dispose
 * the site and cache the result. The static helpers perform the same lookups for any site Id,
 * without caching.
 */
namespace ObmeLix.Agent.SPSO12.DocLevel.Catalog
{
    using System;
    using System.Collections.Generic;
    using Microsoft.SharePoint;

    public class CtlSite : CtlObject
    {
        #region MemberVariables
        private string m_absoluteUrl;
        private Guid m_contentDBId;
        #endregion

        /// <summary>
        /// The parent must not be null. Guid.Empty marks the content database Id as not yet known.
        /// </summary>
        public CtlSite(Guid id, string name, string serverRelativeUrl, CtlObject parent, ICtlProvider ctlProvider, object arg)
            : base(id, name, serverRelativeUrl, parent, ctlProvider, parent.SerializerProvider, arg)
        {
            m_contentDBId = Guid.Empty;
        }

        #region Properties
        public override CatalogItemType CtlType
        {
            get { return CatalogItemType.Site; }
        }

        public override List<CtlObject> Children
        {
            get
            {
                if (m_children == null)
                {
                    m_children = CtlProvider.GetSiteChilds(this, m_arg);
                }
                return m_children;
            }
        }

        public override CtlProperty Property
        {
            get
            {
                if (m_prop == null)
                {
                    m_prop = m_ctlProvider.GetSiteProperty(this, m_arg);
                }
                return m_prop;
            }
        }

        public string AbsoluteUrl
        {
            get
            {
                if (m_absoluteUrl == null)
                {
                    // The SPSite is opened only to read its URL and is disposed at once. The
                    // cached result means this happens once, unless the setter later assigns null.
                    using (SPSite site = new SPSite(m_id))
                    {
                        m_absoluteUrl = site.Url;
                    }
                }
                return m_absoluteUrl;
            }
            set
            {
                m_absoluteUrl = value;
            }
        }

        public Guid ContentDatabaseId
        {
            get{
                // Guid.Empty means the Id is not loaded, so assigning Guid.Empty through the
                // setter makes the next read open the site again.
                if (m_contentDBId.Equals(Guid.Empty))
                {
                    m_contentDBId = CtlSite.GetContentDatabaseId(m_id);
                }
        
                return m_contentDBId;
            }

            set{
                m_contentDBId = value;
            }
        }

        #endregion

        #region Methods
        public static Guid GetContentDatabaseId(Guid siteId)
        {
            using (SPSite site = new SPSite(siteId))
            {
                return site.ContentDatabase.Id;
            }
        }

        public static string GetAbsolutedURL(Guid siteId)
        {
            using (SPSite site = new SPSite(siteId))
            {
                return site.Url;
            }
        }
        #endregion
    }
}
