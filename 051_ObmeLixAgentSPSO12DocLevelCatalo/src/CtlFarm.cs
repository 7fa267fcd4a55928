/*
 * Represents the farm node at the top of the catalog tree, and asks the provider for its children
 * and properties on first access before reusing the cached results. A null parent is allowed and
 * leaves the serializer provider null.
 */
namespace ObmeLix.Agent.SPSO12.DocLevel.Catalog
{
    using System;
    using System.Collections.Generic;

    public class CtlFarm : CtlObject
    {
        public CtlFarm(Guid id, string name, string serverRelativeUrl, CtlObject parent, ICtlProvider ctlProvider, object arg)
            : base(id, name, serverRelativeUrl, parent, ctlProvider, parent == null ? null : parent.SerializerProvider, arg)
        {

        }

        #region Properties
        public override CatalogItemType CtlType
        {
            get { return CatalogItemType.Farm; }
        }

        public override List<CtlObject> Children
        {
            get
            {
                if (m_children == null)
                {
                    // This is fetched once. CtlRestoreDestFarmProvider returns only the content
                    // web service here.
                    m_children = CtlProvider.GetFarmChilds(this, m_arg);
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
                    // CtlRestoreDestFarmProvider builds this from SPFarm.Local and ignores m_arg,
                    // which is null on the farm nodes it creates.
                    m_prop = m_ctlProvider.GetFarmProperty(this, m_arg);
                }
                return m_prop;
            }
        }
        #endregion
    }

}
