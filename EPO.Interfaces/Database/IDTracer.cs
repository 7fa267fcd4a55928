using System;
using System.Collections.Generic;

namespace EPO.Interfaces.Database
{
    /// <summary>
    /// Follows the ids of records made in one edit: a new record gets a fake (negative) id, which
    /// other new records may use as a foreign key; when the record is inserted the database's id
    /// is recorded here, and the records that point at it are remapped before they are saved.
    /// </summary>
    [Serializable]
    public class IDTracer
    {
        private int lastFakeId;
        private readonly Dictionary<int, int> realIds = new Dictionary<int, int>();

        public static bool IsFakeId(int id)
        {
            return id < 0;
        }

        /// <summary>
        /// A fake id not handed out before by this tracer.
        /// </summary>
        public int NewFakeId()
        {
            return --lastFakeId;
        }

        public void SetRealId(int fakeId, int realId)
        {
            realIds[fakeId] = realId;
        }

        public bool IsRealIdKnown(int fakeId, out int realId)
        {
            return realIds.TryGetValue(fakeId, out realId);
        }

        /// <summary>
        /// The database's id for a fake id once known; any other id as it is.
        /// </summary>
        public int GetRealId(int id)
        {
            int realId;
            return IsFakeId(id) && IsRealIdKnown(id, out realId) ? realId : id;
        }
    }
}
