using System;
using System.Collections;
using System.Collections.Generic;

namespace EPO.Database.Sql.Objects
{
    /// <summary>
    /// Rows a server action hands to its client: they travel with the result and are then read
    /// on the client from this copy.
    /// </summary>
    [Serializable]
    public class ClientSideCachedCollection<T> : IEnumerable<T>
    {
        private readonly List<T> items;

        private ClientSideCachedCollection(IEnumerable<T> items)
        {
            this.items = new List<T>(items);
        }

        /// <param name="blockSize">how many rows a block of the cache holds; the rows are all
        /// handed over at once here</param>
        public static IEnumerable<T> Wrap(IEnumerable<T> items, int blockSize)
        {
            return new ClientSideCachedCollection<T>(items);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
