/*
 * Holds one feature record, made of its site, web and feature GUIDs, a property string and the
 * type of its parent object. All values are fixed by the constructor and exposed only through
 * read-only properties, so an instance never changes after it is built.
 */
using System;

namespace ObmeLix.Agent.SPSO12
{
    #region DeploymentFeature
    /// <summary>
    /// DeploymentFeature.
    /// </summary>
    class DLRFeature
    {
        private Guid m_siteId;
        private Guid m_webId;
        private Guid m_featureId;

        /// <summary>
        /// Kept exactly as passed to the constructor; this class never parses or checks it.
        /// </summary>
        private string m_nativeProperties;
        private SPObjectType m_parentType;


        public DLRFeature(Guid siteId, Guid webId, Guid featureId, string properties, SPObjectType parentType)
        {
            m_siteId = siteId;
            m_webId = webId;
            m_featureId = featureId;
            m_nativeProperties = properties;
            m_parentType = parentType;
        }

        public SPObjectType ParentType
        {
            get { return m_parentType; }
        }


        public Guid SiteId
        {
            get { return m_siteId; }
        }

        public Guid WebId
        {
            get { return m_webId; }
        }

        public Guid Id
        {
            get { return m_featureId; }
        }

        public string NativeProperties
        {
            get { return m_nativeProperties; }
        }

       
    }

    #endregion

}
