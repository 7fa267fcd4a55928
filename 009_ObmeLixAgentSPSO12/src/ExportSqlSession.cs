/*
 * Reads records and file content from a content database over the connection held by the
 * SqlSession base, and creates directories through one stored procedure. Most query methods first
 * call GenerateSelectSqlCmd to get a format string with numbered placeholders, then fill it with
 * string.Format using literal column and table names. They bind caller values as named parameters
 * on a command from CreateSqlCommand and map the first or every returned row into a record object.
 * Readers are disposed in finally or using blocks, except in the stream methods and
 * GetWebNavStructure, which hand an open reader to the caller. ReadDocRecord and ReadWebRecord are
 * shared row mappers, and GetDocs feeds the path-based content lookups.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

using System.Data.SqlClient;
using System.Data.Common;

using System.Data;

namespace ObmeLix.Agent.SPSO12
{
    /// <summary>
    /// Session class for the query methods below; each DocRecord and DLRWeb it builds holds a
    /// reference back to this session.
    /// </summary>
    public class ExportSqlSession : SqlSession
    {
        /// <summary>
        /// Both constructors only forward their argument to the SqlSession base; this class
        /// declares no fields of its own.
        /// </summary>
        public ExportSqlSession( string connStr )
            : base( connStr )
        {
        }

        public ExportSqlSession( SqlConnInfo sqlConnInfo )
            : base( sqlConnInfo )
        {
        }



        private string GenerateSelectSqlCmd( int selectColNum, params string[] argNames )
        {
            StringBuilder sb = new StringBuilder( 256 );
            sb.Append( "select " );
            for ( int i = 0 ; i < selectColNum ; i++ )
            {
                sb.Append( "{" + i.ToString() + "}" );
                if ( i != selectColNum - 1 ) sb.Append( ',' );
                sb.Append( ' ' );
            }

            // The table placeholder number equals selectColNum because the column placeholders use
            // 0 through selectColNum - 1.
            sb.Append( "from {" + selectColNum + "}" );
            if ( argNames.Length > 0 )
            {
                sb.Append( " where " );
                // Where-clause column placeholders start right after the table's; for selectColNum
                // 1 the first one is {2}.
                int offset = selectColNum + 1;
                for ( int i = 0 ; i < argNames.Length ; i++ )
                {
                    sb.Append( '{' + ( offset + i ).ToString() + "}=" );
                    // Parameter names are appended verbatim into text that later passes through
                    // string.Format, so a name containing a brace would make that format call
                    // fail.
                    sb.Append( argNames[i] );
                    if ( i != argNames.Length - 1 ) sb.Append( " and " );
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Maps the current row of a Docs query into a DocRecord; the reader must already be
        /// positioned by Read. DirName, LeafName, the two times, UIVersionString, the Guid columns,
        /// Level, SetupPathVersion and IsCurrentVersion are cast without a NULL check and throw
        /// InvalidCastException on NULL. Level and SetupPathVersion are unboxed as byte, so those
        /// columns must come back as tinyint. ListId, DoclibRowId, SetupPath, MetaInfo,
        /// SetupPathUser and CheckinComment map NULL to null.
        /// </summary>
        private DocRecord ReadDocRecord( SqlDataReader sdr )
        {
            DocRecord doc = new DocRecord();
            doc.DB = this;
            doc.DirName = (string)sdr["DirName"];
            doc.LeafName = (string)sdr["LeafName"];
            doc.ListId = ( DBNull.Value == sdr["ListId"] ) ? (Nullable<Guid>)null : (Guid)sdr["ListId"];
            doc.DoclibRowId = ( DBNull.Value == sdr["DoclibRowId"] ) ? (Nullable<int>)null : (int)sdr["DoclibRowId"];
            doc.TimeCreated = (DateTime)sdr["TimeCreated"];
            doc.TimeLastModified = (DateTime)sdr["TimeLastModified"];
            doc.UIVersionString = (string)sdr["UIVersionString"];
            doc.WebId = (Guid)sdr["WebId"];
            doc.SiteId = (Guid)sdr["SiteId"];
            doc.ParentId = (Guid)sdr["ParentId"];
            doc.Id = (Guid)sdr["Id"];
            doc.Level = (byte)sdr["Level"];
            doc.SetupPath = ( DBNull.Value == sdr["SetupPath"] ) ? null : (string)sdr["SetupPath"];
            doc.MetaInfo = ( DBNull.Value == sdr["MetaInfo"] ) ? null : (byte[])sdr["MetaInfo"];
            doc.SetupPathUser = ( sdr["SetupPathUser"] is DBNull ) ? null : (string)sdr["SetupPathUser"];
            doc.SetupPathVersion = (byte)sdr["SetupPathVersion"];
            doc.CheckinComment = (object)sdr["CheckinComment"] == (object)DBNull.Value ? null : (string)sdr["CheckinComment"];
            doc.IsCurrentVersion = (bool)sdr["IsCurrentVersion"];
            // Dirty reads NULL as false; otherwise Convert.ToBoolean accepts a bit or a number,
            // with any nonzero number read as true.
            doc.Dirty = ( DBNull.Value != sdr["Dirty"] ) && Convert.ToBoolean( sdr["Dirty"] );

            return doc;
        }



        internal DocRecord GetLastMajorVerDoc( Guid siteId, string dirName, string leafName )
        {
            // argCnt is the number of select columns, not of parameters; "*" fills the single
            // column slot.
            int argCnt = 1;
            string selectSqlCmdText = GenerateSelectSqlCmd( argCnt, "@siteId", "@dirName", "@leafName", "@level" );
                
                
            // The where-column names must follow the same order as the parameter names given to
            // GenerateSelectSqlCmd, because each placeholder is paired with the parameter at the
            // same position.
            string selectSqlCmd = string.Format( selectSqlCmdText, "*", "Docs", "SiteId", "DirName", "LeafName", "Level" );

            SqlCommand sc = this.CreateSqlCommand( selectSqlCmd );
            sc.Parameters.AddWithValue( "@siteId", siteId );
            sc.Parameters.AddWithValue( "@dirName", dirName );
            sc.Parameters.AddWithValue( "@leafName", leafName );
            // Level is fixed at 1 here, and the error message below repeats that constant.
            sc.Parameters.AddWithValue( "@level", 1 );

            SqlDataReader sdr = sc.ExecuteReader();
            try
            {
                // The first row is mapped before the second Read, because Read advances the reader
                // and the first row's values are gone after it; a true result from that second
                // Read means a duplicate.
                bool found = sdr.Read();
                DocRecord docRecord = found ? ReadDocRecord( sdr ) : null;
                if ( !found || sdr.Read() )
                {
                    string errorInfo = string.Format( "Doc is not sole. SiteId: {0}, DirName: {1}, LeafName: {2}, Level: {3}",
                                                        siteId, dirName, leafName, 1 );
                    throw new DLException( errorInfo );
                }
                return docRecord;
            }
            finally
            {
                // Disposing in finally closes the reader even when DLException is thrown, so no
                // open reader is left on the session's connection.
                if ( sdr != null ) ( (IDisposable)sdr ).Dispose();
            }
        }

        /// <summary>
        /// Returns the Docs row flagged IsCurrentVersion for the path, or null if none. Unlike
        /// GetLastMajorVerDoc it does not check for further matches: only the first row returned is
        /// mapped.
        /// </summary>
        internal DocRecord GetCurVersionDoc( Guid siteId, string dirName, string leafName )
        {
            int argCnt = 1;
            string selectSqlCmdText = GenerateSelectSqlCmd( argCnt, "@siteId", "@dirName", "@leafName", "@isCurVersion" );


            string selectSqlCmd = string.Format( selectSqlCmdText, "*", "Docs", "SiteId", "DirName", "LeafName", "IsCurrentVersion" );

            SqlCommand sc = this.CreateSqlCommand( selectSqlCmd );
            sc.Parameters.AddWithValue( "@siteId", siteId );
            sc.Parameters.AddWithValue( "@dirName", dirName );
            sc.Parameters.AddWithValue( "@leafName", leafName );
            sc.Parameters.AddWithValue( "@isCurVersion", true );

            SqlDataReader sdr = sc.ExecuteReader();
            try
            {
                if ( sdr.Read() )
                    return ReadDocRecord( sdr );
                else
                    return null;
            }
            finally
            {
                if ( sdr != null ) ( (IDisposable)sdr ).Dispose();
            }
        }

        /// <summary>
        /// Returns every Docs row for the path in whatever order the server returns them, since the
        /// query has no order by; the list is empty when nothing matches. The path-based content
        /// methods pick from this list by position.
        /// </summary>
        internal List<DocRecord> GetDocs( Guid siteId, string dirName, string leafName )
        {
            int argCnt = 1;
            string selectSqlCmdText = GenerateSelectSqlCmd( argCnt, "@siteId", "@dirName", "@leafName" );

            string selectSqlCmd = string.Format( selectSqlCmdText, "*", "Docs", "SiteId", "DirName", "LeafName" );

            SqlCommand sc = this.CreateSqlCommand( selectSqlCmd );
            sc.Parameters.AddWithValue( "@siteId", siteId );
            sc.Parameters.AddWithValue( "@dirName", dirName );
            sc.Parameters.AddWithValue( "@leafName", leafName );

            List<DocRecord> docList = new List<DocRecord>();

            SqlDataReader sdr = sc.ExecuteReader();
            try
            {
                while ( sdr.Read() )
                {
                    DocRecord doc = ReadDocRecord( sdr );
                    docList.Add( doc );
                }
            }
            finally
            {
                if ( sdr != null ) ( (IDisposable)sdr ).Dispose();
            }

            return docList;
        }

        /// <summary>
        /// Builds a relative URL from the DirName and LeafName of the document with the given site,
        /// web and Id. Two select columns make the table {2} and the where columns {3} through {5}.
        /// No match gives string.Empty.
        /// </summary>
        internal string GetDocUrl( Guid siteId, Guid webId, Guid docId )
        {
            int argCnt = 2;
            string selectSqlCmdText = GenerateSelectSqlCmd( argCnt, "@SiteId", "@WebId", "@DocId" );


            string selectSqlCmd = string.Format( selectSqlCmdText, "DirName", "LeafName", "Docs", "SiteId", "WebId", "Id" );

            SqlCommand sc = this.CreateSqlCommand( selectSqlCmd );
            sc.Parameters.AddWithValue( "@SiteId", siteId );
            sc.Parameters.AddWithValue( "@WebId", webId );
            sc.Parameters.AddWithValue( "@DocId", docId );

            string url = string.Empty;
            SqlDataReader sdr = sc.ExecuteReader();
            try
            {
                if ( sdr.Read() )
                {
                    string dirName = (string)sdr["DirName"];
                    string leafName = (string)sdr["LeafName"];
                    // An empty DirName yields just the leaf name; otherwise the two are joined
                    // with a slash, so "lib/sub" and "a.txt" give "lib/sub/a.txt".
                    if ( string.IsNullOrEmpty( dirName ) )
                        url = leafName;
                    else
                        url = dirName + '/' + leafName;
                }
            }
            finally
            {
                if ( sdr != null ) ( (IDisposable)sdr ).Dispose();
            }

            return url;
        }

        /// <summary>
        /// Reads FullUrl and Id from #ExportObjects, or returns null when no row has the Id. SQL
        /// Server treats a table name starting with # as a local temporary table visible only to
        /// the connection that created it, so this works only on the connection where that table
        /// was created.
        /// </summary>
        internal ExportObject GetExportObjectRecord( Guid id )
        {
            int argCnt = 1;
            string selectSqlCmdText = GenerateSelectSqlCmd( argCnt, "@Id" );

            string selectSqlCmd = string.Format( selectSqlCmdText, "*", "#ExportObjects", "Id" );

            SqlCommand sc = this.CreateSqlCommand( selectSqlCmd );
            sc.Parameters.AddWithValue( "@Id", id );

            ExportObject row = null;
            SqlDataReader sdr = sc.ExecuteReader();
            try
            {
                if ( sdr.Read() )
                {
                    row = new ExportObject();
                    row.Url = (string)sdr["FullUrl"];
                    row.Id = (Guid)sdr["Id"];
                }
            }
            finally
            {
                if ( sdr != null ) ( (IDisposable)sdr ).Dispose();
            }

            return row;
        }

        /// <summary>
        /// Finds the UserInfo row whose tp_Login equals loginName and returns a DLRUser carrying
        /// only its tp_ID. It returns null when none matches, and uses only the first row if
        /// several match.
        /// </summary>
        internal DLRUser GetUserByLogin( string loginName )
        {
            int argCnt = 1;
            string selectSqlCmdText = GenerateSelectSqlCmd( argCnt, "@loginName" );

            string selectSqlCmd = string.Format( selectSqlCmdText, "tp_ID", "UserInfo", "tp_Login" );

            SqlCommand sc = this.CreateSqlCommand( selectSqlCmd );
            sc.Parameters.AddWithValue( "@loginName", loginName );

            DLRUser row = null;
            SqlDataReader sdr = sc.ExecuteReader();
            try
            {
                if ( sdr.Read() )
                {
                    row = new DLRUser();
                    row.ID = (int)sdr["tp_ID"];
                }
            }
            finally
            {
                if ( sdr != null ) ( (IDisposable)sdr ).Dispose();
            }

            return row;
        }


        /// <summary>
        /// Chooses which Docs row for the path supplies content. When there is exactly one row, or
        /// the first row already has the requested level and is not Dirty, the first row is used
        /// with the requested level; otherwise the second row is used with its own Level. Example:
        /// rows [Level 2, Level 1] with level 1 requested fail the test on row 0, so row 1 is read
        /// at Level 1. With no rows, docList[0] throws ArgumentOutOfRangeException, and with two or
        /// more rows the choice follows the server's row order.
        /// </summary>
        internal byte[] GetFileContAsByteArray( Guid siteId, string dirName, string leafName, int level )
        {
            List<DocRecord> docList = this.GetDocs( siteId, dirName, leafName );

            // In the single-row branch the requested level is passed even if docList[0].Level
            // differs, so the content query can find no row and return null.
            if ( 1 == docList.Count || ( docList[0].Level == level && !docList[0].Dirty ) )
                return this.GetFileContAsByteArray( docList[0].Id, docList[0].SiteId, level );

            return this.GetFileContAsByteArray( docList[1].Id, docList[1].SiteId, docList[1].Level );
        }

        /// <summary>
        /// Uses the same row choice as the byte-array overload above, but returns a stream that
        /// wraps a still-open reader instead of a loaded array.
        /// </summary>
        internal Stream GetFileContAsStream( Guid siteId, string dirName, string leafName, int level )
        {
            List<DocRecord> docList = this.GetDocs( siteId, dirName, leafName );

            if ( 1 == docList.Count || ( docList[0].Level == level && !docList[0].Dirty ) )
                return this.GetFileContAsStream( docList[0].Id, docList[0].SiteId, level );

            return this.GetFileContAsStream( docList[1].Id, docList[1].SiteId, docList[1].Level );
        }

        /// <summary>
        /// Executes the content query with SequentialAccess, which lets the large Content value be
        /// read in pieces instead of loading the whole row. Size at ordinal 0 is read first,
        /// because sequential access only allows columns in increasing ordinal order. Then the
        /// reader, column ordinal 1 and that size go to DBColumnStream. On success the reader is
        /// not closed here, because the stream keeps using it.
        /// </summary>
        internal Stream GetFileContAsStream( Guid id, Guid siteId, int level )
        {
            SqlCommand cmd = this.PrepareGetFileContCmd( id, siteId, level );
            SqlDataReader sdr = cmd.ExecuteReader( CommandBehavior.SequentialAccess );

            if ( sdr.Read() )
                return new DBColumnStream( sdr, 1, sdr.GetInt32( 0 ) );

            // Closing happens only on the no-row path, where no stream takes the reader; null
            // tells the caller nothing matched.
            sdr.Close();
            return null;
        }

        private SqlCommand PrepareGetFileContCmd( Guid id, Guid siteId, int level )
        {
            int argCnt = 2;
            string selectSqlCmdText = GenerateSelectSqlCmd( argCnt, "@Id", "@siteId", "@level" );

            string selectSqlCmd = string.Format( selectSqlCmdText, "Size", "Content", "DocStreams", "Id", "SiteId", "Level" );

            SqlCommand sc = this.CreateSqlCommand( selectSqlCmd );
            sc.Parameters.AddWithValue( "@Id", id );
            sc.Parameters.AddWithValue( "@siteId", siteId );
            sc.Parameters.AddWithValue( "@level", level );

            return sc;
        }
        
        /// <summary>
        /// Loads the whole Content value of the matching DocStreams row into memory with default
        /// access, or returns null when no row matches. A NULL Content throws InvalidCastException
        /// on the array cast.
        /// </summary>
        internal byte[] GetFileContAsByteArray( Guid id, Guid siteId, int level )
        {
            SqlCommand cmd = this.PrepareGetFileContCmd( id, siteId, level );

            Byte[] contBytes = null;
            using(SqlDataReader sdr = cmd.ExecuteReader())
            {
                if ( sdr.Read() )
                    contBytes = (Byte[])sdr[1];
            }

            return contBytes;
        }

        /// <summary>
        /// Version counterpart of GetFileContAsStream over AllDocVersions, filtered by Version
        /// instead of Level. The reader stays open inside the returned DBColumnStream; when no row
        /// matches, it is closed and null is returned.
        /// </summary>
        internal Stream GetFileVersionContAsStream( Guid id, Guid siteId, int version )
        {
            SqlCommand cmd = this.PrepareGetFileVersionContCmd( id, siteId, version );
            SqlDataReader sdr = cmd.ExecuteReader( CommandBehavior.SequentialAccess );

            if ( sdr.Read() )
                return new DBColumnStream( sdr, 1, sdr.GetInt32( 0 ) );

            sdr.Close();
            return null;
        }

        private SqlCommand PrepareGetFileVersionContCmd( Guid id, Guid siteId, int version )
        {
            int argCnt = 2;
            string selectSqlCmdText = GenerateSelectSqlCmd( argCnt, "@Id", "@siteId", "@version" );

            string selectSqlCmd = string.Format( selectSqlCmdText, "Size", "Content", "AllDocVersions", "Id", "SiteId", "Version" );

            SqlCommand sc = this.CreateSqlCommand( selectSqlCmd );
            sc.Parameters.AddWithValue( "@Id", id );
            sc.Parameters.AddWithValue( "@siteId", siteId );
            sc.Parameters.AddWithValue( "@version", version );

            return sc;
        }

        /// <summary>
        /// Whole-array counterpart of GetFileVersionContAsStream; returns null when no version row
        /// matches, and a NULL Content throws on the cast.
        /// </summary>
        internal byte[] GetFileVersionContAsByteArray( Guid id, Guid siteId, int version )
        {
            SqlCommand cmd = this.PrepareGetFileVersionContCmd( id, siteId, version );

            Byte[] contBytes = null;
            using(SqlDataReader sdr = cmd.ExecuteReader())
            {
                if ( sdr.Read() )
                    contBytes = (Byte[])sdr[1];
            }

            return contBytes;
        }
        
        
        /// <summary>
        /// Reads one Lists row by tp_ID and tp_WebId into a DLRList, or returns null if none. With
        /// eleven select columns, placeholders {0} to {10} take the column names, {11} takes Lists,
        /// and {12} and {13} take the where columns. That is why tp_ID and tp_WebId appear twice in
        /// the format arguments.
        /// </summary>
        internal DLRList GetListRecord( Guid listId, Guid webId )
        {
            int argCnt = 11;
            string selectSqlCmdText = GenerateSelectSqlCmd( argCnt, "@listId", "@webId" );

            string selectSqlCmd = string.Format(selectSqlCmdText , "tp_ID", "tp_WebId", "tp_RootFolder", "tp_Author", "tp_ContentTypes", "tp_Fields", "tp_ServerTemplate", "tp_BaseType", "tp_Title", "tp_Description", "tp_FeatureId", "Lists", "tp_ID", "tp_WebId" );

            SqlCommand sc = this.CreateSqlCommand( selectSqlCmd );
            sc.Parameters.AddWithValue( "@listId", listId );
            sc.Parameters.AddWithValue( "@webId", webId );

            DLRList row = null;
            SqlDataReader sdr = sc.ExecuteReader();
            try
            {
                if ( sdr.Read() )
                {
                    row = new DLRList();
                    row.Id = (Guid)sdr["tp_ID"];
                    row.WebId = (Guid)sdr["tp_WebId"];
                    row.RootFolderId = (Guid)sdr["tp_RootFolder"];

                    // A NULL tp_Author becomes a null Author; a NULL tp_ContentTypes leaves
                    // ContentTypes at the value a new DLRList starts with.
                    row.Author = ( DBNull.Value == sdr["tp_Author"] ) ? (Nullable<int>)null : (int)sdr["tp_Author"];

                    if ( sdr["tp_ContentTypes"] != DBNull.Value )
                        row.ContentTypes = (string)sdr["tp_ContentTypes"];
                    row.FieldsString = (string)sdr["tp_Fields"];
                    // Convert.ToInt32 accepts whatever integer width these columns come back as,
                    // whereas the direct unboxing casts elsewhere need the exact column type.
                    row.Type = Convert.ToInt32( sdr["tp_ServerTemplate"] );
                    row.BaseType = (ListBaseType)Convert.ToInt32(sdr["tp_BaseType"]);

                    // FeatureId is set to Guid.Empty first, so a NULL tp_FeatureId reads as
                    // Guid.Empty.
                    row.FeatureId = Guid.Empty;
                    if ( sdr["tp_FeatureId"] != DBNull.Value )
                        row.FeatureId = (Guid)sdr["tp_FeatureId"];
                    // Title and Description are cast without a NULL check, so a NULL in either
                    // throws InvalidCastException.
                    row.Title = (string)sdr["tp_Title"];
                    row.Description = (string)sdr["tp_Description"];
                }
            }
            finally
            {
                if ( sdr != null ) ( (IDisposable)sdr ).Dispose();
            }

            return row;
        }

        /// <summary>
        /// Maps the current Webs row into a DLRWeb bound to this session. Id is read by ordinal 0,
        /// so it depends on Id being the first column returned by select *; every other field is
        /// read by name. Optional columns are assigned only when non-NULL, leaving the DLRWeb
        /// default otherwise. Collation, Flags, WebTemplate, Author, TimeCreated and SiteId are
        /// cast directly, so they throw InvalidCastException on NULL, and Collation must come back
        /// as smallint.
        /// </summary>
        private DLRWeb ReadWebRecord( SqlDataReader sdr )
        {
            DLRWeb row = new DLRWeb(this);
            row = new DLRWeb(this);
            row.Id = sdr.GetGuid( 0 );
            // A slash is prepended to FullUrl, so "sub/team" becomes "/sub/team" and an empty
            // FullUrl becomes "/".
            row.Url = '/' + (string)sdr["FullUrl"];
            if ( sdr["ParentWebId"] != DBNull.Value )
                row.ParentId = (Guid)sdr["ParentWebId"];
            if ( sdr["Description"] != DBNull.Value )
                row.Description = (string)sdr["Description"];
            row.LocaleId = Convert.ToInt32( sdr["Locale"] );
            row.LanguageId = Convert.ToInt32( sdr["Language"] );
            row.TimeZoneId = Convert.ToInt32( sdr["TimeZone"] );
            // Time24 starts as false and is overwritten only when the column is non-NULL.
            row.Time24 = false;
            if ( sdr["Time24"] != DBNull.Value )
                row.Time24 = Convert.ToBoolean( sdr["Time24"] );
            if ( sdr["CalendarType"] != DBNull.Value )
                row.CalendarType = Convert.ToInt32( sdr["CalendarType"] );
            if ( sdr["AdjustHijriDays"] != DBNull.Value) 
                row.AdjustHijriDays = Convert.ToInt32( sdr["AdjustHijriDays"] );
            row.Collation = (short)sdr["Collation"];
            if ( sdr["AltCalendarType"] != DBNull.Value )
                row.AltCalendarType = Convert.ToInt32( sdr["AltCalendarType"] );
            if ( sdr["WorkDays"] != DBNull.Value ) 
                row.WorkDays = Convert.ToInt32( sdr["WorkDays"] );
            if ( sdr["AlternateHeaderUrl"] != DBNull.Value )
                row.AlternateHeaderUrl = (string)sdr["AlternateHeaderUrl"];
            row.ProvisionConfig = Convert.ToInt32( sdr["ProvisionConfig"] );
            row.Flags = (int)sdr["Flags"];
            if ( sdr["Title"] != DBNull.Value )
                row.Title = (string)sdr["Title"];
            row.WebTemplateId = (int)sdr["WebTemplate"];
            if ( sdr["AlternateCSSUrl"] != DBNull.Value )
                row.AlternateCssUrl = (string)sdr["AlternateCSSUrl"];
            if ( sdr["CustomizedCss"] != DBNull.Value )
                row.CustomizedCss = (string)sdr["CustomizedCss"];
            if ( sdr["CustomJSUrl"] != DBNull.Value )
                row.CustomJSUrl = (string)sdr["CustomJSUrl"];
            if ( sdr["SecurityProvider"] != DBNull.Value )
                row.SecurityProvider = (Guid)sdr["SecurityProvider"];
            row.Author = (int)sdr["Author"];
            row.TimeCreated = (DateTime)sdr["TimeCreated"];
            if ( sdr["MasterUrl"] != DBNull.Value )
                row.MasterUrl = (string)sdr["MasterUrl"];
            if ( sdr["CustomMasterUrl"] != DBNull.Value )
                row.CustomMasterUrl = (string)sdr["CustomMasterUrl"];
            if ( sdr["SiteLogoUrl"] != DBNull.Value )
                row.SiteLogoUrl = (string)sdr["SiteLogoUrl"];
            if ( sdr["SiteLogoDescription"] != DBNull.Value )
                row.SiteLogoDescription = (string)sdr["SiteLogoDescription"];
            if ( sdr["MetaInfo"] != DBNull.Value )
                row.MetaInfo = (byte[])sdr["MetaInfo"];
            row.SiteId = (Guid)sdr["SiteId"];
            if ( sdr["NavParentWebId"] != DBNull.Value )
                row.NavParentWebId = (Guid)sdr["NavParentWebId"];
            if ( sdr["WorkDayStartHour"] != DBNull.Value )
                row.WorkDayStartHour = Convert.ToInt32( sdr["WorkDayStartHour"] );
            if ( sdr["WorkDayEndHour"] != DBNull.Value )
                row.WorkDayEndHour = Convert.ToInt32( sdr["WorkDayEndHour"] );
            if ( sdr["RequestAccessEmail"] != DBNull.Value )
                row.RequestAccessEmail = Convert.ToString( sdr["RequestAccessEmail"] );

            return row;
        }
        
        /// <summary>
        /// Fetches one Webs row with select * and maps it through ReadWebRecord; returns null when
        /// no web has that Id.
        /// </summary>
        internal DLRWeb GetWeb( Guid id )
        {
            int argCnt = 1;
            string selectSqlCmdText = GenerateSelectSqlCmd( argCnt, "@id" );

            string selectSqlCmd = string.Format( selectSqlCmdText, "*", "Webs", "Id" );

            SqlCommand sc = this.CreateSqlCommand( selectSqlCmd );
            sc.Parameters.AddWithValue( "@id", id );

            SqlDataReader sdr = sc.ExecuteReader();
            try
            {
                if ( sdr.Read() )
                {
                    return ReadWebRecord( sdr );
                }
                else
                    return null;
            }
            finally
            {
                if ( sdr != null ) ( (IDisposable)sdr ).Dispose();
            }
        }

        /// <summary>
        /// Returns the ListId of the first ContentTypeUsage row matching site, web and content type
        /// id. ExecuteScalar yields null when no row matches and DBNull for a NULL ListId. The Guid
        /// cast throws in both cases, so this should only be asked for usages that exist.
        /// </summary>
        internal Guid GetListIdByContentTypeId( Guid siteId, Guid webId, byte[] contentTypeId )
        {
            int argCnt = 1;
            string selectSqlCmdText = GenerateSelectSqlCmd(argCnt , "@siteID", "@webId", "@contentTypeId");

            string selectSqlCmd = string.Format(selectSqlCmdText , "ListId", "ContentTypeUsage", "SiteId", "WebId", "ContentTypeId" );

            SqlCommand sc = this.CreateSqlCommand( selectSqlCmd );
            sc.Parameters.AddWithValue( "@siteId", siteId );
            sc.Parameters.AddWithValue( "@webId", webId );
            sc.Parameters.AddWithValue( "@contentTypeId", contentTypeId );


            object idVal = sc.ExecuteScalar();

            return (Guid)idVal;
        }



        /// <summary>
        /// Returns the site's RootWebId, mapping a NULL column to Guid.Empty. When no Sites row has
        /// that Id, ExecuteScalar returns null rather than DBNull, so the Guid cast throws
        /// NullReferenceException.
        /// </summary>
        internal Guid GetRootWebId( Guid siteId )
        {
            int argCnt = 1;
            string selectSqlCmdText = GenerateSelectSqlCmd( argCnt, "@siteId" );

            string selectSqlCmd = string.Format( selectSqlCmdText, "RootWebId", "Sites", "Id" );

            SqlCommand sc = this.CreateSqlCommand( selectSqlCmd );
            sc.Parameters.AddWithValue( "@siteId", siteId );

            object val = sc.ExecuteScalar();
            if ( DBNull.Value == val )
                return Guid.Empty;
            else
                return (Guid)val;
        }

        /// <summary>
        /// Lists the feature activations for a site and web, oldest first. Four select columns make
        /// Features {4} and the where columns {5} and {6}; the second string.Format appends "order
        /// by TimeActivated asc" to the finished text. A webId of Guid.Empty marks every returned
        /// feature as site-scoped, and any other value marks them all as web-scoped.
        /// </summary>
        internal List<DLRFeature> GetFeatures( Guid siteId, Guid webId )
        {
            int argCnt = 4;
            string selectSqlCmdText = GenerateSelectSqlCmd( argCnt, "@siteId", "@webId" );

            string selectSqlCmd = string.Format( selectSqlCmdText, "SiteId", "WebId", "FeatureId", "Properties", "Features", "SiteId", "WebId" );
            selectSqlCmd = string.Format( "{0} order by {1} asc", selectSqlCmd, "TimeActivated" );

            SqlCommand sc = this.CreateSqlCommand( selectSqlCmd );
            sc.Parameters.AddWithValue( "@siteId", siteId );
            sc.Parameters.AddWithValue( "@webId", webId );

            List<DLRFeature> rows = new List<DLRFeature>();
            SqlDataReader sdr = sc.ExecuteReader();
            try
            {
                SPObjectType type = (webId.Equals( Guid.Empty ) ? SPObjectType.Site : SPObjectType.Web);

                while ( sdr.Read() )
                {
                    string properties = null;
                    // A NULL Properties value is passed to DLRFeature as null.
                    if ( sdr["Properties"] != DBNull.Value )
                        properties = (string)sdr["Properties"];

                    DLRFeature row = new DLRFeature( (Guid)sdr["SiteId"], (Guid)sdr["WebId"], (Guid)sdr["FeatureId"], properties, type );
                    rows.Add( row );
                }
            }
            finally
            {
                if ( sdr != null ) ( (IDisposable)sdr ).Dispose();
            }

            return rows;
        }

        /// <summary>
        /// Looks up a content type's ResourceDir and Scope by site, class and content type id. On a
        /// match it writes both ref arguments and returns true; otherwise it returns false and
        /// leaves the caller's values unchanged. A NULL ResourceDir becomes null, while a NULL
        /// Scope throws InvalidCastException.
        /// </summary>
        internal bool GetContentType( Guid siteId, int iclass, byte[] contentTypeId, ref string resourceDir, ref string scope )
        {
            int argCnt = 2;
            string selectSqlCmdText = GenerateSelectSqlCmd( argCnt, "@SiteId", "@Class", "@ContentTypeId" );

            string selectSqlCmd = string.Format( selectSqlCmdText, "ResourceDir", "Scope", "ContentTypes", "SiteId", "Class", "ContentTypeId" );

            SqlCommand sc = this.CreateSqlCommand( selectSqlCmd );
            sc.Parameters.AddWithValue( "@SiteId", siteId );
            sc.Parameters.AddWithValue( "@Class", iclass );
            sc.Parameters.AddWithValue( "@ContentTypeId", contentTypeId );

            SqlDataReader sdr = sc.ExecuteReader();
            try
            {
                if ( sdr.Read() )
                {
                    resourceDir = ( sdr["ResourceDir"] is DBNull ) ? null : (string)sdr["ResourceDir"];
                    scope = (string)sdr["Scope"];
                    return true;
                }
            }
            finally
            {
                if ( sdr != null ) ( (IDisposable)sdr ).Dispose();
            }

            return false;
        }

        /// <summary>
        /// Collects the Definition of every ContentTypes row for a site and class. Rows whose
        /// Definition is NULL are skipped, so the list can be shorter than the number of matching
        /// rows, and it is empty when none match.
        /// </summary>
        internal List<string> GetContTypeDefinition( Guid siteId, int iclass )
        {
            int argCnt = 1;
            string selectSqlCmdText = GenerateSelectSqlCmd( argCnt, "@SiteId", "@Class" );

            string selectSqlCmd = string.Format( selectSqlCmdText, "Definition", "ContentTypes", "SiteId", "Class" );

            SqlCommand sc = this.CreateSqlCommand( selectSqlCmd );
            sc.Parameters.AddWithValue( "@SiteId", siteId );
            sc.Parameters.AddWithValue( "@Class", iclass );

            List<string> contTypeDefinitions = new List<string>();
            SqlDataReader sdr = sc.ExecuteReader();
            try
            {
                while ( sdr.Read() )
                {
                    if ( sdr[0] != DBNull.Value )
                        contTypeDefinitions.Add( sdr.GetString( 0 ) );
                }
            }
            finally
            {
                if ( sdr != null ) ( (IDisposable)sdr ).Dispose();
            }

            return contTypeDefinitions;
        }

        /// <summary>
        /// Single-type overload: returns the Definition for one content type id. It returns null
        /// when no row matches, because ExecuteScalar gives null and the as cast keeps it, and also
        /// when the column is NULL.
        /// </summary>
        internal string GetContTypeDefinition( Guid siteId, int iclass, byte[] contentTypeId )
        {
            int argCnt = 1;
            string selectSqlCmdText = GenerateSelectSqlCmd( argCnt, "@SiteId", "@Class", "@ContentTypeId" );

            string selectSqlCmd = string.Format( selectSqlCmdText, "Definition", "ContentTypes", "SiteId", "Class", "ContentTypeId" );

            SqlCommand sc = this.CreateSqlCommand( selectSqlCmd );
            sc.Parameters.AddWithValue( "@SiteId", siteId );
            sc.Parameters.AddWithValue( "@Class", iclass );
            sc.Parameters.AddWithValue( "@ContentTypeId", contentTypeId );


            object objText = sc.ExecuteScalar();
            if ( objText == DBNull.Value ) return null;

            return objText as String;
        }

        /// <summary>
        /// Returns a dictionary keyed by each Groups ID for the site, each ID mapped to a new empty
        /// DLRGroup; only the IDs come from the database. A repeated ID would make Dictionary.Add
        /// throw ArgumentException, and an empty dictionary means no groups matched.
        /// </summary>
        internal Dictionary<int, DLRGroup> GetSiteGroups( Guid siteId )
        {
            int argCnt = 1;
            string selectSqlCmdText = GenerateSelectSqlCmd( argCnt, "@siteId" );

            string selectSqlCmd = string.Format( selectSqlCmdText, "ID", "Groups", "SiteId" );

            SqlCommand sc = this.CreateSqlCommand( selectSqlCmd );
            sc.Parameters.AddWithValue( "@siteId", siteId );

            Dictionary<int, DLRGroup> siteGroups = null;
            SqlDataReader sdr = sc.ExecuteReader();
            try
            {
                siteGroups = new Dictionary<int, DLRGroup>();
                while ( sdr.Read() )
                {
                    int id = Convert.ToInt32( sdr["ID"] );
                    DLRGroup group = new DLRGroup();
                    siteGroups.Add( id, group );
                }
            }
            finally
            {
                if ( sdr != null ) ( (IDisposable)sdr ).Dispose();
            }

            return siteGroups;
        }

        /// <summary>
        /// Returns FullUrl for the web Id as stored, with no leading slash added, unlike
        /// ReadWebRecord. No matching row gives null, and a NULL FullUrl throws
        /// InvalidCastException on the string cast.
        /// </summary>
        internal string GetWebUrl( Guid id )
        {
            int argCnt = 1;
            string selectSqlCmdText = GenerateSelectSqlCmd( argCnt, "@id" );

            string selectSqlCmd = string.Format( selectSqlCmdText, "FullUrl", "Webs", "Id" );

            SqlCommand sc = this.CreateSqlCommand( selectSqlCmd );
            sc.Parameters.AddWithValue( "@id", id );


            string webUrl = (string)sc.ExecuteScalar();

            return webUrl;
        }
        
        /// <summary>
        /// Three select columns, so the table is {3}. The three columns are cast straight to int, so
        /// a NULL value there throws InvalidCastException.
        /// </summary>
        internal UserDataRecord GetUserData( int docLibRowId, Guid listId, string dirName, string leafName, int level )
        {
            // The five where columns fill {4} through {8}. Only the first matching row is used,
            // and null is returned when none matches; the Nullable wrappers below always hold a
            // value once their cast succeeds.
            int argCnt = 3;
            string selectSqlCmdText = GenerateSelectSqlCmd( argCnt, "@docLibRowId", "@listId", "@dirName", "@leafName", "@level" );

            string selectSqlCmd = string.Format( selectSqlCmdText, "tp_Author", "tp_Modified", "tp_ModerationStatus", "UserData", "tp_ID", "tp_ListId", "tp_DirName", "tp_LeafName", "tp_Level" );

            SqlCommand sc = this.CreateSqlCommand( selectSqlCmd );
            sc.Parameters.AddWithValue( "@docLibRowId", docLibRowId );
            sc.Parameters.AddWithValue( "@listId", listId );
            sc.Parameters.AddWithValue( "@dirName", dirName );
            sc.Parameters.AddWithValue( "@leafName", leafName );
            sc.Parameters.AddWithValue( "@level", level );

            UserDataRecord userData = null;
            SqlDataReader sdr = sc.ExecuteReader();
            try
            {
                if ( sdr.Read() )
                {
                    userData = new UserDataRecord();
                    userData.Author = new Nullable<int>( (int)sdr["tp_Author"] );
                    userData.Modified = new Nullable<int>( (int)sdr["tp_Modified"] );
                    userData.ModerationStatus = (int)sdr["tp_ModerationStatus"];
                }
            }
            finally
            {
                if ( sdr != null ) ( (IDisposable)sdr ).Dispose();
            }

            return userData;
        }

        /// <summary>
        /// Runs proc_GetWebNavStruct and returns its reader still open. Nothing here disposes it,
        /// so the caller owns the reader and must dispose it.
        /// </summary>
        internal SqlDataReader GetWebNavStructure( Guid siteId, Guid webId, bool isInherited )
        {
            SqlCommand sc = this.CreateSqlCommand( "proc_GetWebNavStruct " );
            sc.CommandType = CommandType.StoredProcedure;
            sc.Parameters.AddWithValue( "@SiteId", siteId );
            sc.Parameters.AddWithValue( "@WebId", webId );
            sc.Parameters.AddWithValue( "@Inherited", isInherited );

            return sc.ExecuteReader();
        }

        /// <summary>
        /// Reports whether a Roles row exists for the site, web and role id. It returns true only
        /// when ExecuteScalar gives a value that is neither null (no row) nor DBNull.
        /// </summary>
        internal bool HasRoleRecord( Guid siteId, Guid webId, int roleId )
        {
            int argCnt = 1;
            string selectSqlCmdText = GenerateSelectSqlCmd( argCnt, "@siteId", "@WebId", "@roleId" );

            string selectSqlCmd = string.Format( selectSqlCmdText, "WebId", "Roles", "SiteId", "WebId", "RoleId" );

            SqlCommand sc = this.CreateSqlCommand( selectSqlCmd );
            sc.Parameters.AddWithValue( "@siteId", siteId );
            sc.Parameters.AddWithValue( "@WebId", webId );
            sc.Parameters.AddWithValue( "@roleId", roleId );


            object val = sc.ExecuteScalar();
            return ( null != val && DBNull.Value != val );
        }

        /// <summary>
        /// Same existence test against Perms, matching RoleDefWebId to the given webId.
        /// </summary>
        internal bool HasRoleDefRecord( Guid siteId, Guid webId )
        {
            int argCnt = 1;
            string selectSqlCmdText = GenerateSelectSqlCmd( argCnt, "@siteId", "@webId" );

            string selectSqlCmd = string.Format( selectSqlCmdText, "RoleDefWebId", "Perms", "SiteId", "RoleDefWebId" );

            SqlCommand sc = this.CreateSqlCommand( selectSqlCmd );
            sc.Parameters.AddWithValue( "@siteId", siteId );
            sc.Parameters.AddWithValue( "@webId", webId );

            object val = sc.ExecuteScalar();
            return ( null != val && DBNull.Value != val );
        }

        /// <summary>
        /// Calls proc_CreateDir and returns its return value. A dirId or scopeIdOverride of
        /// Guid.Empty, and a doclibRowId of -1, are sent as DBNull, that is, SQL NULL. The dir
        /// name, leaf name and dir id are bound InputOutput, but only the already-exists bit and
        /// the return value are read back here.
        /// </summary>
        internal int CreateDir( Guid siteId, Guid webId, string parentDirName, string dirName, int dirLevel, bool addMinorVersion, int docFlags, int createDirFlags, int userId, Guid dirId, Guid scopeId, int doclibRowId, Guid scopeIdOverride, ref bool alreadyExists )
        {
            SqlCommand sc = this.CreateSqlCommand();

            sc.CommandText = "proc_CreateDir";
            sc.CommandType = CommandType.StoredProcedure;
            sc.Parameters.AddWithValue( "@DirSiteId", siteId );
            sc.Parameters.AddWithValue( "@DirWebId", webId );

            SqlParameter paramDirDirName = new SqlParameter( "@DirDirName", SqlDbType.NVarChar );
            paramDirDirName.Direction = ParameterDirection.InputOutput;
            paramDirDirName.Value = parentDirName;
            sc.Parameters.Add( paramDirDirName );

            SqlParameter paramDirLeafName = new SqlParameter( "@DirLeafName", SqlDbType.NVarChar );
            paramDirLeafName.Direction = ParameterDirection.InputOutput;
            paramDirLeafName.Value = dirName;
            sc.Parameters.Add( paramDirLeafName );

            sc.Parameters.AddWithValue( "@DirLevel", dirLevel );
            sc.Parameters.AddWithValue( "@AddMinorVersion", addMinorVersion );
            sc.Parameters.AddWithValue( "@DocFlags", docFlags );
            sc.Parameters.AddWithValue( "@CreateDirFlags", createDirFlags );
            sc.Parameters.AddWithValue( "@UserId", userId );

            SqlParameter paramDirId = new SqlParameter( "@DirId", SqlDbType.UniqueIdentifier );
            paramDirId.Direction = ParameterDirection.InputOutput;
            if ( dirId.Equals( Guid.Empty ) )
                paramDirId.Value = DBNull.Value;
            else
                paramDirId.Value = dirId;
            sc.Parameters.Add( paramDirId );

            SqlParameter paramScopeId = new SqlParameter( "@ScopeId", SqlDbType.UniqueIdentifier );
            paramScopeId.Direction = ParameterDirection.Output;
            if ( scopeId.Equals( Guid.Empty ) )
                paramScopeId.Value = null;
            else
                paramScopeId.Value = scopeId;
            sc.Parameters.Add( paramScopeId );


            if ( -1 == doclibRowId )
                sc.Parameters.AddWithValue( "@DoclibRowIdRequired", DBNull.Value );
            else
                sc.Parameters.AddWithValue( "@DoclibRowIdRequired", doclibRowId );

            sc.Parameters.AddWithValue( "@ScopeIdOverride", scopeIdOverride.Equals( Guid.Empty ) ? (object)DBNull.Value : scopeIdOverride );

            SqlParameter paramAlreadyExists = new SqlParameter( "@bAlreadyExists", SqlDbType.Bit );
            paramAlreadyExists.Direction = ParameterDirection.Output;
            sc.Parameters.Add( paramAlreadyExists );

            SqlParameter paramRetVal = new SqlParameter( "@ReturnValue", SqlDbType.Int );
            paramRetVal.Direction = ParameterDirection.ReturnValue;
            sc.Parameters.Add( paramRetVal );

            sc.ExecuteNonQuery();

            // Output and return parameters are filled only once the command has run, so they are
            // read after ExecuteNonQuery; a NULL bit counts as false.
            alreadyExists = ( DBNull.Value != paramAlreadyExists.Value ) && Convert.ToBoolean( paramAlreadyExists.Value );

            return (int)paramRetVal.Value;
        }

        /// <summary>
        /// Finds an owner user id for a document path. It first tries the author of the list that
        /// holds the Docs row, and if that yields nothing, the author of the web that holds it; -1
        /// means neither query found a non-NULL author. Example: a Docs row whose ListId is NULL
        /// matches nothing in the list join, so the web's Author is returned.
        /// </summary>
        internal int GetDocUserId( Guid siteId, string dirName, string leafName )
        {
            int ret = -1;

            ret = this.GetDocUserId( @"select l.tp_Author from Lists l inner join Docs d on l.tp_Id = d.ListId and l.tp_WebId = d.WebId where d.DirName = @DirName and d.LeafName = @LeafName and d.SiteId = @SiteId", siteId, dirName, leafName );

            if ( -1 == ret )
            {
                ret = this.GetDocUserId( @"select w.Author from Webs w inner join Docs d on w.Id = d.WebId and w.SiteId = @SiteId where d.DirName = @DirName and d.LeafName = @LeafName and d.SiteId = @SiteId", siteId, dirName, leafName );
            }

            return ret;
        }

        private int GetDocUserId( string cmdText, Guid siteId, string dirName, string leafName )
        {
            SqlCommand sc = this.CreateSqlCommand( cmdText );
            sc.Parameters.AddWithValue( "@SiteId", siteId );
            sc.Parameters.AddWithValue( "@DirName", dirName );
            sc.Parameters.AddWithValue( "@LeafName", leafName );

            SqlDataReader sdr = sc.ExecuteReader();
            try
            {
                if ( sdr.Read() && ( !sdr.IsDBNull( 0 ) ) )
                    return sdr.GetInt32( 0 );
            }
            finally
            {
                if ( sdr != null ) sdr.Dispose();
            }

            return -1;
        }
    }

}
