/*
 * Turns database rows, read from a SqlDataReader or held as XML attributes, into values for the
 * sync transfer. DateTime values are made UTC and, in BCP mode, put into TimeZoneUtil's SQL binary
 * form. The trending tables in SRMTable get special handling for datetype, updatedate and
 * timepoint: Init records where those columns sit in colSeq. Serializing then shifts timepoint by
 * the server offset and adds the unshifted timepoint hours to updatedate. For those tables, Init
 * must run before Serialize, SerializeBCP or ConvertDateForXML, since all three read colSeq.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Xml;
using System.Globalization;
using ObmeLix.CommunicationFoundation.TransferObject;

namespace ObmeLix.CommunicationFoundation.Impl.SyncServiceDumpImple
{
    /// <summary>
    /// If column is one of timepoint,updatedate and datetype, we need some special process.
    /// 1) timepoint and updatedate should be added up together first.Then only left hour value should be transfered. For example, 01/01/2010 01:00 OffsetTime=-2 means timezone = +2, so timepoint = (1+24-(-2))%24 = 3, updatedate = 01/01/2010 03:00.So only can data 01/01/2010 consided. that's updatedate.AddHours(timepoint).
    /// 
    /// 2) timepoint and updatedate should be stored with Binary format. 
    /// </summary>
    public class RowSerializer
    {
        /// <summary>
        /// Table names, matched case-insensitively, that turn on the special column handling.
        /// </summary>
        static string[] SRMTable = new string[] { "tbl_wcf_volTrending", "tbl_wcf_phydskTrending", "tbl_wcf_nicTrending",
                                                "tbl_wcf_memTrending", "tbl_wcf_cpuTrending", "tbl_wcf_appTrending" };
        /// <summary>
        /// Array positions carry fixed meanings: colSeq[0] is datetype, [1] updatedate, [2]
        /// timepoint, and the serializing methods read them by these indexes.
        /// </summary>
        static string[] specialColName = new string[] { "datetype","updatedate","timepoint" };
        /// <summary>
        /// Linear case-insensitive search over strs.
        /// </summary>
        private bool ContainsIgnoreCase(string[] strs,string str)
        {
            foreach(string item in strs)
            {
                if(string.Compare(item, str, true) == 0)
                    return true;
            }

            return false;
        }
        /// <summary>
        /// Takes the offset from the local time zone and leaves the table marked non-SRM unless
        /// Init(tableName, attributes) marks it later.
        /// </summary>
        public RowSerializer()
        {
            m_serverTimeOffset = TimeZoneUtil.GetUTCOffset();
        }
        /// <summary>
        /// The offset comes from the caller; a null or unlisted table name keeps the generic path.
        /// </summary>
        public RowSerializer(int serverTimeOffset, string tablename)
        {
            if (tablename != null && ContainsIgnoreCase(SRMTable, tablename))
            {
                m_bIsSRMTable = true;
            }

            m_serverTimeOffset = serverTimeOffset;
        }


        /// <summary>
        /// Column index for each special name, -1 when the column is absent; only Init fills it,
        /// for SRM tables, otherwise it keeps its default zeros.
        /// </summary>
        int[] colSeq = new int[specialColName.Count()] ;
       
        bool m_bIsSRMTable = false;

        /// <summary>
        /// Divided by 60 with integer division before being added to timepoint, so 330 adds 5.
        /// </summary>
        int m_serverTimeOffset= 0;
        /// <summary>
        /// Maps special columns to the reader's field names; if a name occurs twice, the last field
        /// wins. For non-SRM tables colSeq is left untouched.
        /// </summary>
        public void Init(SqlDataReader reader)
        {
            if (m_bIsSRMTable)
            {
                for (int i = 0; i < colSeq.Count(); i++)
                {
                    colSeq[i] = -1;
                }

                for (int i = 0; i < reader.FieldCount; i++)
                {
                    for (int j  =0; j < specialColName.Count() ; j++)
                    {
                        if (string.Compare(specialColName[j], reader.GetName(i), true) == 0)
                        {
                            colSeq[j] = i;
                        }
                    }

                }
            }
        }
        /// <summary>
        /// Same mapping for an XML row, by attribute position. Unlike the reader overload, this one
        /// also marks the serializer as SRM when the name matches, but never clears that flag.
        /// </summary>
        public void Init(string tableName, XmlAttributeCollection attributes)
        {
            if (tableName != null && ContainsIgnoreCase(SRMTable, tableName))
            {

                for (int i = 0; i < colSeq.Count(); i++)
                {
                    colSeq[i] = -1;
                }

                this.m_bIsSRMTable = true;

                for (int i = 0; i < attributes.Count; i++)
                {
                    for (int j = 0; j < specialColName.Count(); j++)
                    {
                        if (string.Compare(specialColName[j], attributes[i].Name, true) == 0)
                        {
                            colSeq[j] = i;
                        }
                    }

                }
            }
        }
        /// <summary>
        /// Values for the current reader row, with DateTimes kept as UTC DateTime.
        /// </summary>
        public object[] Serialize(SqlDataReader reader)
        {
            if (m_bIsSRMTable)
            {
                return this.SerializeSpecialSRMStreamWriter(reader, false);
            }
            else
            {
                return this.SerializeToStreamWriter(reader, false);
            }
        }

        /// <summary>
        /// Same as Serialize, but DateTimes come back in SQL binary form for bulk copy.
        /// </summary>
        public object[] SerializeBCP(SqlDataReader reader)
        {

            if (m_bIsSRMTable)
            {
                return this.SerializeSpecialSRMStreamWriter(reader, true);
            }
            else
            {
                return this.SerializeToStreamWriter(reader, true);
            }

        }

       

        private object[] SerializeToStreamWriter(SqlDataReader reader, bool bIsBCP)
        {
            object[] param = new object[reader.FieldCount];
            for (int i = 0; i < reader.FieldCount; i++)
            {
                param[i] = ConvertReader(reader[i], bIsBCP);
            }
            return param;
        }
        private static readonly DateTime DATE_BASE = new DateTime(1970, 1, 1, 0, 0, 0);
        /// <summary>
        /// Rewrites an XML row in place: for SRM tables it shifts timepoint and updatedate, then
        /// turns every DateTime or DateTime2 attribute in the schema into epoch milliseconds. The
        /// attributes belong to the caller's XML, which is therefore modified.
        /// </summary>
        public void ConvertDateForXML(ref XmlAttributeCollection attributes, TableSchema tableScheme)
        {
            int timepointValue = 0;
            int dtEventIndex = colSeq[0];
            int updatedateIndex = colSeq[1];
            int timepointIndex = colSeq[2];
            if (m_bIsSRMTable)
            {
                if (timepointIndex != -1)
                {
                    // The +24 keeps a negative offset from making the result negative: timepoint 1
                    // with offset -120 gives (1 - 2 + 24) % 24 = 23.
                    timepointValue = int.Parse(attributes[timepointIndex].Value);
                    attributes[timepointIndex].Value = ((timepointValue + m_serverTimeOffset / 60 + 24) % 24).ToString();
                }

                if (updatedateIndex != -1)
                {
                    // updatedate moves by the raw timepoint parsed above, not the shifted one, and
                    // by 0 hours when there is no timepoint column; parsing and formatting both
                    // use the invariant culture.
                    DateTime dtparse = DateTime.Parse(attributes[updatedateIndex].Value, DateTimeFormatInfo.InvariantInfo);
                    attributes[updatedateIndex].Value = dtparse.AddHours(timepointValue).ToString(DateTimeFormatInfo.InvariantInfo);
                }

            }
            SerializeForXML(ref attributes, tableScheme);
        }
        /// <summary>
        /// Reader counterpart of ConvertDateForXML. The three special columns are read with fixed
        /// types (datetype as Int16, timepoint as Int32) into their own slots, and every other
        /// column goes through ConvertReader. A special column of another SQL type makes the typed
        /// getter throw.
        /// </summary>
        private object[] SerializeSpecialSRMStreamWriter(SqlDataReader reader, bool bIsBCP)
        {
            object[] param = new object[reader.FieldCount];
            int timeOffset = 0;
            int dtEventIndex = colSeq[0];
            int updatedateIndex = colSeq[1];
            int timepointIndex = colSeq[2];

            if (dtEventIndex != -1)
            {
                param[dtEventIndex] = reader.GetInt16(dtEventIndex);
            }

            if (timepointIndex != -1)
            {
                timeOffset = reader.GetInt32(timepointIndex);
                // Same hour shift as the XML path; timeOffset keeps the unshifted value for
                // ConvertSRMTime.
                param[timepointIndex] = (timeOffset + m_serverTimeOffset / 60 + 24) % 24;
            }

            if (updatedateIndex != -1)
            {
                param[updatedateIndex] = ConvertSRMTime((DateTime)reader[updatedateIndex], timeOffset, bIsBCP);
            }

            for (int i = 0; i < reader.FieldCount; i++)
            {


                // Skips the special slots so the values set above are not overwritten; a -1 index
                // skips nothing.
                if (i != dtEventIndex && i != updatedateIndex && i != timepointIndex)
                {
                    param[i] = ConvertReader(reader[i], bIsBCP);
                }

            }

            return param;
        }
        /// <summary>
        /// Adds timepoint hours, converts to UTC, then optionally to SQL binary; 2010-01-01 00:00
        /// with timepoint 3 becomes 03:00 before the UTC conversion.
        /// </summary>
        private object ConvertSRMTime(DateTime date, int timepoint, bool bIsBCP)
        {
            DateTime ex = date.AddHours(timepoint).ToUniversalTime();
            if (bIsBCP)
            {
                return TimeZoneUtil.ConvertDateTimeToSQLBinary(ex);
            }
            else
            {
                return ex;
            }
        }
        private void SerializeForXML(ref XmlAttributeCollection attributes, TableSchema tableScheme)
        {
            for (int i = 0; i < attributes.Count; i++)
            {
                SqlDbType type = tableScheme.GetColumnType(attributes[i].Name);

                if (SqlDbType.DateTime == type || SqlDbType.DateTime2 == type)
                {
                    DateTime parsedDate = DateTime.Parse(attributes[i].Value, DateTimeFormatInfo.InvariantInfo);

                    // Milliseconds since 1970-01-01: a value whose UTC form is 1970-01-02 00:00
                    // becomes 86400000. A parsed value with no offset counts as local time for
                    // ToUniversalTime.
                    attributes[i].Value = Convert.ToInt64((parsedDate.ToUniversalTime() - DATE_BASE).TotalMilliseconds).ToString();
                }
            }
        }

        /// <summary>
        /// Only DateTime values change (to UTC, and in BCP mode to SQL binary); DBNull and all
        /// other values are returned as read.
        /// </summary>
        private object ConvertReader(object reader, bool bIsBCP)
        {
            if(reader is DateTime)
            {

                DateTime ex = ((DateTime)reader).ToUniversalTime();
                if (bIsBCP)
                {
                    return TimeZoneUtil.ConvertDateTimeToSQLBinary(ex);
                }
                else
                {
                    return ex;
                }
                
            }

            return reader;
        }
       
    }
}
