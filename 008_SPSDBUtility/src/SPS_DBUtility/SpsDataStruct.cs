/*
 * Plain value types that carry SQL Server catalog metadata for one table between the query code
 * and the output writer. SpsTableInfo fills SpsTable from syscolumns, SpsIndexInfo from
 * sysindexkeys and SpsIndexTable from sysindexes, one struct per result row.
 */
using System;
using System.Text;              // For StringBuilder

namespace SPS_DBUtility
{
    /// <summary>
    /// One column of a table, built from a syscolumns row; KeyIndex is the column's key number in
    /// the clustered index, or 0 when the column is not part of that key.
    /// </summary>
    public struct SpsTable
    {
        public string    table_name;
        public Int16     colid;
        public string    name;
        public Int64     colorder;
        public Int64     xoffset;
        public Int64     offset;
        public Int64     status;
        public Int64     xtype;
        public Int64     type;
        public Int64     isNullable;
        public Int64     length;
        public string    Data;
        public Int64     cbData;
        public Int64     BLOBfile;
        public Int64     BLOBPage;
        public Int64     BLOBSlot;
        public UInt32    TextTimeStamp;
        public Int32     bIsNull;
        public Int16     KeyIndex;
    }
    
    public struct SpsIndexKey
    {
        public Int16  colid;
        public string name;
        public Int64  colorder;
        public Int64  xoffset;
        public Int64  status;
        public Int64  type;
        public Int64  length;
        public bool   SearchParameter;    
        public Int32  bIsNull;
        public string Data;
    }
    /// <summary>
    /// Pairs a column id with its position (keyno, starting at 1) in the clustered index key.
    /// </summary>
    public struct SpsIndexInfo
    {
        public Int16   colid;
        public Int16   keyno;
    }

    /// <summary>
    /// The file and page fields come in pairs, each decoded from one six-byte page pointer: a
    /// 4-byte page number followed by a 2-byte file number.
    /// </summary>
    public struct SpsIndexTable
    {
        public string table_name;
        public Int64  FirstIAMFile;
        public Int64  FirstIAMPage;
        public Int64  firstFile;
        public Int64  firstPage;
        public Int64  rootFile;
        public Int64  rootPage;
        public Int64  indid;
        public Int64  dpages;
        public Int64  groupid;
        public Int64  keycnt;
        public string Description;
    }
    public enum SharePointVersion
    {
        SP2003,
        SP2007,
        SP2010,
        Unknown,
    }
}
