/*
 * Builds the XML change info for a list-level SPEventChange by reading the list's row from the
 * content database through SqlSession. Add and Modify call GetListInfoFromDB, which joins the list
 * with its root-folder document row and then asks GetParentWebTemplate for the owning web's
 * template in a second session. When SQL Server reports error 1205 (deadlock victim), the helper
 * returns null with that code, and the caller sleeps and retries until the outcome changes. Delete
 * needs no lookup and returns a bare info object built from the event alone, while Rename and
 * MoveInto throw NotImplementedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;

namespace ObmeLix.Agent.SPSO12.DocLevel.ConsistentCatalog
{
    public class SPHandleListEventChanges : SPHandleEventChanges
    {
        /// <summary>
        /// Connection settings; every query opens its own SqlSession from them and disposes it when
        /// done.
        /// </summary>
        private SqlConnInfo m_sqlConnInfo;
        public SPHandleListEventChanges(SPEventChange oEventChange, SqlConnInfo sqlConnInfo)
            : base(oEventChange)
        {
            SPSO12Log.Verbose("SPHandleListEventChanges.SPHandleListEventChanges() Entered");
            this.m_sqlConnInfo = sqlConnInfo;
            SPSO12Log.Verbose("SPHandleListEventChanges.SPHandleListEventChanges() Exited");
        }
        /// <summary>
        /// Reads the webtemplate column of the web with the given id. Returns -1 when no row
        /// matches, when the column is null, or when any SqlException occurs; that exception is
        /// only logged, so a deadlock here is not retried and simply yields -1.
        /// </summary>
        private int GetParentWebTemplate(Guid webId)
        {
            SPSO12Log.Verbose("SPHandleListEventChanges.GetParentWebTemplate() Entered");
            int template = -1;
            try
            {
                using (SqlSession sqlSession = new SqlSession(m_sqlConnInfo))
                {
                    string sqlStr = "Select webtemplate from Webs where Id = @Id";
                    SqlCommand sqlCmd = sqlSession.CreateSqlCommand(sqlStr);
                    sqlCmd.Parameters.AddWithValue("@ID", webId);
                    using (SqlDataReader reader = sqlCmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            if (!reader.IsDBNull(0))
                            {
                                template = reader.GetInt32(0);
                            }
                        }
                    }
                }
            }
            catch (SqlException e)
            {
                SPSO12Log.Warning("SqlException in getEndChangeNumber, Exception type: {0}, message : {1}", e.GetType().FullName, e.Message);
                SPSO12Log.Warning("ErrorCode : {0}, Call Stack : {1}", e.ErrorCode, e.StackTrace);
            }
            return template;
        }
        /// <summary>
        /// This function move Get the list info for XML from DB.
        /// </summary>
        /// <seealso cref="DBConnInfo"/>
        private SPListChangeInfoForXml GetListInfoFromDB(out int errorCode)
        {
            SPSO12Log.Verbose("SPHandleListEventChanges.GetListInfoFromDB() Entered");
            // Out value the callers test: 0 on success or on a missing row, otherwise the
            // SqlException number. Only 1205 is ever handed back this way, because any other
            // number is rethrown.
            errorCode = 0;
            try
            {
                using (SqlSession sqlSession = new SqlSession(m_sqlConnInfo))
                {
                    // Joins the list (alllists) with the document row of its root folder to get
                    // the title, folder path and flags. Only lists that pass the tp_flags bit test
                    // and the tp_DeleteTransactionId condition are kept, so a list filtered out
                    // looks the same as a missing one.
                    string sqlStr = @"Select 
                                L.tp_title, 
                                D.DirName, 
                                D.LeafName,
                                L.tp_flags
                                From alllists L, alldocs D 
                                where L.tp_ID = @ID and D.ID = L.tp_RootFolder 
                                and L.tp_flags & 0x100 = 0 and  tp_DeleteTransactionId = 0x";
                    SqlCommand sqlCmd = sqlSession.CreateSqlCommand(sqlStr);
                    sqlCmd.Parameters.AddWithValue("@ID", m_oEventChange.ListID);

                    string strDir = string.Empty;
                    string strLeaf = string.Empty;
                    string strTitle = string.Empty;
                    // Fallback flags, used only when the tp_flags column is null.
                    ulong flags = 4014;
                    using (SqlDataReader reader = sqlCmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            if (!reader.IsDBNull(0))
                            {
                                strTitle = reader.GetString(0);
                            }
                            if (!reader.IsDBNull(1))
                            {
                                strDir = reader.GetString(1);
                            }
                            if (!reader.IsDBNull(2))
                            {
                                strLeaf = reader.GetString(2);
                            }
                            if (!reader.IsDBNull(3))
                            {
                                // The column is read as a 64-bit integer and reinterpreted as
                                // unsigned.
                                flags = (ulong)reader.GetInt64(3);
                            }
                            // Called while this reader is still open. It opens its own SqlSession,
                            // and its -1 fallback is passed on unchanged.
                            int parentWebTemplate = GetParentWebTemplate(m_oEventChange.WebID);
                            // The web id is passed as the parent id. The full URL is DirName + "/"
                            // + LeafName, so "sites/a" and "Docs" give "sites/a/Docs"; if both
                            // columns are null, the URL is just "/".
                            SPListChangeInfoForXml listChangeInfo = new SPListChangeInfoForXml(this.m_oEventChange, this.m_oEventChange.WebID, strTitle, strDir + "/" + strLeaf, flags, parentWebTemplate);

                            return listChangeInfo;
                        }
                        else
                        {
                            // No row means the list is absent or excluded by the filter. Null is
                            // returned with errorCode 0, so callers do not retry.
                            SPSO12Log.Warning("This isn't a visible list, listID is {0}", m_oEventChange.ListID);
                            return null;
                        }
                    }
                }
            }
            catch (SqlException e)
            {
                SPSO12Log.Warning("SqlException in getEndChangeNumber, Exception type: {0}, message : {1}", e.GetType().FullName, e.Message);
                errorCode = e.Number;
                // 1205 is SQL Server's deadlock-victim error. It is swallowed so the method falls
                // through to return null and the caller retries; every other SQL error is logged
                // and rethrown.
                if (errorCode != 1205)
                {
                    SPSO12Log.Warning("ErrorCode : {0}, Call Stack : {1}", e.ErrorCode, e.StackTrace);
                    throw e;
                }
            }
            SPSO12Log.Verbose("SPHandleListEventChanges.GetListInfoFromDB() Exited");
            return null;
        }
        /// <summary>
        /// To get the information which will be added.
        /// </summary>
        public override SPChangeInfoForXml QueryInfoForAdd()
        {
            SPSO12Log.Verbose("SPHandleListEventChanges.QueryInfoForAdd() Entered");
            int errorCode = 0;
            SPListChangeInfoForXml listChangeInfo = GetListInfoFromDB(out errorCode);
            // Retries with no upper bound, pausing 100 ms, for as long as each attempt ends as a
            // deadlock victim. A null result with errorCode 0 is returned as is.
            while (errorCode == 1205)
            {
                System.Threading.Thread.Sleep(100);
                listChangeInfo = GetListInfoFromDB(out errorCode);
            }
            SPSO12Log.Verbose("SPHandleListEventChanges.QueryInfoForAdd() Exited");
            return listChangeInfo;
        }

        /// <summary>
        /// To get the information which will be deleted.
        /// </summary>
        public override SPChangeInfoForXml QueryInfoForDelete()
        {
            SPSO12Log.Verbose("SPHandleListEventChanges.QueryInfoForDelete() Entered");
            // A delete makes no database query; the base info object carries only the event
            // itself.
            SPChangeInfoForXml emptyChangeInfo = new SPChangeInfoForXml(this.m_oEventChange);
            SPSO12Log.Verbose("SPHandleListEventChanges.QueryInfoForDelete() Exited");
            return emptyChangeInfo;
        }

        /// <summary>
        /// To get the information which will be modified or updated.
        /// </summary>
        public override SPChangeInfoForXml QueryInfoForModify()
        {
            SPSO12Log.Verbose("SPHandleListEventChanges.QueryInfoForModify() Entered");
            int errorCode = 0;
            SPListChangeInfoForXml listChangeInfo = GetListInfoFromDB(out errorCode);
            // Same retry as QueryInfoForAdd, but with a 10 ms pause.
            while (errorCode == 1205)
            {
                System.Threading.Thread.Sleep(10);
                listChangeInfo = GetListInfoFromDB(out errorCode);
            }
            SPSO12Log.Verbose("SPHandleListEventChanges.QueryInfoForModify() Exited");
            return listChangeInfo;
        }
        /// <summary>
        /// This function shouldn't be called.
        /// </summary>
        public override SPChangeInfoForXml QueryInfoForRename()
        {
            SPSO12Log.Verbose("SPHandleListEventChanges.QueryInfoForRename() Entered");
            //Not exists int the SQL server
            throw new NotImplementedException();
        }
        /// <summary>
        /// This function shouldn't be called.
        /// </summary>
        public override SPChangeInfoForXml QueryInfoForMoveInto()
        {
            SPSO12Log.Verbose("SPHandleListEventChanges.QueryInfoForMoveInto() Entered");
            throw new NotImplementedException();
        }
    }
}
