/*
 * Reads a single T by its id from a named database, returning whatever DBObject<T>.FindById yields
 * on a freshly opened connection.
 */
using EPO.Database.Sql;
using EPO.Database.Sql.Objects;
using EPO.Interfaces.Server;
using System;


namespace DatabaseSchema.Actions.Security
{
    [Serializable]
    public class ReadDBByIdAction<T> : ServerBoundAction<T> where T : IDBObject
    {
    
        private int id;

        /// <summary>
        /// Leaves id at 0 until the Id setter is used.
        /// </summary>
        protected ReadDBByIdAction()
        {
        }

        public ReadDBByIdAction(int id)
        {
            this.id = id;
        }

        private string databaseName = null;

        public string DatabaseName
        {
            get { return databaseName; }
            set { databaseName = value; }
        }

        public int Id
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }

        /// <summary>
        /// The connection is disposed when the using block ends, after FindById has returned.
        /// </summary>
        public override T RealExecute()
        {
            using (SqlConnection conn = SqlConnection.CreateFromServer(DatabaseName))
            {
                conn.Open();

                return DBObject<T>.FindById(conn, id);
            }
        }
    }
}
