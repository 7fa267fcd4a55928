using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using EPO.Database.Sql.Objects;
using EPO.Framework.Objects;
using System.IO;
using System.Data;
using EPO.Interfaces.Database;

namespace DatabaseSchema.Upgraders.Migrate
{
    /// <summary>
    /// Migrate information between two steps.
    /// 
    /// The next step will load information and there is are some helper methods. 
    /// You should use the information in the step to migrate then call Save
    /// on the migrate information to save the ids to file. 
    /// </summary>
    public class MigrateInformation
    {
        #region - Creating in migration steps -

        /// <summary>
        /// Objects created here get ids from this tracer; those ids only become real database ids
        /// once Save has run.
        /// </summary>
        private IDTracer idTracer = new IDTracer();
        private List<IDBObject> saveThese = new List<IDBObject>();

        /// <summary>
        /// File name for the id's
        /// </summary>
        const string IDS_FILENAME = "idsForMigration.xml";

        /// <summary>
        /// Maps old-version keys to new ids. Loaded from the file written by the previous step, so
        /// lookups can resolve keys migrated earlier.
        /// </summary>
        protected Dictionary<Guid, Int32> idByGuid = new Dictionary<Guid, Int32>();

        /// <summary>
        /// File name for the keys and names
        /// </summary>
        const string KEYS_AND_NAME_FILE= "keysForMigration.xml";

        /// <summary>
        /// Keeping a map with keys and a "suffix name". This can be used to create custom property names a memorable way
        /// </summary>
        Dictionary<Guid, string> keyAndNames = new Dictionary<Guid, string>();

        /// <summary>
        /// Both files are read by relative name, so the result depends on the process working
        /// directory; a missing file leaves that map empty.
        /// </summary>
        private MigrateInformation()
        {
            if (File.Exists(KEYS_AND_NAME_FILE))
            {
                XmlDocument oDocument = new XmlDocument();
                oDocument.Load(KEYS_AND_NAME_FILE);
                keyAndNames = (Dictionary<Guid, string>)XmlBuilder.BuildFromXml(
                 typeof(Dictionary<Guid, string>), oDocument["keys"]);
            }
            if (File.Exists(IDS_FILENAME))
            {
                XmlDocument oDocument = new XmlDocument();
                oDocument.Load(IDS_FILENAME);
                idByGuid = (Dictionary<Guid, int>)XmlBuilder.BuildFromXml(
                 typeof(Dictionary<Guid, int>), oDocument["ids"]);
            }

        }

        public static MigrateInformation Load()
        {
            return new MigrateInformation();
        }

        /// <summary>
        /// The id tracer used for the objects created in this step
        /// </summary>
        public IDTracer IDTracer
        {
            get
            {
                return idTracer;
            }
        }

        /// <summary>
        /// Get an id from an unique id
        /// </summary>
        /// <param name="guid"></param>
        /// <returns></returns>
        public Int32? GetIdFor(Guid? guid)
        {
            if (guid.HasValue)
            {
                return GetIdFor(guid.Value);
            }
            return null;
        }

        /// <summary>
        /// Get an id from an unique id
        /// </summary>
        /// <param name="guid"></param>
        /// <returns></returns>
        public Int32 GetIdFor(Guid guid)
        {
            // Throws KeyNotFoundException when the key was never migrated; call HasIdFor first
            // when that can happen.
            return idByGuid[guid];
        }

        public Boolean HasIdFor(Guid guid)
        {
            return idByGuid.ContainsKey(guid);
        }

        /// <summary>
        /// Create a new object that should be saved when Save is called.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public T Create<T>()
            where T : IDBObject
        {
            // The object is queued for Save; it is not written to the database until Save is
            // called.
            T result = DBObject<T>.Create(idTracer);
            saveThese.Add(result);
            return result;
        }

        /// <summary>
        /// Create a new object that should be saved and store the id for the key.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="key"></param>
        /// <returns></returns>
        public T Create<T>(Guid key)
            where T : IDBObject
        {
            T result = Create<T>();
            // Stores the id handed out by the tracer, not the final one; Save rewrites it. Adding
            // the same key twice throws ArgumentException.
            idByGuid.Add(key, (Int32)DBObject<T>.PrimaryKeyColumnAccess.GetValue(result));
            return result;
        }

        /// <summary>
        /// Register a name for a specific key, the name will be used as part of a custom property name
        /// </summary>
        /// <param name="key"></param>
        /// <param name="name"></param>
        public void RegisterKeyName(Guid key, string name)
        {
            // Overwrites any earlier name for the key.
            keyAndNames[key] = name;
        }

        public Dictionary<Guid, string> GetKeyAndNames()
        {
            return keyAndNames;
        }

        public Guid? GetKeyForName(string name)
        {
            // Linear scan returning the first key whose name matches; order among duplicate names
            // follows dictionary enumeration.
            foreach (KeyValuePair<Guid, string> pair in keyAndNames)
            {
                if (Object.Equals(pair.Value, name))
                {
                    return pair.Key;
                }
            }
            return null;
        }

        public string GetNameForKey(Guid key)
        {
            string result;
            if (keyAndNames.TryGetValue(key, out result))
            {
                return result;
            }
            return null;
        }

        /// <summary>
        /// Save idtracer and update idByGuid with real ids. 
        /// </summary>
        public void Save(IDbTransaction transaction)
        {

            // Save any new data
            foreach (IDBObject r in saveThese)
            {
                // Objects are saved in creation order, so an object referencing another must be
                // created after it.
                if (!r.Save(transaction.Connection, transaction, IDTracer))
                {
                    throw new ApplicationException(String.Format("Unable to save object {0}", r));
                }
            }

            // Commits before the ids are remapped and files written; if writing fails, the data is
            // committed but the files are stale.
            transaction.Commit();

            // Update all ids
            Dictionary<Guid, Int32> newIdByGuid = new Dictionary<Guid, int>();
            foreach (KeyValuePair<Guid, Int32> pair in idByGuid)
            {
                // Every stored id is translated from the tracer id to the real one assigned during
                // saving.
                newIdByGuid[pair.Key] = idTracer.GetRealId(pair.Value);
            }
            idByGuid = newIdByGuid;

            // Both files are fully rewritten with everything loaded plus everything added in this
            // step, carrying the maps on to the next step.
            using (XmlTextWriter oWriter = new XmlTextWriter(KEYS_AND_NAME_FILE, System.Text.Encoding.UTF8))
            {
                XmlExporter.ExportToXml(oWriter, "keys", keyAndNames);
            }
            using (XmlTextWriter oWriter = new XmlTextWriter(IDS_FILENAME, System.Text.Encoding.UTF8))
            {
                XmlExporter.ExportToXml(oWriter, "ids", idByGuid);
            }

        }


        #endregion
    }
}
