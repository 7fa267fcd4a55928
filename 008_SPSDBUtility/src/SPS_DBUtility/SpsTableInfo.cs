/*
 * Reads catalog metadata for named tables from a SQL Server database and writes it as tagged
 * key=value blocks to a text stream. GetSpsTableInfo opens the inherited connection, then runs
 * three queries in a fixed order: index allocation rows, clustered-index key rows, and column
 * rows. The order matters because the column pass looks up each column's key number in the list
 * the key pass just built. The three ArrayList fields are replaced on every call, so one instance
 * can be reused for several tables in turn. The static entry points create the output file, call
 * GetSpsTableInfo for fixed table names, and close the writer; GetDatabaseInfo2 also writes
 * site-map and flag blocks between tables.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Collections;
using System.Text;

namespace SPS_DBUtility
{
    // TABLE: SpsTableInfo
    // ============================================

    public class SpsTableInfo : SpsDBReader
    {
        /// <summary>
        /// Results of the latest GetSpsTableInfo call: SpsIndexTable, SpsTable and SpsIndexInfo
        /// elements respectively, each list rebuilt from scratch by its query method.
        /// </summary>
        public ArrayList spsIndexTableList;
        public ArrayList spsTableList;
        public ArrayList spsIndexInfoList;

        // Get table column information from SQL
        private void GetTableColInfo(string tableName)
        {
            // Fills spsTableList with one SpsTable per column, in colid order. GetTableKeyInfo
            // must run first, because GetIndexKeyNo iterates spsIndexInfoList and a foreach over a
            // null list throws.
            Console.WriteLine("                        SpsTableInfo::GetTableColInfo(\"{0}\")", tableName);
            SqlDataAdapter myCommand = new SqlDataAdapter();
            // The mapping only renames the result table; the code below reads it by index 0, so
            // the mapped name does not affect the lookup.
            myCommand.TableMappings.Add("Table", "sysobjects");
            SqlCommand selectSQL = new SqlCommand(Get_TableCollInfo_SqlStatement(), this._sqlConn);
            selectSQL.CommandType = CommandType.Text;
            // A null name is sent as DBNull, so the sysobjects lookup matches nothing, @DB_ID
            // stays NULL and the final select returns no rows.
            selectSQL.Parameters.AddWithValue("@TableName", (object)tableName ?? DBNull.Value);
            myCommand.SelectCommand = selectSQL;

            DataSet myDataSet = new DataSet();
            myCommand.Fill(myDataSet);

            spsTableList = new ArrayList();
            // The DECLARE and the variable-assigning select produce no result set, so Tables[0] is
            // the column query's result.
            DataTable myDataTable = myDataSet.Tables[0];

            foreach (DataRow row in myDataTable.Rows)
            {
                SpsTable spsTableInfo = new SpsTable();
                spsTableInfo.table_name = tableName;
                spsTableInfo.name       = row["name"].ToString();
                // Each unboxing cast must match the CLR type the provider returns for that catalog
                // column exactly (smallint to Int16, tinyint to byte, int to int); any other type
                // or a DBNull throws InvalidCastException.
                spsTableInfo.colid      = (Int16) row["colid"];
                spsTableInfo.colorder   = (Int16) row["colorder"];
                spsTableInfo.xoffset    = (Int16) row["xoffset"];
                spsTableInfo.status     = (byte) row["status"];
                spsTableInfo.type       = (byte) row["type"];
                // bIsNull starts at 0 and is not read anywhere in this class.
                spsTableInfo.bIsNull    = 0;
                spsTableInfo.isNullable = (int)row["isNullable"];
                spsTableInfo.length     = (Int16) row["length"];
                spsTableInfo.offset     = (Int16) row["offset"];

                // Extra Values needed
                spsTableInfo.xtype      = (byte) row["xtype"];

                // Find KeyIndex
                spsTableInfo.KeyIndex = GetIndexKeyNo(spsTableInfo.colid);

                spsTableList.Add(spsTableInfo);
            }
        }

        // Get table Key information from SQL
        private void GetTableKeyInfo(string tableName)
        {
            // Fills spsIndexInfoList with the key columns of the table's clustered index only, in
            // key order.
            Console.WriteLine("                        SpsTableInfo::GetTableKeyInfo(\"{0}\")", tableName);
            SqlDataAdapter myCommand = new SqlDataAdapter();
            myCommand.TableMappings.Add("Table", "sysobjects");
            SqlCommand selectSQL = new SqlCommand(Get_TableKeyInfo_SqlStatement(), this._sqlConn);
            selectSQL.CommandType = CommandType.Text;
            selectSQL.Parameters.AddWithValue("@TableName", (object)tableName ?? DBNull.Value);
            myCommand.SelectCommand = selectSQL;

            DataSet myDataSet = new DataSet();
            myCommand.Fill(myDataSet);

            DataTable myDataTable = myDataSet.Tables[0];

            spsIndexInfoList = new ArrayList();
            foreach (DataRow row in myDataTable.Rows)
            {
                SpsIndexInfo spsIndexInfo = new SpsIndexInfo();
                spsIndexInfo.colid     = (Int16) row["colid"];
                spsIndexInfo.keyno     = (Int16) row["keyno"];
                spsIndexInfoList.Add(spsIndexInfo);
            }
        }
 
        // Find the key number of a column in the clustered index key list
        private Int16 GetIndexKeyNo(Int16 colid)
        { 
            // Linear search; the first entry with a matching colid wins. For keys {colid 3 → keyno
            // 1, colid 1 → keyno 2}, colid 1 returns 2 and colid 5 returns 0. A table with no
            // clustered index gives 0 for every column.
            foreach(SpsIndexInfo spsIndexInfo in this.spsIndexInfoList)
            {
                if (spsIndexInfo.colid == colid)
                    return spsIndexInfo.keyno;
            }
            return 0;
        }

        // Get table index information from SQL
        private void GetTableIndexInfo(string tableName)
        {
            // Fills spsIndexTableList with one entry per sysindexes row whose three page pointers
            // are all nonzero.
            Console.WriteLine("                        SpsTableInfo::GetTableIndexInfo(\"{0}\")", tableName);
            SqlDataAdapter myCommand = new SqlDataAdapter();
            myCommand.TableMappings.Add("Table", "sysobjects");
            SqlCommand selectSQL = new SqlCommand(Get_TableIndexInfo_SqlStatement(), this._sqlConn);
            selectSQL.CommandType = CommandType.Text;
            selectSQL.Parameters.AddWithValue("@TableName", (object)tableName ?? DBNull.Value);
            myCommand.SelectCommand = selectSQL;

            DataSet myDataSet = new DataSet();
            myCommand.Fill(myDataSet);

            spsIndexTableList = new ArrayList();
            DataTable myDataTable = myDataSet.Tables[0];
            foreach (DataRow row in myDataTable.Rows)
            {
                SpsIndexTable spsIndexTable = new SpsIndexTable();
                spsIndexTable.table_name = tableName;
                // Each pointer is split into a 4-byte page number at offset 0 and a 2-byte file
                // number at offset 4, read in the machine's byte order. Bytes 50 00 00 00 01 00
                // read on a little-endian machine give page 0x50 and file 1. An array shorter than
                // six bytes makes the ToInt16 call throw.
                Byte[] FirstIAM          = (Byte[]) row["FirstIAM"];
                Byte[] first             = (Byte[]) row["first"];
                Byte[] root              = (Byte[]) row["root"];
                spsIndexTable.FirstIAMPage  = BitConverter.ToInt32(FirstIAM, 0);
                spsIndexTable.FirstIAMFile  = BitConverter.ToInt16(FirstIAM, 4);
                spsIndexTable.firstPage  = BitConverter.ToInt32(first, 0);
                spsIndexTable.firstFile  = BitConverter.ToInt16(first, 4);
                spsIndexTable.rootPage   = BitConverter.ToInt32(root, 0);
                spsIndexTable.rootFile   = BitConverter.ToInt16(root, 4);
                spsIndexTable.indid      = (Int16) row["indid"];
                spsIndexTable.dpages     = (Int32) row["dpages"];
                spsIndexTable.groupid    = (Int16) row["groupid"];
                spsIndexTable.keycnt     = (Int16) row["keycnt"];
                // indid 0, 1 and 255 get their own labels. Every other value is labelled as a
                // nonclustered index.
                switch (spsIndexTable.indid)
                {
                    case 0:
                        spsIndexTable.Description = "IAM Page";
                        break;
                    case 1:
                        spsIndexTable.Description = "Clustered Index";
                        break;
                    case 255:
                        spsIndexTable.Description = "Text/Image Data";
                        break;
                    default:
                        spsIndexTable.Description = "Nonclustered Index";
                        break;
                }
                spsIndexTableList.Add(spsIndexTable);
            }
        }
        public void GetSpsTableInfo(String connString, string tableName, StreamWriter writer)
        {
            Console.WriteLine("                        SpsTableInfo::GetSpsTableInfo(\"{0}\")", tableName);
            // A new connection replaces any earlier one on each call. If Connect fails, nothing is
            // written to the writer and the lists keep their previous contents.
            _sqlConn     = new SqlConnection(connString);
            if (!Connect())
                return;

            // The key pass must come before the column pass so that KeyIndex can be resolved.
            GetTableIndexInfo(tableName);
            GetTableKeyInfo(tableName);
            GetTableColInfo(tableName);

            // Print Index Table Information
            Console.WriteLine("                        SpsTableInfo::GetSpsTableInfo(\"{0}\") Write Table Index information", tableName);
            int i = 0;
            foreach (SpsIndexTable spsIndexTable in this.spsIndexTableList)
            {
                // Each entry becomes a header line with a hex counter, tab-indented key=value
                // lines, and an end marker with the same counter. The counter restarts at 0 on
                // every call, so blocks from different tables in one file share index numbers.
                writer.WriteLine("iSPS_INDEX_TABLE=0x{0:x}", i);
                writer.WriteLine("\tszSPS_INDEX_TABLE_NAME=" + spsIndexTable.table_name);
                writer.WriteLine("\tiSPS_FIRST_IA_FILE=0x{0:x}", spsIndexTable.FirstIAMFile);
                writer.WriteLine("\tiSPS_FIRST_IA_PAGE=0x{0:x}", spsIndexTable.FirstIAMPage);
                writer.WriteLine("\tiSPS_FIRST_FILE=0x{0:x}", spsIndexTable.firstFile);
                writer.WriteLine("\tiSPS_FIRST_PAGE=0x{0:x}", spsIndexTable.firstPage);
                writer.WriteLine("\tiSPS_ROOT_FILE=0x{0:x}", spsIndexTable.rootFile);
                writer.WriteLine("\tiSPS_ROOT_PAGE=0x{0:x}", spsIndexTable.rootPage);
                writer.WriteLine("\tiSPS_INDID=0x{0:x}", spsIndexTable.indid);
                writer.WriteLine("\tiSPS_DPAGES=0x{0:x}", spsIndexTable.dpages);
                writer.WriteLine("\tiSPS_GROUPID=0x{0:x}", spsIndexTable.groupid);
                writer.WriteLine("iSPS_INDEX_TABLE_END=0x{0:x}", i);
                i++;
            }
            
            // Print Table Information
            Console.WriteLine("                        SpsTableInfo::GetSpsTableInfo(\"{0}\") Write Table information", tableName);
            {
                int j = 0;
                foreach (SpsTable spsTableInfo in this.spsTableList)
                {
                    writer.WriteLine("iSPS_TABLE=0x{0:x}", j);
                    writer.WriteLine("\tszSPS_TABLE_NAME=" + spsTableInfo.table_name);
                    writer.WriteLine("\tiSPS_COL_ID=0x{0:x}", spsTableInfo.colid);
                    writer.WriteLine("\tszSPS_COL_NAME=" + spsTableInfo.name);
                    writer.WriteLine("\tiSPS_COL_ORDER=0x{0:x}", spsTableInfo.colorder);
                    writer.WriteLine("\tiSPS_COL_XOFFSET=0x{0:x}", spsTableInfo.xoffset);
                    // offset comes from a sign-extended Int16, so a negative value also has
                    // nonzero upper bits. Offset 4 prints as 0x4. Offset -1 takes the first branch
                    // and prints 0xffffffff:ffffffff, low half first.
                    if (spsTableInfo.offset >> 32 != 0 )
                      writer.WriteLine("\tiSPS_COL_OFFSET=0x{0:x}:{1:x}", (Int32)spsTableInfo.offset, (Int32)(spsTableInfo.offset >> 32));
                    else
                      writer.WriteLine("\tiSPS_COL_OFFSET=0x{0:x}", (Int32)spsTableInfo.offset);
                    writer.WriteLine("\tiSPS_COL_STATUS=0x{0:x}", spsTableInfo.status);
                    writer.WriteLine("\tiSPS_COL_TYPE=0x{0:x}", spsTableInfo.type);
                    writer.WriteLine("\tiSPS_COL_XTYPE=0x{0:x}", spsTableInfo.xtype);
                    writer.WriteLine("\tiSPS_COL_NULABLE=0x{0:x}", spsTableInfo.isNullable);
                    writer.WriteLine("\tiSPS_COL_LENG=0x{0:x}", spsTableInfo.length);
                    writer.WriteLine("\tiSPS_KEY_INDEX=0x{0:x}", spsTableInfo.KeyIndex);
                    writer.WriteLine("iSPS_TABLE_END=0x{0:x}", j);
                    j++;
                }
                // Disconnect is reached only on the path where Connect succeeded and both loops
                // finished.
                Disconnect();
            }
        }

        public static void GetSpsDatabaseInfo(string databaseName, string fileName)
        {
            Console.WriteLine("\nSpsTableInfo::GetSpsDatabaseInfo(\"{0}\", \"{1}\")", databaseName, fileName);
            // Writes the AllDocStreams blocks and then the AllDocs blocks into one file, using
            // StreamWriter's default encoding.
            string connString            = GetConnectionString(databaseName);
            StreamWriter writer          = new StreamWriter(fileName);
            SpsTableInfo spsTableInfo    = new SpsTableInfo();
            spsTableInfo.GetSpsTableInfo(connString, "AllDocStreams", writer);
            spsTableInfo.GetSpsTableInfo(connString, "AllDocs", writer);
            writer.Close();
        }

        public static void GetSpsDatabaseInfo2(
            string dsn, 
            string databaseName, 
            bool hasDocStreams,
            ArrayList siteMapList, 
            bool UseHostHeader,
            string fileName)
        {
            Console.WriteLine("\n");
            Console.WriteLine("                    SpsTableInfo::GetSpsDatabaseInfo2(\"{0}\", \"{1}\", \"{2}\")", dsn, databaseName, fileName);
            // Plain concatenation: dsn must already end in a form where appending the database
            // name and ';' completes a valid connection string.
            string connString            = dsn + databaseName + ";";
            // Little-endian UTF-16 with no byte-order mark. FileMode.Create truncates an existing
            // file, and FileShare.None blocks other opens until Close.
            UnicodeEncoding unicodeEncoding = new UnicodeEncoding(false, false);
            FileStream fileStream        = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None);
            StreamWriter writer          = new StreamWriter(fileStream, unicodeEncoding);
            SpsTableInfo spsTableInfo    = new SpsTableInfo();
            // Output order is the AllDocStreams blocks (only when hasDocStreams), then site-map
            // blocks, then the flags block, then AllDocs or Docs. hasDocStreams chooses between
            // the AllDocStreams/AllDocs pair and the single Docs table.
            if (hasDocStreams)
                spsTableInfo.GetSpsTableInfo(connString, "AllDocStreams", writer);
            
            // Print Site Map Information
            Console.WriteLine("                    SpsTableInfo::GetSpsDatabaseInfo2(...) Write siteMap");
            int i = 0;
            // The foreach casts each element to SPSSiteMap, so an element of any other type throws
            // InvalidCastException.
            foreach(SPSSiteMap spsSiteMap in siteMapList)
            {
                writer.WriteLine("iSPS_SITE_TABLE=0x{0:x}", i);
                writer.WriteLine("\tszSPS_VIRTUALSERVERID=" + spsSiteMap.ApplicationId);
                writer.WriteLine("\tszSPS_DATABASEID=" + spsSiteMap.DatabaseId);
                writer.WriteLine("\tszSPS_SITEID=" + spsSiteMap.Id);
                writer.WriteLine("\tszSPS_URLPATH=" + spsSiteMap.Path);
                // Booleans are written as 0x1 or 0x0, matching the hex format of the other numeric
                // fields.
                writer.WriteLine("\tiSPS_HOSTHEADERISSITENAME=0x{0:x}", spsSiteMap.HostHeaderIsSiteName ? 1 : 0);
                writer.WriteLine("iSPS_SITE_TABLE_END =0x{0:x}", i);
                i++;
            }

            // Print Flag
            Console.WriteLine("                    SpsTableInfo::GetSpsDatabaseInfo2(...) Write flag");
            writer.WriteLine("iSPS_FLAGS_START=0x0");
            writer.WriteLine("\tiSPS_HOSTED_MODE=0x{0:x}", UseHostHeader ? 1 : 0);
            writer.WriteLine("iSPS_FLAGS_END=0x0");

            if (hasDocStreams)
                spsTableInfo.GetSpsTableInfo(connString, "AllDocs", writer);
            else
                spsTableInfo.GetSpsTableInfo(connString, "Docs", writer);
            writer.Close();
        }


        // SQL statement for Database Table Column Information
        private static string  Get_TableCollInfo_SqlStatement()
        {
            // A single batch: it resolves the table's object id by name, then lists that object's
            // columns. The ORDER BY colid gives spsTableList its order.
            return "DECLARE @DB_ID int "
				+ "select @DB_ID = id from sysobjects where name = @TableName "
				+ "select colid, name, colorder, xoffset, status, type, isnullable, length, offset, xtype from syscolumns "
				+ "where id  = @DB_ID "
				+ "order by colid asc ";

        }
        
        // SQL statement for Database Table Index Information
        private static string Get_TableIndexInfo_SqlStatement()
        {
            // The nonzero filter on all three pointers drops rows that have no allocated pages, so
            // the byte decoding above only sees populated pointers.
            return  "DECLARE @DB_ID int "
				+ "select @DB_ID = id from sysobjects where name = @TableName "
				+ "select FirstIAM, first, root, indid, dpages, groupid, keys, keycnt "
				+ "from sysindexes "
				+ " where sysindexes.id = @DB_ID "
                + "AND FirstIAM <> 0 AND first <> 0 AND root <> 0 ";
        }

        // SQL statement for Database Table Key Information
        private static string Get_TableKeyInfo_SqlStatement()
        {
			// indid = 1 limits the result to the clustered index, and ordering by keyno gives the
			// key columns in key order.
			return  "DECLARE @DB_ID int "
				  + "select @DB_ID = id from sysobjects where name = @TableName "
				  + "select * from sysindexkeys "
				  + "where sysindexkeys.id = @DB_ID and indid = 1 "
				  + "order by keyno asc ";
        }
    }
}
