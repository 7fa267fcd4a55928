/*
 * Holds one named string value from a feature properties list. The name is fixed by a constructor
 * and has no setter, while the value can be replaced at any time. The internal constructor also
 * records the owning collection, which the public constructor leaves null.
 */
namespace ObmeLix.Agent.SPSO12
{
    public sealed class DLFeatureProperty
    {
        #region constructor
        /// <summary>
        /// Chains to the internal constructor with a null parent, so a property built here has no
        /// owning collection until ParentPropertyCollection is assigned.
        /// </summary>
        public DLFeatureProperty(string propName, string propValue)
        : this( null, propName, propValue )
        {
        }

        /// <summary>
        /// Called by DLFeaturePropertyCollection while it parses XML, with the collection itself as
        /// the parent.
        /// </summary>
        internal DLFeatureProperty(DLFeaturePropertyCollection propCollection, string propName, string propValue )
        {
            this.m_propsParent = propCollection;
            this.m_sName = propName;
            this.m_sValue = propValue;
        }
        #endregion

        #region public properties
        public string Value
        {
            get
            {
                return m_sValue;
            }
            // No check is made here, so null is accepted. BuildPropertiesXmlFromCollection writes
            // a null value as an empty Value attribute.
            set
            {
                m_sValue = value;
            }
        }

        public string Name
        {
            get
            {
                return m_sName;
            }
        }
        #endregion

        #region internal properties
        /// <summary>
        /// Write-only: the parent can be assigned through this property but not read back.
        /// </summary>
        internal DLFeaturePropertyCollection ParentPropertyCollection
        {
            set
            {
                m_propsParent = value;
            }
        }
        #endregion

        #region private object members
        private DLFeaturePropertyCollection m_propsParent;
        private string m_sName;
        private string m_sValue;
        #endregion
    }
}
