/*
 * Base for per-object change handlers. Each subclass keeps the SPEventChange given to the
 * constructor in m_oEventChange and turns it into an SPChangeInfoForXml for an add, delete,
 * modify, rename or move-into event.
 */
namespace ObmeLix.Agent.SPSO12.DocLevel.ConsistentCatalog
{
    public abstract class SPHandleEventChanges
    {
        protected SPEventChange m_oEventChange;
        public SPHandleEventChanges(SPEventChange oEventChange)
        {
            this.m_oEventChange = oEventChange;
        }
        public abstract SPChangeInfoForXml QueryInfoForAdd();
        public abstract SPChangeInfoForXml QueryInfoForDelete();
        public abstract SPChangeInfoForXml QueryInfoForModify();
        public abstract SPChangeInfoForXml QueryInfoForRename();
        public abstract SPChangeInfoForXml QueryInfoForMoveInto();
    }
}
