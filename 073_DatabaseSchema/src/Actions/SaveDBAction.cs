/*
 * Saves a batch of T objects to a named database in one transaction and returns them together with
 * the IDTracer used while saving. Callers gather items with the chaining Add overloads. Run
 * returns at once, without calling the inherited Run, when no item reports ShouldSave, and
 * otherwise defers to it. RealExecute retries the unsaved items in rounds and commits only after
 * every item has saved.
 */
using System;
using EPO.Database.Sql.Objects;
using System.Collections.Generic;
using EPO.Framework.Remoting;
using EPO.Database.Sql;
using EPO.Interfaces.Server;
using System.Collections;
using EPO.Database.Sql.Plugin;
using EPO.Interfaces.Database;


namespace DatabaseSchema.Actions
{
    /// <summary>
    /// Carries the IDTracer and the item list back to the caller; SaveDBAction passes its own
    /// SaveList reference here.
    /// </summary>
    [Serializable]
    public class SaveDBResult<T>
    {
        private IDTracer idTracer;
        IEnumerable<T> savedItems;

        public SaveDBResult(IDTracer idTracer, IEnumerable<T> savedItems)
        {
            this.idTracer = idTracer;
            this.savedItems = savedItems;
        }

        public IDTracer IDTracer
        {
            get { return idTracer; }
        }

        public IEnumerable<T> SavedItems
        {
            get { return savedItems; }
        }
    }

    [Serializable]
    public class SaveDBAction<T> : ServerBoundAction<SaveDBResult<T>>
        where T : IDBObject
    {
        string databaseName = null;
        public string DatabaseName
        {
            get
            {
                return databaseName;
            }
            set
            {
                databaseName = value;
            }
        }

        private IDTracer idTracer;
        public IDTracer IDTracer
        {
            get { return idTracer; }
            set { idTracer = value; }
        }

        public SaveDBAction(IDTracer idTracer)
        {
            this.idTracer = idTracer;
        }

        /// <summary>
        /// A null items sequence adds nothing.
        /// </summary>
        public SaveDBAction(IDTracer idTracer, IEnumerable<T> items)
        {
            this.idTracer = idTracer;
            Add(items);
        }

        List<T> saveList = null;
        public List<T> SaveList
        {
            get
            {
                if (saveList == null)
                {
                    saveList = new List<T>();
                }

                return saveList;
            }
        }

        public SaveDBAction<T> Add(T t)
        {
            SaveList.Add(t);

            return this;
        }

        /// <summary>
        /// A null or empty array adds nothing.
        /// </summary>
        public SaveDBAction<T> Add(params T[] tList)
        {
            if ((tList != null) && (tList.Length > 0))
                SaveList.AddRange(tList);

            return this;
        }

        public SaveDBAction<T> Add(IEnumerable<T> tList)
        {
            if (tList != null)
            {
                foreach (T t in tList)
                {
                    SaveList.Add(t);
                }
            }

            return this;
        }

        /// <summary>
        /// Example: three items, none with ShouldSave true, give a result holding those three
        /// without calling base.Run. With no items at all, the result holds the empty list that the
        /// SaveList getter creates.
        /// </summary>
        public override SaveDBResult<T> Run()
        {
            bool shouldSave = false;
            
            if (saveList != null && SaveList.Count > 0)
            {
                foreach (T t in SaveList)
                    if (t.ShouldSave)
                    {
                        shouldSave = true;
                        break;
                    }
            }

            if (shouldSave == false)
                return new SaveDBResult<T>(IDTracer, SaveList);

            return base.Run();
        }

        /// <summary>
        /// Saves the items in one transaction, in rounds: an item whose foreign keys are fake ids
        /// of items not yet inserted waits for a later round. Throws (and saves nothing) when a
        /// round saves nothing while items are left.
        /// </summary>
        public override SaveDBResult<T> RealExecute()
        {
            using (SqlConnection conn = SqlConnection.CreateFromServer(DatabaseName))
            {
                conn.Open();
                using (System.Data.IDbTransaction trans = conn.BeginTransaction())
                {
                    // Works on a copy, so SaveList keeps every item for the result while left
                    // shrinks.
                    List<T> left = new List<T>(SaveList);
                    while (left.Count > 0)
                    {
                        // RemoveAll calls Save on each remaining item and drops those that return
                        // true, so an item that returns false is tried again next round. Example:
                        // with four items, round one saves three and round two saves the last. If
                        // a round saves none of two remaining items, the message reads "Unable to
                        // save 2 of the items" and Commit is never reached.
                        if (left.RemoveAll(t => t.Save(conn, trans, IDTracer)) == 0)
                        {
                            throw new ApplicationException(String.Format("Unable to save {0} of the items", left.Count));
                        }
                    }
                    trans.Commit();
                }
            }
            return new SaveDBResult<T>(IDTracer, SaveList);
        }

    }
}
