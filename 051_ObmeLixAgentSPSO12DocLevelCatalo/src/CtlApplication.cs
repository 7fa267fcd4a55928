/*
 * Represents a web application node in the catalog tree, and fetches its children and property bag
 * from the provider on first access. The parent must not be null, because the constructor reads
 * the parent's serializer provider directly.
 */
namespace ObmeLix.Agent.SPSO12.DocLevel.Catalog
{
    using System;
    using System.Collections.Generic;

    public class CtlApplication : CtlObject
    {
        public CtlApplication(Guid id, string name, string serverRelativeUrl, CtlObject parent, ICtlProvider ctlProvider, object arg)
            : base(id, name, serverRelativeUrl, parent, ctlProvider, parent.SerializerProvider, arg)
        {

        }

        #region Properties
        public override CatalogItemType CtlType
        {
            get { return CatalogItemType.Application; }
        }

        public override List<CtlObject> Children
        {
            get
            {
                // The list is loaded only once. An empty list is non-null and is cached as well,
                // so the provider is not asked again.
                if (m_children == null)
                {
                    m_children = CtlProvider.GetApplicationChilds(this, m_arg);
                }
                return m_children;
            }
        }

        public override CtlProperty Property
        {
            get
            {
                // This uses the same lazy pattern with the arg stored at construction. For
                // CtlRestoreDestFarmProvider that arg is the SPWebApplication the node was built
                // from.
                if (m_prop == null)
                {
                    m_prop = m_ctlProvider.GetApplicationProperty(this, m_arg);
                }
                return m_prop;
            }
        }
        #endregion
    }
}
