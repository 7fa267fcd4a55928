/*
 * Turns a site-collection-level SPEventChange into XML change info. For an Add, GetSiteInfoFromDB
 * reads the full URL of the site's root web, looks up the content database id through SPSUtil and
 * builds an SPSiteChangeInfoForXml. On SQL error 1205 (deadlock victim) it returns null with that
 * code, and QueryInfoForAdd retries every 100 ms until another result comes. Delete returns a bare
 * info object built from the event, Modify returns null without touching the database, and Rename
 * and MoveInto throw NotImplementedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;

namespace ObmeLix.Agent.SPSO12.DocLevel.ConsistentCatalog
{
    public class SPHandleSiteEventChanges : SPHandleEventChanges
    {
        /// <summary>
        /// Connection settings from which each lookup opens and disposes its own SqlSession.
        /// </summary>
        private SqlConnInfo m_sqlConnInfo;
        public SPHandleSiteEventChanges(SPEventChange oEventChange, SqlConnInfo sqlConnInfo)
            : base(oEventChange)
        {
            this.m_sqlConnInfo = sqlConnInfo;
        }

        /// <summary>
        /// This function move Get the site info for XML from DB.
        /// </summary>
        /// <seealso cref="DBConnInfo"/>
        private SPSiteChangeInfoForXml GetSiteInfoFromDB(out int errorCode)
        {
            SPSO12Log.Verbose("SPSiteChangeInfoForXml.GetSiteInfoFromDB() Entered");
            // Stays 0 unless a deadlock-victim SqlException (1205) is caught. Other SQL errors are
            // rethrown and never reach the caller through this value.
            errorCode = 0;
            string strUrl = string.Empty;
            //Always use the default value;
            string strTitle = string.Empty;
            try
            {
                using (SqlSession sqlSession = new SqlSession(m_sqlConnInfo))
                {
                    // The subquery maps the site id to its root web id, so the row read belongs to
                    // the root web.
                    string sqlStr = "Select FullUrl, Title From Webs Where Id in (select RootWebId from Sites where id = @ID)";
                    SqlCommand sqlCmd = sqlSession.CreateSqlCommand(sqlStr);
                    sqlCmd.Parameters.AddWithValue("@ID", m_oEventChange.SiteID);
                    using (SqlDataReader reader = sqlCmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // An empty FullUrl is normalised to "/", so the URL is never empty
                            // when a row exists.
                            strUrl = reader.GetString(0);
                            if (strUrl.Equals(string.Empty))
                            {
                                strUrl = "/";
                            }
                            if (!reader.IsDBNull(1))
                            {
                                strTitle = reader.GetString(1);
                            }
                        }
                    }
                    // Runs even when no row was read; in that case the info is built with an empty
                    // URL rather than "/". The same URL goes into both string arguments of the
                    // constructor.
                    Guid dbid = SPSUtil.GetContentDatabaseId(m_oEventChange.SiteID);
                    SPSiteChangeInfoForXml siteChange = new SPSiteChangeInfoForXml(this.m_oEventChange, dbid, strUrl, strUrl);
                    return siteChange;
                }
            }
            catch (SqlException e)
            {
                SPSO12Log.Warning("SqlException in getEndChangeNumber, Exception type: {0}, message : {1}", e.GetType().FullName, e.Message);
                errorCode = e.Number;
                // Any error other than 1205 is logged with its stack and rethrown. A 1205 falls
                // through to return null so that QueryInfoForAdd can retry.
                if (errorCode != 1205)
                {
                    SPSO12Log.Warning("ErrorCode : {0}, Call Stack : {1}", e.ErrorCode, e.StackTrace);
                    throw e;
                }
            }
            return null;
        }
        /// <summary>
        /// To get the information which will be added.
        /// </summary>
        public override SPChangeInfoForXml QueryInfoForAdd()
        {
            SPSO12Log.Verbose("SPChangeInfoForXml.QueryInfoForAdd() Entered");
            int errorCode = 0;
            SPSiteChangeInfoForXml siteChange = GetSiteInfoFromDB(out errorCode);
            // Loops with no attempt limit while each call ends as a deadlock victim, sleeping 100
            // ms between tries.
            while (errorCode == 1205)
            {
                System.Threading.Thread.Sleep(100);
                siteChange = GetSiteInfoFromDB(out errorCode);
            }
            SPSO12Log.Verbose("SPChangeInfoForXml.QueryInfoForAdd() Exited");
            return siteChange;
        }

        /// <summary>
        /// To get the information which will be deleted.
        /// </summary>
        public override SPChangeInfoForXml QueryInfoForDelete()
        {
            SPSO12Log.Verbose("SPChangeInfoForXml.QueryInfoForDelete() Entered");
            SPChangeInfoForXml emptyChangeInfo = new SPChangeInfoForXml(this.m_oEventChange);
            SPSO12Log.Verbose("SPChangeInfoForXml.QueryInfoForDelete() Exited");
            return emptyChangeInfo;
        }

        /// <summary>
        /// To get the information which will be modified or updated.
        /// </summary>
        public override SPChangeInfoForXml QueryInfoForModify()
        {
            SPSO12Log.Verbose("SPChangeInfoForXml.QueryInfoForModify() Entered");
            //May don't need the information for update.
            //Because the update will just update the XML file, not the information in the XML file.
            SPSO12Log.Verbose("SPChangeInfoForXml.QueryInfoForModify() Exited");
            // Callers get null for a site modify, and no database query is made.
            return null;
        }

        public override SPChangeInfoForXml QueryInfoForRename()
        {
            SPSO12Log.Verbose("SPChangeInfoForXml.QueryInfoForRename() Entered");
            throw new NotImplementedException();
        }

        public override SPChangeInfoForXml QueryInfoForMoveInto()
        {
            SPSO12Log.Verbose("SPChangeInfoForXml.QueryInfoForMoveInto() Entered");
            throw new NotImplementedException();
        }
    }
}
