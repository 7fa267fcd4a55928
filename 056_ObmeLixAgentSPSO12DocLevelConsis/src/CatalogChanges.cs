/*
 * Reads change events from the EventCache table into a growing list of SPEventChange entries,
 * chosen by Id range or by event time and filtered by bit masks on EventType and ObjectType. Each
 * public query opens its own SqlSession, hands it to internal helpers and disposes it afterwards.
 * The helpers append rows to the shared m_lstEventChanges, which keeps growing until ClearChanges
 * empties it. The batched path first turns the time window into an Id window, then walks it in
 * slices of up to 100 matching rows. Exception types built from message ids and localized catalog
 * entries follow the class.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml.Serialization;
using ObmeLix.Agent.SPSO12.DocLevel.Catalog;
using System.Data;
using System.Data.SqlClient;

namespace ObmeLix.Agent.SPSO12.DocLevel.ConsistentCatalog
{
    /// <summary>
    /// Holds the filter masks and connection string and collects query results, which callers read
    /// with GetEventChanges after one of the query methods has returned.
    /// </summary>
    public class SPCatalogChanges
    {
        private string m_strContentDBName = null;
        /// <summary>
        /// A row passes when EventType &amp; mask is non-zero, so any shared bit is enough and a
        /// mask of 0 admits no rows: EventType 0x3000 with mask 0x1000 passes.
        /// </summary>
        private int m_nEventTypeMask = 0;
        /// <summary>
        /// Same rule as the event mask, applied to the ObjectType column.
        /// </summary>
        private int m_nObjectTypeMask = 0;
        private string m_strConn = null;

        /// <summary>
        /// Results from every query are appended here and only ClearChanges empties it, so repeated
        /// queries without clearing return the union of all their rows, duplicates included.
        /// </summary>
        private List<SPEventChange> m_lstEventChanges = null;

        /// <summary>
        /// Callers choose both masks here; the two-argument constructor supplies fixed defaults
        /// instead.
        /// </summary>
        public SPCatalogChanges( string ConnString, string strContentDBName, int nEventTypeMask, int nObjectTypeMask)
        {
            SPSO12Log.Verbose("SPCatalogChanges.SPCatalogChanges() Entered");

            this.m_strConn = ConnString;
            this.m_strContentDBName = strContentDBName;

            m_nEventTypeMask = nEventTypeMask;
            m_nObjectTypeMask = nObjectTypeMask;

            m_lstEventChanges = new List<SPEventChange>();

            SPSO12Log.Verbose("SPCatalogChanges.SPCatalogChanges() Exited");
        }

        /// <summary>
        /// Uses fixed default masks, which admit any row whose types share a bit with them; the
        /// setters below can replace them before the next query.
        /// </summary>
        public SPCatalogChanges(string ConnString, string strContentDBName)
        {
            SPSO12Log.Verbose("SPCatalogChanges.SPCatalogChanges() Entered");

            this.m_strConn = ConnString;
            this.m_strContentDBName = strContentDBName;

            //default value
            m_nEventTypeMask = 0x0FFFF000;
            m_nObjectTypeMask = 0xffff;

            m_lstEventChanges = new List<SPEventChange>();

            SPSO12Log.Verbose("SPCatalogChanges.SPCatalogChanges() Exited");
        }

        /// <summary>
        /// Write-only; the new mask applies to every query started afterwards, since each query
        /// binds its parameters from the field when it runs.
        /// </summary>
        public int EventTypeMask
        {
            set
            {
                m_nEventTypeMask = value;
            }
        }
        public int ObjectTypeMask
        {
            set
            {
                m_nObjectTypeMask = value;
            }
        }
        /// <summary>
        /// Empties the shared result list in place, so a reference taken earlier from
        /// GetEventChanges also sees it empty.
        /// </summary>
        public void ClearChanges()
        {
            SPSO12Log.Verbose("SPCatalogChanges.ClearChanges() Entered");
            m_lstEventChanges.Clear();
            SPSO12Log.Verbose("SPCatalogChanges.ClearChanges() Exited");
        }

        #region user method
        /// <summary>
        /// Runs the sliced Id-window walk of internal_getCatalogChanges for the time range and
        /// returns its result: false when no matching row follows the begin Id, true otherwise.
        /// </summary>
        public bool GetCatalogChangesByN(string strUserName,string strPassword, System.DateTime changeTimeBegin, 
            System.DateTime changeTimeEnd)
        {
            SPSO12Log.Verbose("SPCatalogChanges.GetCatalogChangesByN() Entered");
            // The using block disposes the session when the method leaves, whether through the
            // return or through an exception.
            using (SqlSession sqlSess = new SqlSession(m_strConn))
            {
                return internal_getCatalogChanges(sqlSess, changeTimeBegin, changeTimeEnd);
            }
        }

        /// <summary>
        /// Reads every matching row with EventTime in [changeTimeBegin, changeTimeEnd) in one
        /// query, without slicing or per-document collapsing; returns true or throws.
        /// </summary>
        public bool GetCatalogChanges(string strUserName, string strPassword, System.DateTime changeTimeBegin,
            System.DateTime changeTimeEnd)
        {
            SPSO12Log.Verbose("SPCatalogChanges.GetCatalogChanges() Entered");
            using (SqlSession sqlSess = new SqlSession(m_strConn))
            {
                return getChangesByPeriod(sqlSess, changeTimeBegin, changeTimeEnd);
            }
        }

        /// <summary>
        /// Reads matching rows from a start Id up to changeTimeEnd inclusive and reports the
        /// highest Id read through nEndChangeNumber. A negative nBeginChangeNumber asks for the
        /// start to be derived from changeTimeBegin. Example: with nBeginChangeNumber -1 and the
        /// last event before changeTimeBegin at Id 41, reading starts at Id 42.
        /// </summary>
        public bool GetCatalogChanges(System.DateTime changeTimeBegin, 
            System.DateTime changeTimeEnd, long nBeginChangeNumber, ref long nEndChangeNumber)
        {
            SPSO12Log.Verbose("SPCatalogChanges.GetCatalogChanges() Entered");
            using (SqlSession sqlSess = new SqlSession(m_strConn))
            {
                if (nBeginChangeNumber < 0)
                {
                    // The result is the Id of the last event before changeTimeBegin, or 0 if there
                    // is none. The next query uses Id >= its argument, so the begin is one past
                    // that boundary event, which is left out.
                    nBeginChangeNumber = getBeginChangeNumber(sqlSess, changeTimeBegin) + 1;
                    if (nBeginChangeNumber < 0)
                    {
                        SPSO12Log.Warning("getBeginChangeNumber Exception, nBeginChangeNumber {0}", nBeginChangeNumber);
                        return false;
                    }
                }
                // nEndChangeNumber is only raised by the rows read; if no row matches, it keeps
                // the caller's value.
                return getChangesByPeriodAndChangeNumber(sqlSess, nBeginChangeNumber, changeTimeEnd, ref nEndChangeNumber);
            }
        }

        /// <summary>
        /// Returns the internal list itself, not a copy, so later queries and ClearChanges change
        /// what the caller holds.
        /// </summary>
        public List<SPEventChange> GetEventChanges()
        {
            return m_lstEventChanges;
        }

        public int GetEventChangesNumber()
        {
            return m_lstEventChanges.Count;
        }

        #endregion 
        #region internal method
        /// <summary>
        /// Converts the time window into a pair of Ids and reads the rows between them in slices.
        /// Each slice ends at the Id of the 100th matching row after the previous slice end; the
        /// last slice is capped at the end Id with an exclusive bound. Returns false only if no
        /// matching row follows the begin Id; a failed lookup for a later slice is logged and ends
        /// the walk with true.
        /// </summary>
        internal  bool internal_getCatalogChanges(SqlSession sqlSess, System.DateTime changeTimeBegin, System.DateTime changeTimeEnd)
        {
            SPSO12Log.Verbose("SPCatalogChanges.internal_getCatalogChanges() Entered");

            try
            {
                // Id of the last event before changeTimeBegin, or 0; the slice queries use Id >
                // this value, so that boundary event itself is left out.
                long nBeginChangeNumber = getBeginChangeNumber(sqlSess, changeTimeBegin);

                // First Id after changeTimeEnd, or one past the current identity value when
                // nothing is newer, so an exclusive bound still includes the newest row.
                long nEndChangeNumber = getEndChangeNumber(sqlSess, changeTimeEnd);
                if (nEndChangeNumber == -1)
                {
                    // it will never arrive!
                    return false;
                }

                //每次循环的最大次数
                uint nTopN = 100;

                // Slices are sized by matching rows, not by Id span, so 100 matching rows may
                // cover any range of Ids.
                long nTempBeginChangeNumber = nBeginChangeNumber;
                // -1 here means no row after the begin Id passes both masks, so there is nothing
                // to read.
                long nTempEndChangeNumber = getTempEndChangeNumberByTopN(sqlSess, nTopN, nBeginChangeNumber);
                if (nTempEndChangeNumber == -1)
                {
                    SPSO12Log.Warning("getTempEndChangeNumberByTopN failed, nBeginChangeNumber = {0}", nBeginChangeNumber);
                    return false;
                }
                // true makes a slice include its end Id; it turns false only when the slice is
                // capped at nEndChangeNumber, the first event after the window, which must stay
                // out.
                bool equal = true;
                while (true)
                {
                    // Example: begin 10 and end 350 with lookups returning 120 and 230 read
                    // (10,120] and (120,230]; the next lookup returns 400, which is capped, so the
                    // last slice reads (230,350).
                    if (nTempEndChangeNumber >= nEndChangeNumber)
                    {
                        nTempEndChangeNumber = nEndChangeNumber;
                        equal = false;
                    }
                    getChangesPeriod(sqlSess, nTempBeginChangeNumber, nTempEndChangeNumber, equal);
                    // Stops once the slice reached the end bound: after capping,
                    // nTempEndChangeNumber + 1 exceeds the end, and for an uncapped end just below
                    // it, e.g. 349 against 350, no Id is left between them.
                    if (nTempEndChangeNumber + 1 >= nEndChangeNumber)
                        break;
                    // The next slice starts at this one's end, and the slice queries use Id >
                    // begin, so no row is read twice across slices.
                    nTempBeginChangeNumber = nTempEndChangeNumber;
                    nTempEndChangeNumber = getTempEndChangeNumberByTopN(sqlSess, nTopN, nTempBeginChangeNumber);
                    // -1 mid-walk means no further matching rows exist; the loop ends and the
                    // method still returns true.
                    if (nTempEndChangeNumber != -1)
                    {
                        continue;
                    }
                    SPSO12Log.Warning("getTempEndChangeNumberByTopN failed, nBeginChangeNumber = {0}", nTempBeginChangeNumber);
                    break;
                }

            }
            catch (Exception e)
            {
                SPSO12Log.Warning("Exception in internal_getCatalogChanges, Exception type : {0}, message : {1}, callstack : {2}",
                    e.GetType().FullName, e.Message, e.StackTrace);
                // The exception is logged and rethrown, so callers see the failure while rows
                // already appended from earlier slices stay in the list.
                throw e;
            }
            SPSO12Log.Verbose("SPCatalogChanges.internal_getCatalogChanges() Exited");
            return true;
        }

        /// <summary>
        /// Returns the highest Id whose EventTime is before changeTimeBegin, or 0 if there is none,
        /// so every positive Id counts as after it.
        /// </summary>
        internal long getBeginChangeNumber(SqlSession sqlSess, System.DateTime changeTimeBegin)
        {
            SPSO12Log.Verbose("SPCatalogChanges.getBeginChangeNumber() Entered");
            try
            {
                long nBeginChangeNumber = 0;

                string strGetBeginChange = "SELECT TOP 1 Id FROM EventCache WHERE EventTime < @ChangeTime ORDER BY Id DESC";
                SqlCommand myGetBeginChangeCmd = sqlSess.CreateSqlCommand(strGetBeginChange);
                myGetBeginChangeCmd.Parameters.AddWithValue("@ChangeTime", changeTimeBegin);

                using (SqlDataReader myReader = myGetBeginChangeCmd.ExecuteReader())
                {
                    if (myReader.Read())
                    {
                        // GetInt64 performs no conversion, so the Id column must be bigint or this
                        // read throws.
                        nBeginChangeNumber = myReader.GetInt64(0);
                    }
                }
                return nBeginChangeNumber;
            }
            catch (SqlException e)
            {
                SPSO12Log.Warning("SqlException in getBeginChangeNumber, Exception type: {0}, message : {1}, callstack : {2}",
                    e.GetType().FullName, e.Message, e.StackTrace);
                throw e;
            }
        }

        /// <summary>
        /// Returns the lowest Id with EventTime after changeTimeEnd; that row is the first outside
        /// the window and serves as an exclusive upper bound.
        /// </summary>
        internal long getEndChangeNumber(SqlSession sqlSess, System.DateTime changeTimeEnd)
        {
            SPSO12Log.Verbose("SPCatalogChanges.getEndChangeNumber() Entered");
            try
            {
                long nEndChangeNumber = -1;

                string strGetEndChange = "SELECT TOP 1 Id FROM EventCache WHERE EventTime > @ChangeTimeEnd ORDER BY Id";
                SqlCommand myChangeEndCmd = sqlSess.CreateSqlCommand(strGetEndChange);
                myChangeEndCmd.Parameters.AddWithValue("@ChangeTimeEnd", changeTimeEnd);
                using (SqlDataReader rdr = myChangeEndCmd.ExecuteReader())
                {
                    if (rdr.Read())
                    {
                        nEndChangeNumber = rdr.GetInt64(0);
                    }
                    else
                    {
                        // The reader is closed before getIdent_Current issues another command
                        // through the same session while this using block is still open.
                        rdr.Close();
                        // IDENT_CURRENT gives the last identity value issued for EventCache, so
                        // adding 1 yields a bound just past the newest row. Example: newest Id 500
                        // gives 501, and the walk reads up to Id < 501.
                        nEndChangeNumber = getIdent_Current(sqlSess) + 1;
                    }
                }
                return nEndChangeNumber;
            }
            catch (SqlException e)
            {
                SPSO12Log.Warning("SqlException in getEndChangeNumber, Exception type: {0}, message : {1}, callStack : {2}",
                    e.GetType().FullName, e.Message, e.StackTrace);
                throw e;
            }
        }
        /// <summary>
        /// Returns the last identity value generated for EventCache, or -1 if the query yields no
        /// row.
        /// </summary>
        internal long getIdent_Current(SqlSession sqlSess)
        {
            SPSO12Log.Verbose("SPCatalogChanges.getIdent_Current() Entered");
            long nResultValue = -1;
            try
            {

                string strIdent_Current = "select IDENT_CURRENT('EventCache') t1";
                SqlCommand myChangeEndCmd = sqlSess.CreateSqlCommand(strIdent_Current);
                using (SqlDataReader myReader = myChangeEndCmd.ExecuteReader())
                {
                    if (myReader.Read())
                    {
                        // IDENT_CURRENT returns a numeric value rather than bigint, so it is read
                        // with GetValue and converted instead of through GetInt64.
                        nResultValue = Convert.ToInt64(myReader.GetValue(0));
                    }
                }
            }
            catch (SqlException e)
            {
                SPSO12Log.Warning("SqlException in getEndChangeNumber, Exception type: {0}, message : {1}, callStack : {2}",
                    e.GetType().FullName, e.Message, e.StackTrace);
                throw e;
            }
            SPSO12Log.Verbose("SPCatalogChanges.getIdent_Current() Exited");
            return nResultValue;
        }
        /// <summary>
        /// Finds where a slice of up to N matching rows after nTempBeginChangeNumber ends: the
        /// inner query takes the first N such rows by Id and the outer MAX picks the last of them.
        /// Example: N 100 with only 37 matching rows after Id 10 returns the Id of the 37th; with
        /// none it returns -1.
        /// </summary>
        internal long getTempEndChangeNumberByTopN(SqlSession sqlSess, uint N, long nTempBeginChangeNumber)
        {
            SPSO12Log.Verbose("SPCatalogChanges.getTempEndChangeNumberByTopN() Entered");
            long nResultValue = -1;
            try
            {
                string strIdent_Current = "select max(id) from (select top " + N.ToString() + " * from eventcache \r\n" +
                                        @"WHERE (Id > @ChangeNumber) AND
                                    (EventType & @EventTypeMask) != 0 AND
                                    (ObjectType & @ObjectTypeMask) != 0
                                    ORDER BY Id) t1";
                SqlCommand myChangeEndCmd = sqlSess.CreateSqlCommand(strIdent_Current);
                myChangeEndCmd.Parameters.AddWithValue("@ChangeNumber", nTempBeginChangeNumber);
                myChangeEndCmd.Parameters.AddWithValue("@EventTypeMask", m_nEventTypeMask);
                myChangeEndCmd.Parameters.AddWithValue("@ObjectTypeMask", m_nObjectTypeMask);
                using (SqlDataReader myReader = myChangeEndCmd.ExecuteReader())
                {
                    // MAX over an empty set yields one row holding NULL rather than no row, so the
                    // IsDBNull check is what produces -1 in that case.
                    if (myReader.Read() && !myReader.IsDBNull(0))
                    {
                        nResultValue = myReader.GetInt64(0);
                    }
                }
            }
            catch (SqlException e)
            {
                SPSO12Log.Warning("SqlException in getEndChangeNumber, Exception type: {0}, message : {1}, callStack : {2}",
                    e.GetType().FullName, e.Message, e.StackTrace);
                throw e;
            }
            SPSO12Log.Verbose("SPCatalogChanges.getTempEndChangeNumberByTopN() Exited");
            return nResultValue;
        }

        /// <summary>
        /// Appends the rows of one slice, Ids after nTempBeginChangeNumber up to
        /// nTempEndChangeNumber, inclusive when bEqual is true and exclusive otherwise. Rows with
        /// bit 0x00002000 of EventType set are reduced to the highest Id per DocId within the slice
        /// and are selected whatever EventTypeMask holds; all other rows must pass both masks.
        /// </summary>
        internal void  getChangesPeriod(SqlSession sqlSess, long nTempBeginChangeNumber, long nTempEndChangeNumber, bool bEqual)
        {
            SPSO12Log.Verbose("SPCatalogChanges.getChangesPeriod() Entered");
            try
            {
                string strGetChanges = @" select EventTime,
                                            Id,
                                            SiteId,
                                            WebId,
                                            ListId,
                                            ItemId,
                                            DocId,
                                            Guid0,
                                            Int0,
                                            ContentTypeId,
                                            ItemFullUrl,
                                            EventType,
                                            ObjectType,
                                            TimeLastModified,
                                            Int1  
                                            from EventCache ";
                //INT单独处理，指定update查询
                if (bEqual)
                {
                    // Example: a document with bit-0x2000 events at Ids 15, 40 and 90 inside one
                    // slice contributes only Id 90; another such event in the next slice is
                    // returned again there, because collapsing does not reach across slices.
                    strGetChanges += @" where (Id in (select max(Id) from EventCache where EventType & 0x00002000 != 0 AND Id > @ChangeNumber AND  Id <= @ChangeNumberTempEnd AND ObjectType & @ObjectTypeMask != 0 group by DocId))
                                OR ( Id > @ChangeNumber AND Id <= @ChangeNumberTempEnd AND EventType & @EventTypeMask !=0 AND EventType & 0x00002000 = 0 AND ObjectType & @ObjectTypeMask != 0) ORDER BY Id";
                }
                else
                {
                    // Same filter as above with both Id bounds strict, used for the capped last
                    // slice so the end Id itself is left out.
                    strGetChanges += @" where (Id in (select max(Id) from EventCache where EventType & 0x00002000 != 0 AND Id > @ChangeNumber AND  Id < @ChangeNumberTempEnd AND ObjectType & @ObjectTypeMask != 0 group by DocId))
                                OR ( Id > @ChangeNumber AND Id < @ChangeNumberTempEnd AND EventType & @EventTypeMask !=0 AND EventType & 0x00002000 = 0 AND ObjectType & @ObjectTypeMask != 0) ORDER BY Id";
                }
                SqlCommand myGetChangesCmd = sqlSess.CreateSqlCommand(strGetChanges);
                myGetChangesCmd.Parameters.AddWithValue("@ChangeNumber", nTempBeginChangeNumber);
                myGetChangesCmd.Parameters.AddWithValue("@ChangeNumberTempEnd", nTempEndChangeNumber);
                myGetChangesCmd.Parameters.AddWithValue("@EventTypeMask", m_nEventTypeMask);
                myGetChangesCmd.Parameters.AddWithValue("@ObjectTypeMask", m_nObjectTypeMask);

                using (SqlDataReader myReader = myGetChangesCmd.ExecuteReader())
                {
                    // Column ordinals follow the SELECT list order, so adding or reordering
                    // columns there requires changing every index below; NULL columns leave the
                    // entry's defaults in place.
                    while (myReader.Read())
                    {
                        SPEventChange thisEntry = new SPEventChange();
                        if (!myReader.IsDBNull(0))
                        {
                            thisEntry.EventTime = myReader.GetDateTime(0);
                        }
                        if (!myReader.IsDBNull(1))
                        {
                            thisEntry.ID = myReader.GetInt64(1);
                        }
                        if (!myReader.IsDBNull(2))
                        {
                            thisEntry.SiteID = myReader.GetGuid(2);
                        }
                        if (!myReader.IsDBNull(3))
                        {
                            thisEntry.WebID = myReader.GetGuid(3);
                        }
                        if (!myReader.IsDBNull(4))
                        {
                            thisEntry.ListID = myReader.GetGuid(4);
                        }
                        if (!myReader.IsDBNull(5))
                        {
                            thisEntry.ItemId = myReader.GetInt32(5);
                        }
                        if (!myReader.IsDBNull(6))
                        {
                            thisEntry.DocID = myReader.GetGuid(6);
                        }
                        if (!myReader.IsDBNull(7))
                        {
                            thisEntry.GUID0 = myReader.GetGuid(7);
                        }
                        if (!myReader.IsDBNull(8))
                        {
                            thisEntry.Int0 = myReader.GetInt32(8);
                        }
                        if (!myReader.IsDBNull(9))
                        {
                            // Copies at most 32 bytes of ContentTypeId into the entry's
                            // ContentTypeID array from offset 0; longer values are cut to 32
                            // bytes.
                            myReader.GetBytes(9, 0, thisEntry.ContentTypeID, 0, 32);
                        }
                        if (!myReader.IsDBNull(10))
                        {
                            thisEntry.ItemFullUrl = myReader.GetString(10);
                        }
                        if (!myReader.IsDBNull(11))
                        {
                            thisEntry.EventType = myReader.GetInt32(11);
                        }
                        if (!myReader.IsDBNull(12))
                        {
                            thisEntry.ObjectType = myReader.GetInt32(12);
                        }
                        if (!myReader.IsDBNull(13))
                        {
                            thisEntry.TimeLastModified = myReader.GetDateTime(13);
                        }
                        if (!myReader.IsDBNull(14))
                        {
                            thisEntry.Int1 = myReader.GetInt32(14);
                        }
                        // Each row goes to the shared result list, so successive slices accumulate
                        // there in Id order.
                        m_lstEventChanges.Add(thisEntry);
                    }
                }
            }
            catch (SqlException e)
            {
                SPSO12Log.Warning("SqlException in getEndChangeNumber, Exception type: {0}, message : {1}, callStack : {2}",
                    e.GetType().FullName, e.Message, e.StackTrace);
                throw e;
            }
            SPSO12Log.Verbose("SPCatalogChanges.getChangesPeriod() Exited");
            
        }

        /// <summary>
        /// Reads rows with EventTime from beginTime inclusive to endTime exclusive that pass both
        /// masks, ordered by Id, and appends them all without collapsing per DocId. Example:
        /// beginTime 10:00 and endTime 11:00 include an event at 10:00 but not one at 11:00.
        /// </summary>
        internal bool getChangesByPeriod(SqlSession sqlSess, System.DateTime beginTime, System.DateTime endTime)
        {
            SPSO12Log.Verbose("SPCatalogChanges.getChangesPeriod() Entered");
            try
            {
                string strGetChanges = @" select EventTime,
                                        Id,
                                        SiteId,
                                        WebId,
                                        ListId,
                                        ItemId,
                                        DocId,
                                        Guid0,
                                        Int0,
                                        ContentTypeId,
                                        ItemFullUrl,
                                        EventType,
                                        ObjectType,
                                        TimeLastModified,
                                        Int1  
                                        from EventCache 
                                        where EventTime >= @begintime and EventTime < @endtime 
                                        and  EventType & @EventTypeMask !=0 AND ObjectType & @ObjectTypeMask != 0 
                                        Order by ID";
                SqlCommand myGetChangesCmd = sqlSess.CreateSqlCommand(strGetChanges);
                myGetChangesCmd.Parameters.AddWithValue("@begintime", beginTime);
                myGetChangesCmd.Parameters.AddWithValue("@endtime", endTime);
                myGetChangesCmd.Parameters.AddWithValue("@EventTypeMask", m_nEventTypeMask);
                myGetChangesCmd.Parameters.AddWithValue("@ObjectTypeMask", m_nObjectTypeMask);

                using (SqlDataReader myReader = myGetChangesCmd.ExecuteReader())
                {
                    while (myReader.Read())
                    {
                        SPEventChange thisEntry = new SPEventChange();
                        if (!myReader.IsDBNull(0))
                        {
                            thisEntry.EventTime = myReader.GetDateTime(0);
                        }
                        if (!myReader.IsDBNull(1))
                        {
                            thisEntry.ID = myReader.GetInt64(1);
                        }
                        if (!myReader.IsDBNull(2))
                        {
                            thisEntry.SiteID = myReader.GetGuid(2);
                        }
                        if (!myReader.IsDBNull(3))
                        {
                            thisEntry.WebID = myReader.GetGuid(3);
                        }
                        if (!myReader.IsDBNull(4))
                        {
                            thisEntry.ListID = myReader.GetGuid(4);
                        }
                        if (!myReader.IsDBNull(5))
                        {
                            thisEntry.ItemId = myReader.GetInt32(5);
                        }
                        if (!myReader.IsDBNull(6))
                        {
                            thisEntry.DocID = myReader.GetGuid(6);
                        }
                        if (!myReader.IsDBNull(7))
                        {
                            thisEntry.GUID0 = myReader.GetGuid(7);
                        }
                        if (!myReader.IsDBNull(8))
                        {
                            thisEntry.Int0 = myReader.GetInt32(8);
                        }
                        if (!myReader.IsDBNull(9))
                        {
                            myReader.GetBytes(9, 0, thisEntry.ContentTypeID, 0, 32);
                        }
                        if (!myReader.IsDBNull(10))
                        {
                            thisEntry.ItemFullUrl = myReader.GetString(10);
                        }
                        if (!myReader.IsDBNull(11))
                        {
                            thisEntry.EventType = myReader.GetInt32(11);
                        }
                        if (!myReader.IsDBNull(12))
                        {
                            thisEntry.ObjectType = myReader.GetInt32(12);
                        }
                        if (!myReader.IsDBNull(13))
                        {
                            thisEntry.TimeLastModified = myReader.GetDateTime(13);
                        }
                        if (!myReader.IsDBNull(14))
                        {
                            thisEntry.Int1 = myReader.GetInt32(14);
                        }
                        m_lstEventChanges.Add(thisEntry);
                    }
                }
            }
            catch (SqlException e)
            {
                SPSO12Log.Warning("SqlException in getChangesByPeriod, Exception type: {0}, message : {1}, callStack : {2}",
                    e.GetType().FullName, e.Message, e.StackTrace);
                throw e;
            }
            SPSO12Log.Verbose("SPCatalogChanges.getChangesPeriod() Exited");
            return true;
        }


        /// <summary>
        /// Reads rows with Id at or above nBeginChangeNumber and EventTime up to endTime inclusive
        /// that pass both masks, and raises nEndChangeNumber to the highest Id read. Unlike
        /// getChangesByPeriod, the time bound here includes endTime. Example: passed 0 and rows
        /// with Ids 42, 57 and 63, it ends as 63.
        /// </summary>
        internal bool getChangesByPeriodAndChangeNumber(SqlSession sqlSess, long nBeginChangeNumber, 
            System.DateTime endTime, ref long nEndChangeNumber)
        {
            SPSO12Log.Verbose("SPCatalogChanges.getChangesByPeriodAndChangeNumber() Entered");
            try
            {
                string strGetChanges = @" select EventTime,
                                        Id,
                                        SiteId,
                                        WebId,
                                        ListId,
                                        ItemId,
                                        DocId,
                                        Guid0,
                                        Int0,
                                        ContentTypeId,
                                        ItemFullUrl,
                                        EventType,
                                        ObjectType,
                                        TimeLastModified,
                                        Int1  
                                        from EventCache 
                                        where Id >= @beginChangeNumber and EventTime <= @endtime 
                                        and  EventType & @EventTypeMask !=0 AND ObjectType & @ObjectTypeMask != 0 
                                        Order by ID";
                SqlCommand myGetChangesCmd = sqlSess.CreateSqlCommand(strGetChanges);
                myGetChangesCmd.Parameters.AddWithValue("@beginChangeNumber", nBeginChangeNumber);
                myGetChangesCmd.Parameters.AddWithValue("@endtime", endTime);
                myGetChangesCmd.Parameters.AddWithValue("@EventTypeMask", m_nEventTypeMask);
                myGetChangesCmd.Parameters.AddWithValue("@ObjectTypeMask", m_nObjectTypeMask);

                using (SqlDataReader myReader = myGetChangesCmd.ExecuteReader())
                {
                    while (myReader.Read())
                    {
                        SPEventChange thisEntry = new SPEventChange();
                        if (!myReader.IsDBNull(0))
                        {
                            thisEntry.EventTime = myReader.GetDateTime(0);
                        }
                        if (!myReader.IsDBNull(1))
                        {
                            thisEntry.ID = myReader.GetInt64(1);
                            // Ids arrive in ascending order, so the value climbs with each row; an
                            // Id not above it appears when the caller passed a value already past
                            // the rows read, and is logged without changing the value.
                            if (nEndChangeNumber < thisEntry.ID)
                            {
                                nEndChangeNumber = thisEntry.ID;
                            }
                            else
                            {
                                SPSO12Log.Warning("ChangeNumber >= what select from SQL, changeNumber = {0}, ID = {1}", nEndChangeNumber, thisEntry.ID);

                            }
                        }
                        if (!myReader.IsDBNull(2))
                        {
                            thisEntry.SiteID = myReader.GetGuid(2);
                        }
                        if (!myReader.IsDBNull(3))
                        {
                            thisEntry.WebID = myReader.GetGuid(3);
                        }
                        if (!myReader.IsDBNull(4))
                        {
                            thisEntry.ListID = myReader.GetGuid(4);
                        }
                        if (!myReader.IsDBNull(5))
                        {
                            thisEntry.ItemId = myReader.GetInt32(5);
                        }
                        if (!myReader.IsDBNull(6))
                        {
                            thisEntry.DocID = myReader.GetGuid(6);
                        }
                        if (!myReader.IsDBNull(7))
                        {
                            thisEntry.GUID0 = myReader.GetGuid(7);
                        }
                        if (!myReader.IsDBNull(8))
                        {
                            thisEntry.Int0 = myReader.GetInt32(8);
                        }
                        if (!myReader.IsDBNull(9))
                        {
                            myReader.GetBytes(9, 0, thisEntry.ContentTypeID, 0, 32);
                        }
                        if (!myReader.IsDBNull(10))
                        {
                            thisEntry.ItemFullUrl = myReader.GetString(10);
                        }
                        if (!myReader.IsDBNull(11))
                        {
                            thisEntry.EventType = myReader.GetInt32(11);
                        }
                        if (!myReader.IsDBNull(12))
                        {
                            thisEntry.ObjectType = myReader.GetInt32(12);
                        }
                        if (!myReader.IsDBNull(13))
                        {
                            thisEntry.TimeLastModified = myReader.GetDateTime(13);
                        }
                        if (!myReader.IsDBNull(14))
                        {
                            thisEntry.Int1 = myReader.GetInt32(14);
                        }
                        m_lstEventChanges.Add(thisEntry);
                    }
                }
            }
            catch (SqlException e)
            {
                SPSO12Log.Warning("SqlException in getChangesByPeriod, Exception type: {0}, message : {1}, callStack : {2}",
                    e.GetType().FullName, e.Message, e.StackTrace);
                throw e;
            }
            SPSO12Log.Verbose("SPCatalogChanges.getChangesByPeriodAndChangeNumber() Exited");
            return true;
        }

        /// <summary>
        /// Treats -1, the value the Id lookups use for not found, as invalid and every other value
        /// as valid.
        /// </summary>
        internal bool checkValidEndChangeNumber(long nEndChangeNumber)
        {
            SPSO12Log.Verbose("SPCatalogChanges.getChangesPeriod() Entered");
            if (nEndChangeNumber == -1)
            {
                return false;
            }
            return true;
        }

        #endregion
    }

    /// <summary>
    /// Each exception type below passes its message id, a localized message entry and its arguments
    /// to SPSO12Exception and writes a verbose log line on construction.
    /// </summary>
    internal class DBInvalidChangeEventTypeException : SPSO12Exception
    {
        internal DBInvalidChangeEventTypeException(int nEventType)
            :base(SPSO12MessageId.INVALID_CHANGE_EVENT_TYPE,
                SPSO12LocalizedMessageCatalog.DBINVALIDCHANGEEVENTTYPEEXCEPTION,
                new object[]{nEventType})
        {
            SPSO12Log.Verbose("New DBInvalidChangeEventTypeException Object");
        }
    }

    internal class XmlFileHasExistedException : SPSO12Exception
    {
        internal XmlFileHasExistedException(string strFileName):
            base(SPSO12MessageId.XML_FILE_HAS_EXISTED,
                SPSO12LocalizedMessageCatalog.XMLFILEHASEXISTEDEXCEPTION,
                new object[]{strFileName})
        {
            SPSO12Log.Verbose("New XmlFileHasExistedException");
        }
    }

    internal class XmlFileNoExistedException : SPSO12Exception
    {
        internal XmlFileNoExistedException(string strFileName):
            base(SPSO12MessageId.XML_FILE_NO_EXISTED,
                SPSO12LocalizedMessageCatalog.XMLFILENOEXISTEDEXCEPTION,
                new object[]{strFileName})
        {
            SPSO12Log.Verbose("New XmlFileNoExistedException");
        }
    }

    internal class XmlFileContentErrException : SPSO12Exception
    {
        internal XmlFileContentErrException(string strFileName, string strCause)
            :base(SPSO12MessageId.XMLFILE_CONTENT_ERROR,
                SPSO12LocalizedMessageCatalog.XMLFILECONTENTERR,
                new object[]{strFileName, strCause})
        {
            SPSO12Log.Verbose("New XmlFileContentErrException");
        }
    }

    /// <summary>
    /// Thrown by SPChangeInfoForXml.CombinXml and its override when the event type has no handler
    /// there.
    /// </summary>
    internal class CannotHandleChangeEventException : SPSO12Exception
    {
        internal CannotHandleChangeEventException(int eventtype, int objecttype)
            : base(SPSO12MessageId.CANNOT_HANDLE_CHANGE_EVENT,
                SPSO12LocalizedMessageCatalog.CANNOTHANDLECHANGEEVENTEXCEPTION, new object[] { eventtype, objecttype })
        {
            SPSO12Log.Verbose("New CannotHandleChangeEventException");
        }
    }

    internal class InvalidCatalogObject :SPSO12Exception
    {
        internal InvalidCatalogObject(string strObjId)
            :base(SPSO12MessageId.INVALID_CATELOG_OBJECT,
                    SPSO12LocalizedMessageCatalog.INVALIDCATALOGOBJECT,
                    new object[]{strObjId})
        {
            SPSO12Log.Verbose("New InvalidCatalogObject");
        }
    }
}
