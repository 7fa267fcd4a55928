/*
 * Holds one CtlObject passed at construction and exposes it through a get-only property, so
 * callers outside the class cannot replace it.
 */
using ObmeLix.Agent.SPSO12.DocLevel.Catalog;

namespace ObmeLix.Agent.SPSO12.DocLevel.ConsistentCatalog
{
    internal class SerializeIterator
    {
        /// <summary>
        /// Assigned only in the constructor, without a null check.
        /// </summary>
        private CtlObject m_ctlObject;

        internal SerializeIterator(CtlObject ctlObject)
        {
            this.m_ctlObject = ctlObject;
        }

        internal CtlObject ctlObject
        {
            get { return m_ctlObject; }
        }
    }
}
