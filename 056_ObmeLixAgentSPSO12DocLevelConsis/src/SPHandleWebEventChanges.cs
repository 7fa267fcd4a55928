/*
 * Turns a web-level SPEventChange into an SPWebChangeInfoForXml. Add, Modify and Rename all call
 * GetWebInfoFromDB, which uses one self-join to read the web's row from the Webs table together
 * with the template of its site collection's root web. It also decides whether the web is itself
 * the root web. Delete returns a bare info object built from the event, and MoveInto throws
 * NotImplementedException. Unlike the list and site handlers, there is no deadlock retry: every
 * SqlException is logged and rethrown to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;

namespace ObmeLix.Agent.SPSO12.DocLevel.ConsistentCatalog
{
    public class SPHandleWebEventChanges : SPHandleEventChanges
    {
        private SqlConnInfo m_sqlConnInfo;

        public SPHandleWebEventChanges(SPEventChange oEventChange, SqlConnInfo sqlConnInfo)
            : base(oEventChange)
        {
            SPSO12Log.Verbose("SPHandleWebEventChanges.SPHandleWebEventChanges() Entered");
            this.m_sqlConnInfo = sqlConnInfo;
            SPSO12Log.Verbose("SPHandleWebEventChanges.SPHandleWebEventChanges() Exited");
        }

        /// <summary>
        /// Returns null when no matching row exists; otherwise it builds the info from the first
        /// row only.
        /// </summary>
        private SPWebChangeInfoForXml GetWebInfoFromDB()
        {
            SPSO12Log.Verbose("SPHandleWebEventChanges.GetWebInfoFromDB() Exited");
            try
            {
                using (SqlSession sqlSession = new SqlSession(m_sqlConnInfo))
                {
                    // Alias a is the web from the event. Alias b is the web in the same site
                    // collection whose parentwebid is null, so b.webtemplate is the root web's
                    // template. If no such root row exists, the join yields nothing and the method
                    // returns null.
                    string sqlStr = @"select a.siteid, a.fullurl, a.parentwebid, a.title, a.webtemplate, b.webtemplate 
                                            from Webs a, Webs b where a.Id = @Id AND a.siteid = b.siteid AND b.parentwebid is NULL ";
                    SqlCommand sqlCmd = sqlSession.CreateSqlCommand(sqlStr);
                    sqlCmd.Parameters.AddWithValue("@Id", m_oEventChange.WebID);

                    string url = string.Empty;
                    string title = string.Empty;
                    bool isrootweb = false;
                    // -1 is kept for any template whose column is null.
                    int rootTemplate = -1, webTemplate = -1;
                    using (SqlDataReader reader = sqlCmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // An empty URL becomes "/", while a null URL leaves url empty.
                            if (!reader.IsDBNull(1))
                            {
                                url = reader.GetString(1);
                                if (string.IsNullOrEmpty(url))
                                {
                                    url = "/";
                                }
                            }
                            Guid parentId;
                            // A web with no parent is treated as the root web, and the site id is
                            // used as its parent id.
                            if (!reader.IsDBNull(2))
                            {
                                parentId = reader.GetGuid(2);
                            }
                            else
                            {
                                parentId = m_oEventChange.SiteID;
                                isrootweb = true;
                            }
                            if (!reader.IsDBNull(3))
                            {
                                title = reader.GetString(3);
                            }
                            if (!reader.IsDBNull(4))
                            {
                                webTemplate = reader.GetInt32(4);
                            }

                            if (!reader.IsDBNull(5))
                            {
                                rootTemplate = reader.GetInt32(5);
                            }

                            // For example, a subweb with template 1 under a root web with template
                            // 0 gives webTemplate 1 and rootTemplate 0, with parentId taken from
                            // the row.
                            SPWebChangeInfoForXml webChange = new SPWebChangeInfoForXml(m_oEventChange, parentId, isrootweb, title, url, rootTemplate, webTemplate);
                            
                            return webChange;
                        }
                        else 
                        {
                            SPSO12Log.Warning("Can not find info for web in db: {0}", m_oEventChange.WebID.ToString());
                            return null;
                            
                        }
                    }
                }
            }
            catch (SqlException e)
            {
                SPSO12Log.Warning("SqlException in getEndChangeNumber, Exception type: {0}, message : {1}, ErrorCode : {2}, \r\n                                    Call Stack : {3}", e.GetType().FullName, e.Message, e.ErrorCode, e.StackTrace);
                // Every SQL error, deadlocks included, propagates to the Query method and on to
                // its caller.
                throw e;
            }
            
        }
        public override SPChangeInfoForXml QueryInfoForAdd()
        {
            SPSO12Log.Verbose("SPHandleWebEventChanges.QueryInfoForAdd() Entered");
            // A null result for a web with no row is passed on unchanged.
            SPWebChangeInfoForXml webChangeInfo = GetWebInfoFromDB();
            SPSO12Log.Verbose("SPHandleWebEventChanges.QueryInfoForAdd() Exited");
            return webChangeInfo;
        }
        public override SPChangeInfoForXml QueryInfoForDelete()
        {
            SPSO12Log.Verbose("SPHandleWebEventChanges.QueryInfoForDelete() Entered");
            SPChangeInfoForXml emptyChangeInfo = new SPChangeInfoForXml(this.m_oEventChange);
            SPSO12Log.Verbose("SPHandleWebEventChanges.QueryInfoForDelete() Exited");
            return emptyChangeInfo;
        }
        public override SPChangeInfoForXml QueryInfoForModify()
        {
            SPSO12Log.Verbose("SPHandleWebEventChanges.QueryInfoForModify() Entered");
            SPWebChangeInfoForXml webChangeInfo = GetWebInfoFromDB();
            SPSO12Log.Verbose("SPHandleWebEventChanges.QueryInfoForModify() Exited");
            return webChangeInfo;
        }

        public override SPChangeInfoForXml QueryInfoForRename()
        {
            SPSO12Log.Verbose("SPHandleWebEventChanges.QueryInfoForRename() Entered");
            // Rename re-reads the current row, so the info holds the name and URL as stored in the
            // database at query time.
            SPWebChangeInfoForXml webChangeInfo = GetWebInfoFromDB();
            SPSO12Log.Verbose("SPHandleWebEventChanges.QueryInfoForRename() Exited");
            return webChangeInfo;
        }

        public override SPChangeInfoForXml QueryInfoForMoveInto()
        {
            // Throws without logging an entry, unlike the other Query methods in this class.
            throw new NotImplementedException();
        }
    }
}
