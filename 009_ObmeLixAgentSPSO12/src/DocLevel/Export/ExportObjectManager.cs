/*
 * Streams export objects out of the database in batches and loads each object's data before
 * handing it out. MoveNext reads rows from proc_DeplGetNextObjectBatch, passing the ordinal of the
 * last row already read. It then picks the ObjectHelper registered for each object's type, which
 * fills the object's data in place. All cursor state (batch list, index, last ordinal, end flag)
 * lives in the manager, not in the enumerator, so two enumerators share one position.
 * GetEnumerator resets that position, and each foreach therefore starts again from ordinal 0.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    /// <summary>
    /// ExportObjectManager
    /// </summary>
    internal class ExportObjectManager : IEnumerable
    {
        /// <summary>
        /// foreach over the manager binds to the public GetEnumerator and this struct. The struct
        /// only forwards to the manager and remembers the last object returned.
        /// </summary>
        internal struct ExportObjectEnumerator : IEnumerator
        {
            private ExportObjectManager m_objectManager;
            private ExportObject m_currentNode;

            /// <summary>
            /// Current
            /// </summary>
            public ExportObject Current
            {
                get { return m_currentNode; }
            }

            object IEnumerator.Current
            {
                get { return m_currentNode; }
            }

            /// <summary>
            /// ExportObjectEnumerator
            /// </summary>
            public ExportObjectEnumerator(ExportObjectManager objectManager)
            {
                m_objectManager = objectManager;
                m_currentNode = null;
            }
            
            /// <summary>
            /// MoveNext
            /// </summary>
            public bool MoveNext()
            {
                // Current becomes null once the objects run out.
                m_currentNode = m_objectManager.MoveNext();
                return m_currentNode != null;
            }

            /// <summary>
            /// Reset
            /// </summary>
            public void Reset()
            {
                // Resets the manager itself, so every enumerator over this manager starts over.
                m_currentNode = null;
                m_objectManager.Reset();
            }
        }

        /// <summary>
        /// Index into m_exportObjectList of the next object to hand out.
        /// </summary>
        private int m_currentExportObjectListIndex;
        /// <summary>
        /// Set once a batch comes back empty; after that no more queries run until Reset.
        /// </summary>
        private bool m_eof;
        private List<ExportObject> m_exportObjectList;
        private int m_lastExportObjectOrdinal;
        private ExportSqlSession m_sqlSession;
        private Dictionary<SPObjectType, ObjectHelper> m_typeToObjectHelper;

        /// <summary>
        /// Initializes a new instance of the ExportObjectManager class.
        /// </summary>
        public ExportObjectManager(ExportContext exportContext)
        {
            m_sqlSession = exportContext.SqlSession;
            InitObjectHelperMap(exportContext);
        }

        /// <summary>
        /// InitObjectHelperMap
        /// </summary>
        private void InitObjectHelperMap(ExportContext context)
        {
            // Some helper instances serve several types: one folder helper, one file helper and
            // one security helper handling eight security types. Whatever state such a helper
            // keeps is shared across its types. The site helper is registered under
            // SPObjectType.Min.
            m_typeToObjectHelper = new Dictionary<SPObjectType, ObjectHelper>();

            m_typeToObjectHelper.Add(SPObjectType.Min, new SiteObjectHelper());

            m_typeToObjectHelper.Add(SPObjectType.Web, new WebObjectHelper(context));
            m_typeToObjectHelper.Add(SPObjectType.List, new ListObjectHelper(context));

            FolderObjectHelper folderHelper = new FolderObjectHelper(context);
            m_typeToObjectHelper.Add(SPObjectType.Folder, folderHelper);
            m_typeToObjectHelper.Add(SPObjectType.DocLibFolder, folderHelper);


            FileObjectHelper fileHelper = new FileObjectHelper(context);
            m_typeToObjectHelper.Add(SPObjectType.File, fileHelper);
            m_typeToObjectHelper.Add(SPObjectType.DocLibFile, fileHelper);

            m_typeToObjectHelper.Add(SPObjectType.ContentType, new ContentTypeObjectHelper(context));
            m_typeToObjectHelper.Add(SPObjectType.ListItem, new ListItemObjectHelper(context));
            m_typeToObjectHelper.Add(SPObjectType.WebStructure, new WebStructureObjectHelper());
            m_typeToObjectHelper.Add(SPObjectType.Field, new FieldTemplateObjectHelper(context));

            SecurityObjectHelper securityObjectHelper = new SecurityObjectHelper(context);
            m_typeToObjectHelper.Add(SPObjectType.Users, securityObjectHelper);
            m_typeToObjectHelper.Add(SPObjectType.UserX, securityObjectHelper);
            m_typeToObjectHelper.Add(SPObjectType.Groups, securityObjectHelper);
            m_typeToObjectHelper.Add(SPObjectType.GroupX, securityObjectHelper);
            m_typeToObjectHelper.Add(SPObjectType.Roles, securityObjectHelper);
            m_typeToObjectHelper.Add(SPObjectType.RoleX, securityObjectHelper);
            m_typeToObjectHelper.Add(SPObjectType.RoleAssignments, securityObjectHelper);
            m_typeToObjectHelper.Add(SPObjectType.RoleAssignmentX, securityObjectHelper);
        }

        /// <summary>
        /// Reads columns by position, so the procedure's column order is the contract here. Columns
        /// 0, 1, 5 and 6 (id, type byte, ordinal, deleted flag) are read without null checks and
        /// must be non-null. The other columns stay at their defaults when null. Any nonzero
        /// deleted byte counts as deleted, and column 7 holds the raw bytes of the content type id.
        /// </summary>
        private ExportObject CreateExportObjectFromResultset(SqlDataReader reader)
        {
            ExportObject ret = new ExportObject();

            ret.Id = reader.GetGuid(0);
            ret.TypeEnum = (SPObjectType)reader.GetByte(1);

            if (!reader.IsDBNull(2))
            {
                ret.ParentId = reader.GetGuid(2);
            }

            if (!reader.IsDBNull(3))
            {
                ret.ParentWebId = reader.GetGuid(3);
            }

            if (!reader.IsDBNull(4))
            {
                ret.Url = reader.GetString(4);
            }

            ret.Ordinal = reader.GetInt32(5);
            ret.IsDeleted = reader.GetByte(6) == 0 ? false : true;

            if (!reader.IsDBNull(7))
            {
                ret.ContentTypeId = new DLContentTypeId((byte[])reader[7]);
            }

            if (!reader.IsDBNull(8))
            {
                ret.ParentWebUrl = reader.GetString(8);
            }

            if (!reader.IsDBNull(9))
            {
                ret.EventTime = reader.GetDateTime(9);
            }

            if (!reader.IsDBNull(10))
            {
                ret.ChangeLogId = reader.GetInt64(10);
            }

            return ret;
        }

        /// <summary>
        /// GetEnumerator
        /// </summary>
        public ExportObjectEnumerator GetEnumerator()
        {
            // Restarting here means every new enumeration queries again from ordinal 0.
            Reset();
            return new ExportObjectEnumerator(this);
        }

        /// <summary>
        /// GetNextExportObjectBatch
        /// </summary>
        private void GetNextExportObjectBatch()
        {
            if (m_eof)
            {
                return;
            }

            // A fresh list and a zero index are set before reading. If the reader returns no rows,
            // the list stays empty and MoveNext treats that as the end.
            ResetExportObjectList();
            SqlCommand cmd = m_sqlSession.CreateSqlCommand();
            cmd.CommandText = "exec proc_DeplGetNextObjectBatch @LastOrdinal ";

            cmd.Parameters.Add(new SqlParameter("@LastOrdinal", SqlDbType.Int));
            cmd.Parameters["@LastOrdinal"].Value = m_lastExportObjectOrdinal;

            using (SqlDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    ExportObject exportObject = CreateExportObjectFromResultset(reader);
                    m_exportObjectList.Add(exportObject);
                    // After the loop this holds the ordinal of the last row in the batch, ready
                    // for the next call.
                    m_lastExportObjectOrdinal = exportObject.Ordinal;
                }
            }
        }

        /// <summary>
        /// GetObjectHelper
        /// </summary>
        private ObjectHelper GetObjectHelper(SPObjectType type)
        {
            // A type with no registered helper stops the export with a DLException naming the
            // type.
            if (m_typeToObjectHelper.ContainsKey(type))
            {
                return m_typeToObjectHelper[type];
            }

            string mes = string.Format("Not found ObjectHelper for Type: {0}", type.ToString());
            throw new DLException(mes);
        }

        /// <summary>
        /// GetObjectData
        /// </summary>
        private void GetObjectData(ExportObject exportObject)
        {
            // The helper fills exportObject in place; nothing is returned.
            ObjectHelper helper = GetObjectHelper(exportObject.TypeEnum);
            helper.RetrieveData(exportObject);
        }

        /// <summary>
        /// MoveNext
        /// </summary>
        public ExportObject MoveNext()
        {
            // Example: a batch of 3 objects is returned at indices 0, 1 and 2. The fourth call
            // finds index 3 >= 3 and fetches the next batch. If that batch is empty, m_eof is set
            // and null is returned. Data is loaded per object only as it is handed out.
            ExportObject ret = null;

            if (!m_eof && m_currentExportObjectListIndex >= m_exportObjectList.Count)
            {
                GetNextExportObjectBatch();
                if (m_exportObjectList.Count == 0)
                {
                    m_eof = true;
                }
            }

            if (!m_eof)
            {
                ret = m_exportObjectList[m_currentExportObjectListIndex];
                GetObjectData(ret);

                // The index moves on only after GetObjectData returns. If a helper throws, the
                // same object is handed out again on the next call.
                m_currentExportObjectListIndex++;
            }

            return ret;
        }

        /// <summary>
        /// Reset
        /// </summary>
        public void Reset()
        {
            // Clears the batch, the end flag and the last ordinal, so the next MoveNext queries
            // from ordinal 0.
            ResetExportObjectList();
            m_eof = false;
            m_lastExportObjectOrdinal = 0;
        }

        /// <summary>
        /// ResetExportObjectList
        /// </summary>
        private void ResetExportObjectList()
        {
            // 100 is only the initial capacity; a batch may hold any number of rows.
            m_exportObjectList = new List<ExportObject>(100);
            m_currentExportObjectListIndex = 0;
        }

        #region IEnumerable
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
    }
}
