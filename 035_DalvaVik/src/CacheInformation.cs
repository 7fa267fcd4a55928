using System;

namespace DalvaVik
{
    /// <summary>
    /// One record of the cache file: an object name, the archive id it maps to, its state, and
    /// when it was written (Environment.TickCount without the sign bit, as IsNeedToRetain compares).
    /// </summary>
    [Serializable]
    internal class CacheInformation
    {
        public string objName;
        public string objId;
        public CACHESERVICE_FLAGS flag;
        public Int32 insertionTime;

        public CacheInformation(string objName, string objId)
        {
            this.objName = objName;
            this.objId = objId;
            this.insertionTime = Environment.TickCount & Int32.MaxValue;
        }
    }
}
