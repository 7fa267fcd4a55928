/*
 * Keeps a snapshot of recycle-bin rows with Itemtype 2, keyed by document id plus version, and
 * reports which keys changed since the last call. getInitState seeds the snapshot in m_data with
 * the latest delete date per key, and records the newest delete date seen. It should run first:
 * with the starting max of DateTime.MinValue, every row counts as new. getNeedChangedDocs then
 * rescans the table in delete-date order. Known keys still present drop out of the result, newer
 * rows are added with their delete date, and known keys that no longer appear are stamped with the
 * database's current UTC time and removed from the snapshot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Data.SqlClient;
using System.Data;

namespace ObmeLix.Agent.SPSO12.DocLevel.ConsistentCatalog
{
    public class MonitorRecycleBin
    {
        string m_connstr;
        string m_DBName;
        /// <summary>
        /// Maps each key to its latest delete date as of the last scan. All three methods read or
        /// change it, and MaintainRetainValue prunes it.
        /// </summary>
        Hashtable m_data;
        /// <summary>
        /// Newest DeleteDate seen so far; a row dated at or before it counts as already known.
        /// </summary>
        DateTime m_currentMaxDelDate;

        public MonitorRecycleBin(string connstr, string dbName)
        {
            m_connstr = connstr;
            m_DBName = dbName;
            m_data = new Hashtable();
            m_currentMaxDelDate = System.DateTime.MinValue;
        }

        public void getInitState()
        {
            using (SqlSession sqlSession = new SqlSession(m_connstr))
            {
                string sqlText = @"SELECT [DeleteTransactionId]
                                        ,[DeleteDate]     
                                        ,[DocId]
                                        ,[DocVersionId]    
                                        FROM [dbo].[RecycleBin] where Itemtype =2";
                SqlCommand cmd = sqlSession.CreateSqlCommand(sqlText);
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        byte[] delTransID = (byte[])reader[0];
                        DateTime delDate = reader.GetDateTime(1);
                        Guid DocID = reader.GetGuid(2);
                        int versionID = reader.GetInt32(3);
                        // The version number is split by 512: DocVersionId 1026 gives
                        // "<guid>_2.2", and 512 gives "<guid>_1.0".
                        string delkey = DocID.ToString()
                            + "_" + Convert.ToString(versionID / 512)
                            + "." + Convert.ToString(versionID % 512);
                        DateTime temVal = DateTime.MinValue;
                        // Case-insensitive scan over every key, so each row costs time linear in
                        // the size of m_data. temVal stays MinValue when the key is new.
                        foreach (string key in m_data.Keys)
                        {
                            if (delkey.Equals(key, StringComparison.InvariantCultureIgnoreCase))
                            {
                                temVal = (DateTime)m_data[delkey];
                                break;
                            }
                        }
                        // A new key is added. An existing key is replaced only when this row's
                        // date is later, so duplicate rows leave the newest date.
                        if (temVal == DateTime.MinValue)
                        {
                            m_data.Add(delkey, delDate);
                        }
                        else if (delDate > temVal)
                        {
                            m_data.Remove(delkey);
                            m_data.Add(delkey, delDate);
                        }
                        if (delDate > m_currentMaxDelDate)
                        {
                            this.m_currentMaxDelDate = delDate;
                        }
                    }
                }
            }

        }

        public Hashtable getNeedChangedDocs()
        {

            // Every row is compared against the old max, so only this copy grows during the scan.
            DateTime newCurMaxDelDate = this.m_currentMaxDelDate;
            bool bFlag = false;
            Hashtable retTable = new Hashtable();

            //initialize the table content from m_data
            try
            {
                // Start from every known key; keys that reappear with old dates are removed below.
                foreach (string key in m_data.Keys)
                {
                    retTable.Add(key, m_data[key]);
                }
                using (SqlSession sqlSession = new SqlSession(m_connstr))
                {
                    // Ascending DeleteDate order puts every already-known row before any newer
                    // one, which the timing of MaintainRetainValue relies on.
                    string sqlText = @"SELECT [DeleteTransactionId]
                                            ,[DeleteDate]     
                                            ,[DocId]
                                            ,[DocVersionId]    
                                            FROM [dbo].[RecycleBin] where Itemtype =2
                                            order by [DeleteDate]";
                    SqlCommand cmd = sqlSession.CreateSqlCommand(sqlText);

                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            byte[] delTransID = (byte[])reader[0];
                            DateTime delDate = reader.GetDateTime(1);
                            Guid DocID = reader.GetGuid(2);
                            int versionID = reader.GetInt32(3);
                            string delkey = DocID.ToString()
                                + "_" + Convert.ToString(versionID / 512)
                                + "." + Convert.ToString(versionID % 512);
                            if (m_currentMaxDelDate >= delDate)
                            {
                                if (retTable.ContainsKey(delkey))
                                {
                                    retTable.Remove(delkey);
                                }
                            }
                            else
                            {
                                // On the first newer row, all older rows have been seen, so
                                // retTable holds only known keys that did not reappear. These are
                                // stamped before any new row is added.
                                if (!bFlag)
                                {
                                    bFlag = true;
                                    MaintainRetainValue(ref retTable);
                                }
                                retTable[delkey] = delDate;
                                // A key that is already present takes the newer delete date.
                                m_data[delkey] = delDate;
                                if (delDate > newCurMaxDelDate)
                                {
                                    newCurMaxDelDate = delDate;
                                }
                            }
                        }
                        // With no newer rows, the leftover known keys still need stamping.
                        if (!bFlag)
                        {
                            bFlag = true;
                            MaintainRetainValue(ref retTable);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Failures, including the exception from MaintainRetainValue, are only logged, and
                // the partly built table is still returned.
                Console.WriteLine("exception in  getNeedChangedDocs, exception type : {0}, exception message : {1}",
                    e.GetType().ToString(), e.Message);
            }
            // Also runs after a failure, so the max advances only as far as the rows already
            // processed.
            m_currentMaxDelDate = newCurMaxDelDate;
            return retTable;
        }

        /// <summary>
        /// Removes each key left in retTable from m_data and sets its value to the database's
        /// current UTC time. The key list is copied first because retTable is written during the
        /// second loop.
        /// </summary>
        private void MaintainRetainValue(ref Hashtable retTable)
        {
            List<string> keys = new List<string>();
            foreach (string key in retTable.Keys)
            {
                m_data.Remove(key);
                keys.Add(key);
            }
            DateTime dateTime;
            foreach (string key in keys)
            {
                // One database call per key, so keys can get slightly different times.
                dateTime = MonitorChanges.GetUTCNowFromDB(m_connstr);
                // DateTime.MaxValue is treated as failure; the exception ends the scan in the
                // catch of getNeedChangedDocs.
                if (dateTime == DateTime.MaxValue)
                {
                    throw new Exception();
                }
                retTable[key] = dateTime;

            }

        }
    }
}
