/*
 * Gathers the details of one list-item change from a content database. GetListItemInfoFromDB reads
 * the item's AllDocs row joined to its list, checks its parent and builds its names.
 * GetFileVersionInfo then adds the item's file versions and sizes. The add, modify, rename and
 * move-into queries run both steps in that order and skip the versions when no row was found. Each
 * step is repeated every 100 ms while it reports error code 1205. Delete builds its result from
 * the event alone, and the recycle-bin query skips the row lookup but still reads versions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;

namespace ObmeLix.Agent.SPSO12.DocLevel.ConsistentCatalog
{
    public class SPHandleListItemEventChanges : SPHandleEventChanges
    {
        /// <summary>
        /// The one error code on which the helpers return instead of throwing, so their callers
        /// repeat the call. Any other SqlException code is rethrown.
        /// </summary>
        private const int StoppedErrorCode = 1205;

        /// <summary>
        /// Connection settings; a new session is opened from them on every attempt, retries
        /// included.
        /// </summary>
        private SqlConnInfo m_sqlConnInfo;
        public SPHandleListItemEventChanges( SPEventChange oEventChange, SqlConnInfo sqlConnInfo)
            : base(oEventChange)
        {
            SPSO12Log.Verbose("SPHandleListItemEventChanges.SPHandleListItemEventChanges() Entered");
            this.m_sqlConnInfo = sqlConnInfo;
            SPSO12Log.Verbose("SPHandleListItemEventChanges.SPHandleListItemEventChanges() Exited");
        }

        // get id, siteid, dirname, leafname from alldocs table
        // return null indicate error happend
        private SPListItemChangeInfoForXml GetListItemInfoFromDB(out int errorCode)
        {
            SPSO12Log.Verbose("SPHandleListItemEventChanges.GetListItemInfoFromDB() Entered");
            errorCode = 0;
            // Up to three retries follow the first attempt. The test retryTimes-- > 0 passes at 3,
            // 2 and 1, and a fourth failure falls through with retryTimes at -1.
            int retryTimes = 3;

            while (true)
            {
                try
                {
                    using (SqlSession sqlSession = new SqlSession(this.m_sqlConnInfo))
                    {
                        // The doc must match the id, site and web, have a DoclibRowId, and belong
                        // to a list whose tp_flags bit 0x100 is clear. Ordinals read below: 2
                        // DirName, 3 LeafName, 5 ListId, 7 Type, 8 UIVersion, 9 ParentId, 10
                        // tp_flags, 11 tp_BaseType, 12 tp_ServerTemplate, 13 Size.
                        String sqlText = "SELECT [Id]\r\n" +
                                              ",[SiteId]\r\n" +
                                              ",[DirName]\r\n" +
                                              ",[LeafName]\r\n" +
                                              ",[WebId]\r\n" +
                                              ",[ListId]\r\n" +
                                              ",[DoclibRowId]\r\n" +
                                              ",[Type]\r\n" +
                                              ",[UIVersion]\r\n" +
                                              ",[ParentId]\r\n" +
                                              ",L.[tp_flags]\r\n" +
                                              ",L.[tp_BaseType]\r\n" +
                                              ",L.[tp_ServerTemplate]\r\n" +
                                              ",D.Size" +
                                          " FROM [AllDocs] D, [AllLists] L  \r\n" +
                                          "where D.[Id] = @id and D.[SiteID] = @siteID \r\n" +
                                          "and D.[WebID] = @webID and D.DoclibRowId is not null\r\n" +
						                  "and D.[ListID] = L.[tp_ID] and L.[tp_flags] & 0x100 = 0 " +
                                          "and D.[DeleteTransactionId] =0x";

                        SqlCommand cmd = sqlSession.CreateSqlCommand(sqlText);
                        // The GUIDs are bound as their string forms.
                        cmd.Parameters.AddWithValue("@id", m_oEventChange.DocID.ToString());
                        cmd.Parameters.AddWithValue("@siteID", m_oEventChange.SiteID.ToString());
                        cmd.Parameters.AddWithValue("@webID", m_oEventChange.WebID.ToString());

                        // These defaults stand in for any NULL column below.
                        String itemName = String.Empty;
                        String leafName = String.Empty;
                        String dirName = String.Empty;
                        int docType = 0;
                        int docAttribute = 0;
                        ulong docDeleteTxnID = 0L;
                        int listBaseType = 0;
                        int listServerTemplate = 0;
                        int listItemSize = 0;
                        Guid parentID = Guid.Empty;
                        using (SqlDataReader reader = cmd.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                // itemName joins DirName and LeafName with "/": "sites/a/Docs" and
                                // "x.docx" give "sites/a/Docs/x.docx". A NULL DirName gives
                                // "/x.docx", and a NULL LeafName leaves DirName alone.
                                StringBuilder sb = new StringBuilder();
                                if (!reader.IsDBNull(2))
                                {
                                    dirName = reader.GetString(2);
                                    sb.Append(reader.GetString(2));
                                }

                                if (!reader.IsDBNull(3))
                                {
                                    leafName = reader.GetString(3);
                                    sb.Append("/");
                                    sb.Append(leafName);
                                }

                                if (!reader.IsDBNull(5))
                                {
                                    // Overwrites ListID on the event object. The parent check and
                                    // the name lookup below use this value.
                                    m_oEventChange.ListID = reader.GetGuid(5);
                                }

                                if (!reader.IsDBNull(7))
                                {
                                    docType = (Convert.ToInt32(reader.GetValue(7)));
                                }

                                if (!reader.IsDBNull(8))
                                {
                                    // Ordinal 8 is UIVersion, so docAttribute carries that value
                                    // into the name lookup and the result.
                                    docAttribute = reader.GetInt32(8);
                                }

                                // Read without a NULL check, unlike the other columns.
                                parentID = reader.GetGuid(9);

                                if (!reader.IsDBNull(10))
                                {
                                    // Ordinal 10 is L.tp_flags, read as a 64-bit value into
                                    // docDeleteTxnID.
                                    docDeleteTxnID = (ulong)reader.GetInt64(10);
                                }

                                if (!reader.IsDBNull(11))
                                {
                                    listBaseType = reader.GetInt32(11);
                                }

                                if (!reader.IsDBNull(12))
                                {
                                    listServerTemplate = reader.GetInt32(12);
                                }

                                if (!reader.IsDBNull(13))
                                {
                                    listItemSize = reader.GetInt32(13);
                                }

                                itemName = sb.ToString();
                            }
                            else
                            {
                                // With no matching row, this logs and returns null with errorCode
                                // 0. The callers stop repeating and skip the version step.
                                string strMsg = "ListItem {0} : URL = '{1}' isn't be show";
                                object[] args = new object[] { m_oEventChange.DocID.ToString(), itemName };
                                SPSO12Log.Warning(strMsg, args);
                                reader.Close();
                                return null;
                            }

                            reader.Close();


                            /***********************************validate parentId or else throw exception***************************/
                            String parentSQlText = "SELECT [tp_ID] From [ALLLists] Where tp_RootFolder = @Id";
                            // Finds the list whose root folder is the item's ParentId. If that
                            // list differs from ListID, InvalidCatalogObject is thrown, and only
                            // SqlException is caught below. If no list matches, parentID keeps the
                            // raw ParentId.
                            SqlCommand parentCmd = sqlSession.CreateSqlCommand(parentSQlText);
                            parentCmd.Parameters.AddWithValue("@id", parentID.ToString());
                            using (SqlDataReader reader2 = parentCmd.ExecuteReader())
                            {
                                if(reader2.Read())
                                {
                                    if (!reader2.IsDBNull(0))
                                    {
                                        parentID = reader2.GetGuid(0);
                                        if (!parentID.Equals(m_oEventChange.ListID))
                                        {
                                            String strMsg = "ParentId ({0}) of object ({1}) isn't match with db ({2})";
                                            object[] args = new object[] { m_oEventChange.ListID.ToString(), m_oEventChange.DocID.ToString(), parentID };
                                            SPSO12Log.Warning(strMsg, args);
                                            InvalidCatalogObject parentException = new InvalidCatalogObject(m_oEventChange.ListID.ToString());
                                            throw parentException;
                                        }
                                    }
                                }
                            }
                            
                            reader.Close();

                            // The name defaults to LeafName. Only items of lists that are not
                            // document libraries, with Type 0, get a name from
                            // ListItemFieldsHelper. That call uses this open session, so it must
                            // come before the Close below.
                            String urlStr = leafName;
                            /*******************Build itemName******************/
                            if (listBaseType != Convert.ToInt32(ListBaseType.DocLibrary)
                                && docType == 0)
                            {
                                urlStr = ObmeLix.Agent.SPSO12.DocLevel.Catalog.ListItemFieldsHelper.GetListItemName(sqlSession, 
                                                                                                                            m_oEventChange.SiteID, 
                                                                                                                            m_oEventChange.WebID, 
                                                                                                                            m_oEventChange.ListID, 
                                                                                                                            dirName, 
                                                                                                                            leafName,
                                                                                                                            docAttribute);

                            }

                            sqlSession.Close();

                            SPListItemChangeInfoForXml itemChangeForXml = new SPListItemChangeInfoForXml(m_oEventChange, 
                                                                                                            parentID, 
                                                                                                            docType, 
                                                                                                            docAttribute, 
                                                                                                            urlStr, 
                                                                                                            itemName, 
                                                                                                            docDeleteTxnID,
                                                                                                            listBaseType,
                                                                                                            listServerTemplate);

                            // Size is set after construction; the constructor takes no size.
                            itemChangeForXml.Size = listItemSize;
                            return itemChangeForXml;
                        }
                    }
                }
                catch (SqlException e)
                {
                    // Only this HRESULT is retried, after 15 s pauses, and the logged retry count
                    // runs 1, 2, 3.
                    if (e.ErrorCode == unchecked((int)0x80131904))
                    {
                        if (retryTimes-- > 0)
                        {
                            System.Threading.Thread.Sleep(15000);
                            SPSO12Log.Debug("[T5R3021]SqlException[deadlock] in GetListItemInfoFromDB, retry({0})... ", 3-retryTimes);
                            continue;
                        }
                    }

                    SPSO12Log.Warning("SqlException in getEndChangeNumber, Exception type: {0}, message : {1}", e.GetType().FullName, e.Message);
                    // The code kept in errorCode decides: 1205 breaks out to return null, and any
                    // other code is logged with its stack and rethrown.
                    errorCode = e.ErrorCode;
                    if (errorCode != StoppedErrorCode)
                    {
                        SPSO12Log.Warning("ErrorCode : {0}, Call Stack : {1}", e.ErrorCode, e.StackTrace);
                        throw e;
                    }
                    else
                    {
                        break;
                    }
                }
            }

            SPSO12Log.Verbose("SPHandleListItemEventChanges.GetListItemInfoFromDB() Exited");
            // Reached only through the 1205 path, returning null with errorCode set so the caller
            // repeats the call.
            return null;            
        }

        private void GetFileVersionInfo(ref SPListItemChangeInfoForXml itemChangeForXml, out int errorCode)
        {
            SPSO12Log.Verbose("SPHandleListItemEventChanges.GetFileVersionInfo() Entered");
            errorCode = 0;
            
            // Cleared first because callers call again after a 1205 result, and the versions must
            // not be added twice.
            itemChangeForXml.clearFileVersions();
            // Returns with errorCode 0, so callers do not repeat.
            if (itemChangeForXml.ItemType == (int)DocType.LinkToDocument)
            {
                // do nothing because there is no Content DB entry for LinkToDocument type
                return;
            }

            int retryTimes = 3;

            while (true)
            {
                try
                {
                    using (SqlSession session = new SqlSession(this.m_sqlConnInfo))
                    {
                        // Each returned pair goes unchanged to addFileVersion. An empty result
                        // only logs a warning and leaves the item with no versions.
                        IDictionary<int, UInt64> fileVersions = ContentDBUtil.GetFileVersionsAndSize(session, m_oEventChange.SiteID, m_oEventChange.DocID);
                        if (fileVersions.Count <= 0)
                        {
                            SPSO12Log.Warning("ContentDBUtil.GetFileVersionsAndSize(...) returned with no versions");
                        }

                        foreach (KeyValuePair<int, UInt64> kvp in fileVersions)
                        {
                            itemChangeForXml.addFileVersion(kvp.Key, kvp.Value);
                        }
                    }
                }
                catch (SqlException e)
                {
                    // Same retry rule as GetListItemInfoFromDB: up to three extra attempts, 15 s
                    // apart.
                    if (e.ErrorCode == unchecked((int)0x80131904))
                    {
                        if (retryTimes-- > 0)
                        {
                            System.Threading.Thread.Sleep(15000);
                            SPSO12Log.Debug("[T5R3021]SqlException[deadlock] in GetFileVersionInfo, retry({0})... ", 3 - retryTimes);
                            continue;
                        }
                    }

                    SPSO12Log.Warning("SqlException in getEndChangeNumber, Exception type: {0}, message : {1}", e.GetType().FullName, e.Message);
                    errorCode = e.ErrorCode;
                    // A 1205 code falls to the break and returns with errorCode set; other codes
                    // are rethrown.
                    if (errorCode != StoppedErrorCode)
                    {
                        SPSO12Log.Warning("ErrorCode : {0}, Call Stack : {1}", e.ErrorCode, e.StackTrace);
                        throw e;
                    }
                }
                // Ends the loop after a successful read or a 1205 failure; retries skip it through
                // continue.
                break;
            }
        }

        /// <summary>
        /// Repeats the row lookup without limit while it reports 1205, sleeping 100 ms between
        /// tries, then does the same for versions. Returns null when no row matched or the parent
        /// check never ran.
        /// </summary>
        public override SPChangeInfoForXml QueryInfoForAdd()
        {
            SPSO12Log.Verbose("SPHandleListItemEventChanges.QueryInfoForAdd() Entered");
            int errorCode;

            SPListItemChangeInfoForXml itemChangeForXml = GetListItemInfoFromDB(out errorCode);
            while (errorCode == StoppedErrorCode)
            {
                System.Threading.Thread.Sleep(100);
                itemChangeForXml = GetListItemInfoFromDB(out errorCode);
            }

            if (itemChangeForXml != null)
            {
                GetFileVersionInfo(ref itemChangeForXml, out errorCode);
                while (errorCode == StoppedErrorCode)
                {
                    System.Threading.Thread.Sleep(100);
                    GetFileVersionInfo(ref itemChangeForXml, out errorCode);
                }
            }
            SPSO12Log.Verbose("SPHandleListItemEventChanges.QueryInfoForAdd() Exited");
            return itemChangeForXml;
        }

        /// <summary>
        /// Builds a base SPChangeInfoForXml from the event alone. No query runs, and no list
        /// details or versions are added.
        /// </summary>
        public override SPChangeInfoForXml QueryInfoForDelete()
        {
            SPSO12Log.Verbose("SPHandleListItemEventChanges.QueryInfoForDelete() Entered");
            SPChangeInfoForXml itemChangeForXml = new SPChangeInfoForXml(m_oEventChange);
            SPSO12Log.Verbose("SPHandleListItemEventChanges.QueryInfoForDelete() Exited");
            return itemChangeForXml;
        }

        /// <summary>
        /// Same sequence as QueryInfoForAdd: row lookup repeated on 1205, then versions if a row
        /// was found.
        /// </summary>
        public override SPChangeInfoForXml QueryInfoForModify()
        {
            SPSO12Log.Verbose("SPHandleListItemEventChanges.QueryInfoForModify() Entered");
            int errorCode;

            SPListItemChangeInfoForXml itemChangeForXml = GetListItemInfoFromDB(out errorCode);
            while (errorCode == StoppedErrorCode)
            {
                System.Threading.Thread.Sleep(100);
                itemChangeForXml = GetListItemInfoFromDB(out errorCode);
            }

            if (itemChangeForXml != null)
            {
                GetFileVersionInfo(ref itemChangeForXml, out errorCode);
                while (errorCode == StoppedErrorCode)
                {
                    System.Threading.Thread.Sleep(100);
                    GetFileVersionInfo(ref itemChangeForXml, out errorCode);
                }
            }
            SPSO12Log.Verbose("SPHandleListItemEventChanges.QueryInfoForModify() Exited");
            return itemChangeForXml;
        }

        /// <summary>
        /// Same sequence as QueryInfoForAdd, so the name is read fresh from the database after the
        /// rename.
        /// </summary>
        public override SPChangeInfoForXml QueryInfoForRename()
        {
            SPSO12Log.Verbose("SPHandleListItemEventChanges.QueryInfoForRename() Entered");
            int errorCode;

            SPListItemChangeInfoForXml itemChangeForXml = GetListItemInfoFromDB(out errorCode);
            while (errorCode == StoppedErrorCode)
            {
                System.Threading.Thread.Sleep(100);
                itemChangeForXml = GetListItemInfoFromDB(out errorCode);
            }

            if (itemChangeForXml != null)
            {
                GetFileVersionInfo(ref itemChangeForXml, out errorCode);
                while (errorCode == StoppedErrorCode)
                {
                    System.Threading.Thread.Sleep(100);
                    GetFileVersionInfo(ref itemChangeForXml, out errorCode);
                }
            }
            SPSO12Log.Verbose("SPHandleListItemEventChanges.QueryInfoForRename() Exited");
            return itemChangeForXml;
        }

        /// <summary>
        /// Same sequence as QueryInfoForAdd; the list id is taken from the item's current row.
        /// </summary>
        public override SPChangeInfoForXml QueryInfoForMoveInto()
        {
            SPSO12Log.Verbose("SPHandleListItemEventChanges.QueryInfoForMoveInto() Entered");
            int errorCode;

            SPListItemChangeInfoForXml itemChangeForXml = GetListItemInfoFromDB(out errorCode);
            while (errorCode == StoppedErrorCode)
            {
                System.Threading.Thread.Sleep(100);
                itemChangeForXml = GetListItemInfoFromDB(out errorCode);
            }

            if (itemChangeForXml != null)
            {
                GetFileVersionInfo(ref itemChangeForXml, out errorCode);
                while (errorCode == StoppedErrorCode)
                {
                    System.Threading.Thread.Sleep(100);
                    GetFileVersionInfo(ref itemChangeForXml, out errorCode);
                }
            }
            SPSO12Log.Verbose("SPHandleListItemEventChanges.QueryInfoForMoveInto() Exited");

            return itemChangeForXml;
        }

        /// <summary>
        /// Not an override. It skips the AllDocs lookup, so the result holds only event data plus
        /// file versions, with the same repeat-on-1205 loop.
        /// </summary>
        public SPChangeInfoForXml QueryInfoForRecycleBin()
        {
            SPSO12Log.Verbose("SPHandleListItemEventChanges.QueryInfoForRecycleBin() Entered");
            int errorCode;
          
            SPListItemChangeInfoForXml itemChangeForXml = new SPListItemChangeInfoForXml(m_oEventChange);

            if (itemChangeForXml != null)
            {
                GetFileVersionInfo(ref itemChangeForXml, out errorCode);
                while (errorCode == StoppedErrorCode)
                {
                    System.Threading.Thread.Sleep(100);
                    GetFileVersionInfo(ref itemChangeForXml, out errorCode);
                }
            }
            SPSO12Log.Verbose("SPHandleListItemEventChanges.QueryInfoForRecycleBin() Exited");
            return itemChangeForXml;
        }      
    }
}
