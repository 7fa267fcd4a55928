/*
 * Represents a content database node that loads its child nodes and its property bag through the
 * provider, and caches each after the first call. It accepts a null parent, in which case it gets
 * no serializer provider.
 */
namespace ObmeLix.Agent.SPSO12.DocLevel.Catalog
{
    using System;
    using System.Collections.Generic;

    public class CtlDatabase : CtlObject
    {
        public CtlDatabase(Guid id, string name, string serverRelativeUrl, CtlObject parent, ICtlProvider ctlProvider, object arg)
            : base(id, name, serverRelativeUrl, parent, ctlProvider, parent == null ? null : parent.SerializerProvider, arg)
        {

        }

        #region Properties
        public override CatalogItemType CtlType
        {
            get { return CatalogItemType.DB; }
        }

        public override List<CtlObject> Children
        {
            get
            {
                if (m_children == null)
                {
                    // This is built once per node. With CtlRestoreDestFarmProvider it lists the
                    // database's site collections, and each opened SPSite is kept until that
                    // provider is disposed.
                    m_children = CtlProvider.GetDatabaseChilds(this, m_arg);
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
                    // With CtlRestoreDestFarmProvider this call throws NotSupportedException, and
                    // m_prop stays null.
                    m_prop = m_ctlProvider.GetDatabaseProperty(this, m_arg);
                }
                return m_prop;
            }
        }
        #endregion
    }

}
