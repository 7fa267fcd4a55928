/*
 * Queries the archive for assets in two ways. The SearchAssetId overloads send an SQL statement to
 * the SOAP search service and read its paged SearchResults. One overload finds the first row whose
 * columns equal given values; the other lists up to 1000 IDs. The bulk path posts the statement as
 * XML to the REST bulk endpoint. The public BulkSearch streams rows one at a time to a callback,
 * while Search hands its input to MethodExecutor and _Search buffers the whole response, parses it
 * into per-column lists and exposes it as a cursor. The cursor state (searchResults, rowIndex,
 * colIndex) is shared, so callers run Search first and then call MoveNext before each
 * GetColumnValue.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml;
using System.Text;
using System.Net;
using System.Security.Cryptography;
using System.Xml.Serialization;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using DalvaVik.torbetec.SearchAPI;

namespace DalvaVik
{
    class CSearchAsset : CDalvaVik
    {
        /// <summary>
        /// This is a column-major result table. colName[k] is the name of the k-th selected column
        /// and values[k] holds that column's value for each row, so row r is values[k][r] across
        /// all k.
        /// </summary>
        internal class CSearchResults
        {
            public string[] colName;
            public List<object>[] values;
        }
        /// <summary>
        /// Page size for the SOAP searches. SearchAssetId asks for this many rows per call and
        /// advances its start offset by the same amount.
        /// </summary>
        const int REQUESTED_COUNT = 1000;
        private CSearchResults searchResults;
        /// <summary>
        /// Holds the column slot found by the latest GetColumnValue call. A name that matches no
        /// column leaves the previous slot in place.
        /// </summary>
        private int colIndex;
        /// <summary>
        /// This is the cursor row. It is -1 before the first MoveNext, so the first MoveNext lands
        /// on row 0, and ParseXML(int) resets it for each new result set.
        /// </summary>
        private int rowIndex = -1;
        /// <summary>
        /// Holds the raw response text; cleared at the start of each buffered bulk search.
        /// </summary>
        private StringBuilder responseString = new StringBuilder();
        /// <summary>
        /// Holds the text of the last status and errorCode elements read by ParseXML(int). The SOAP
        /// searches and the streaming BulkSearch never change these values.
        /// </summary>
        string searchStatus;
        string lastIRMErrorCode;

        public CSearchAsset(X509Certificate2 certificate, IWebProxy webProxy, string baseUrl)
            : base(certificate, webProxy, baseUrl)
        {
            searchStatus = "FAILURE";
            lastIRMErrorCode = "0";
        }

        // Get Methods
        public string SearchStatus
        {
            get { return this.searchStatus; }
        }
        public string LastIRMErrorCode
        {
            get { return this.lastIRMErrorCode; }
        }

        /// <summary>
        /// Searches the Asset ID 
        /// </summary>
        /// <param name="colNames">String array of names for search condition</param>
        /// <param name="sqlQueryCondition">Whole where condition for SQL statement</param>
        /// <param name="colValuesToMatch">String array of values for search condition</param>
        /// <param name="useTempAssetId">Flag to decide whether to return temporary asset ID of Asset ID</param>
        public string[] SearchAssetId(string[] colNames, string sqlQueryCondition, string[] colValuesToMatch, bool useTempAssetId)
        {
            // Holds a single slot. It is overwritten for every row examined; null is returned
            // when nothing matches.
            string[] assetIds = new string[1];

            // form sql
            string sqlQuery = "Select ";
            // The ID column is selected first. That way field[0] of every returned row is the ID,
            // and field[j] for j >= 1 lines up with colNames[j - 1].
            if (useTempAssetId)
            {
                sqlQuery += "meta:temporaryAssetId,";
            }
            else
            {
                sqlQuery += "meta:assetId,";
            }
            foreach (string col in colNames)
            {
                sqlQuery += col + ",";
            }
            // Drops the trailing comma after the last column. When colNames is empty, it removes
            // the comma after the ID column instead.
            sqlQuery = sqlQuery.Substring(0, sqlQuery.LastIndexOf(','));
            sqlQuery += " from archive ";
            // The condition is appended as given after 'from archive ', so it must carry its own
            // where keyword.
            if (sqlQueryCondition != null)
            {
                sqlQuery += sqlQueryCondition;
            }

            int searchIndex = 0;
            bool requestForResults = true;

            // Pages through the result set until a match is found or the last page has been read.
            // A new SearchService is created for each page.
            while (requestForResults)
            {
                SearchService provider = new SearchService();
                provider.ClientCertificates.Add(this.Certificate);
                provider.Proxy = this.ProxyServer;
                provider.Timeout = HTTPREQUEST_TIMEOUT;
                // The start offset is searchIndex * REQUESTED_COUNT, so the pages begin at rows 0,
                // 1000, 2000 and so on.
                SearchResults searchResults = provider.searchWithSql(sqlQuery, null, (searchIndex * REQUESTED_COUNT), REQUESTED_COUNT, null);

                // When no rows are available at all there can be no match, so null is returned
                // without scanning.
                if (searchResults.totalAvailableCount == 0)
                {
                    return null;
                }

                int resultCount = 0;
                // Decides how many rows this page holds and whether another page is needed. With
                // 2500 rows available, page 0 has 2500 > 1000, so it takes 1000 rows and asks for
                // another page. Page 1 has 2500 > 2000 and takes 1000 again. Page 2 has 2500 >
                // 3000 false, so it takes 2500 - 2000 = 500 rows and the loop stops after it.
                if (searchResults.totalAvailableCount > REQUESTED_COUNT + (searchIndex * REQUESTED_COUNT))
                {
                    searchIndex++;
                    requestForResults = true;
                    resultCount = REQUESTED_COUNT;
                }
                else
                {
                    requestForResults = false;
                    resultCount = (int)searchResults.totalAvailableCount - (searchIndex * REQUESTED_COUNT);
                }

                bool foundAssetId = false;
                // A row matches only when every field after the ID has the expected name and
                // value, compared case-sensitively, and the first mismatch stops the check for
                // that row. When colNames is empty no field is checked, so foundRecord stays false
                // and no row can match.
                for (int i = 0; i < resultCount; i++)
                {
                    bool foundRecord = false;
                    assetIds[0] = Convert.ToString(searchResults.searchResult[i].field[0].value[0]);

                    for (int j = 1; j < searchResults.searchResult[i].field.Length; j++)
                    {
                        if (String.Compare(searchResults.searchResult[i].field[j].name, colNames[j - 1], false) == 0 && String.Compare(Convert.ToString(searchResults.searchResult[i].field[j].value[0]), colValuesToMatch[j - 1], false) == 0)
                        {
                            foundRecord = true;
                        }
                        else
                        {
                            foundRecord = false;
                            break;
                        }
                    }

                    if (foundRecord == true)
                    {
                        foundAssetId = true;
                        break;
                    }
                }
                // On a match, assetIds[0] still holds that row's ID and is returned after the
                // loop. If the last page held no match, null is returned.
                if (foundAssetId == true)
                {
                    break;
                }
                else if (!requestForResults)
                {
                    return null;
                }
            }

            return assetIds;
        }
        
        /// <summary>
        /// Searches the Asset ID
        /// </summary>
        /// <param name="sqlQueryCondition">Whole where condition for SQL statement</param>
        /// <param name="useTempAssetId">Flag to decide whether to return temporary asset ID of Asset ID</param>
        // just criteria in where condition is wanted
        public override string[] SearchAssetId(string sqlQueryCondition, bool useTempAssetId)
        {
            string[] assetIds;
            string sqlQuery;
            try
            {
                // form sql
                if (useTempAssetId)
                {
                    sqlQuery = "Select meta:temporaryAssetId from archive where " + sqlQueryCondition;
                }
                else
                {
                    sqlQuery = "Select meta:assetId from archive where " + sqlQueryCondition;
                }
                this.log.WriteLog(LogLevel.INFORMATION, "SQLQuery: " + sqlQuery.ToString());

                SearchService provider = new SearchService();
                provider.ClientCertificates.Add(this.Certificate);
                provider.Proxy = this.ProxyServer;
                provider.Timeout = HTTPREQUEST_TIMEOUT;
                // Only the first page is requested, so at most 1000 IDs come back even when more
                // rows match.
                SearchResults searchResults = provider.searchWithSql(sqlQuery, null, 0, 1000, null);
                if (searchResults.totalAvailableCount == 0)
                {
                    return null;
                }
                int resultCount;
                // The literal 1000 here equals REQUESTED_COUNT. A totalAvailableCount of 1500
                // gives 1000 IDs, and 600 gives 600.
                if (searchResults.totalAvailableCount > 1000)
                {
                    resultCount = REQUESTED_COUNT;
                }
                else
                {
                    resultCount = (int)searchResults.totalAvailableCount;
                }
                assetIds = new string[resultCount];
                for (int i = 0; i < resultCount; i++)
                {
                    // The query selects only the ID column. Whatever value the last field of the
                    // row carries is what ends up in assetIds[i].
                    for (int j = 0; j < searchResults.searchResult[i].field.Length; j++)
                    {
                        assetIds[i] = Convert.ToString(searchResults.searchResult[i].field[j].value[0]);
                    }
                }
                return assetIds;
            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                // A SOAP fault is turned into an error ID. When the fault carries detail XML,
                // ParseIMError extracts a numeric code and text, GetError maps the code, and the
                // combined text is kept in lastErrorString. Without detail, the generic SOAPERROR
                // is thrown.
                IRM_ERRORID irmErrorID = IRM_ERRORID.SOAPERROR;
                if (ex.Detail != null && ex.Detail.InnerXml != null)
                {
                    base.log.WriteLog(LogLevel.ERROR, ex.Detail.InnerXml);
                    uint errorCode = 0;
                    string errString = "";
                    ParseIMError(ex.Detail.InnerXml, ref errorCode, ref errString);
                    irmErrorID = GetError(errorCode);
                    base.lastErrorString = errorCode + " : " + errString;
                }
                throw new CCloudException(irmErrorID);
            }
            catch (WebException ex)
            {
                base.log.WriteErrorLog(ex);
                // An HTTP 407 from the proxy becomes PROXYAUTHENTICATIONERROR, and every other web
                // failure becomes HTTPERROR.
                if (ex.Status == WebExceptionStatus.ProtocolError && (((HttpWebResponse)ex.Response).StatusCode == HttpStatusCode.ProxyAuthenticationRequired))
                {
                    throw new CCloudException(IRM_ERRORID.PROXYAUTHENTICATIONERROR);
                }
                throw new CCloudException(IRM_ERRORID.HTTPERROR);
            }
            catch (Exception ex)
            {
                // Any other failure is logged and reported as UNKNOWN_ERROR.
                base.log.WriteErrorLog(ex);
                throw new CCloudException(IRM_ERRORID.UNKNOWN_ERROR);
            }
        }

        /// <summary>
        /// This method performs the actual search
        /// </summary>
        public void BulkSearch(string[] ColNames, string whereCondition, ProcessSearchResults processSearchResults)
        {
            // form sql
            int ColCount = ColNames.Length;
            // Builds 'Select c1,c2 from archive ' and appends whereCondition as given, so the
            // condition needs its own where keyword.
            string sqlQuery = "Select ";
            foreach (string col in ColNames)
            {
                sqlQuery += col + ",";
            }
            sqlQuery = sqlQuery.Substring(0, sqlQuery.LastIndexOf(','));
            sqlQuery += " from archive ";
            if (whereCondition != null)
            {
                sqlQuery += whereCondition;
            }

            //// get request for the search
            String requestUrl = this.BaseURL + "/asl-v1/rest/search/bulk";
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(requestUrl);
            request.ClientCertificates.Add(this.Certificate);
            request.Method = "POST";
            request.Timeout = HTTPREQUEST_TIMEOUT;
            request.Proxy = this.ProxyServer;
            request.ContentType = "text/xml";

            //// create request string
            string bulkSearchQuery = "<bulkSearchWithSql><statement>" + System.Security.SecurityElement.Escape(sqlQuery) + "</statement></bulkSearchWithSql>";

            //// create post data
            Encoding encoding = Encoding.UTF8;
            // The statement is XML-escaped, wrapped in bulkSearchWithSql and sent as UTF-8 bytes
            // in the POST body.
            byte[] data = encoding.GetBytes(bulkSearchQuery);

            //// update post data length
            Stream newStream = request.GetRequestStream();
            newStream.Write(data, 0, data.Length);
            newStream.Close();

            //// get response
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            {
                //// process result
                Stream ReceiveStream = response.GetResponseStream();
                // The response is parsed as it streams rather than being buffered first. The
                // reader keeps its position between rows across ParseXML calls.
                XmlTextReader reader = new XmlTextReader(ReceiveStream);
                // Each pass gets a fresh dictionary pre-filled with a null per requested column
                // and hands it to the callback. The loop ends when ParseXML reads no further node,
                // which happens at the end of the stream.
                while (true)
                {
                    Dictionary<string, object> result = new Dictionary<string, object>();
                    if (!ParseXML(ColNames, ColCount, reader, ref result))
                    {
                        break;
                    }

                    processSearchResults(result);
                }
                ReceiveStream.Close();
                // The status code is checked only after every row has already gone to the
                // callback.
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    throw new Exception("Invalid response " + response.StatusCode);
                }
            }
        }

        /// <summary>
        /// Reads until one node past the end of a searchResult, so that next node is consumed and
        /// never processed. Parse errors are logged and rethrown; otherwise the method reports
        /// whether any node was read.
        /// </summary>
        private bool ParseXML(string[] ColNames, int ColCount, XmlTextReader reader, ref Dictionary<string, object> result)
        {
            bool read = false;
            try
            {
                // Pre-adding every requested column as null makes a column that is absent from a
                // row still appear. A repeated name in ColNames makes Add throw, and that
                // exception is logged and rethrown below.
                foreach (string col in ColNames)
                {
                    result.Add(col, null);
                }
                string currentElement = "";
                string keyName = "";
                string keyValue = "";
                int colIndex = -1;
                bool subTreeEnded = false;
                while (reader.Read())
                {
                    read = true;

                    // has the subtree ended?
                    if (subTreeEnded)
                    {
                        break;
                    }

                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            currentElement = reader.Name;
                            if (reader.Name == "searchResult")
                            {
                                // start a new entry
                                subTreeEnded = false;
                            }
                            else if (reader.Name == "field")
                            {
                                colIndex++;
                                colIndex %= ColCount;
                            }
                            break;
                        // Text is routed by the most recently opened element. Text inside name
                        // becomes the key, and text inside value becomes the value of the field
                        // being read.
                        case XmlNodeType.Text:
                            if (currentElement == "name")
                            {
                                keyName = reader.Value;
                            }
                            else if (currentElement == "value")
                            {
                                keyValue = reader.Value;
                            }
                            break;
                        case XmlNodeType.EndElement:
                            if (reader.Name == "field")
                            {
                                // The indexer adds a key the service returned that was not
                                // requested, rather than throwing. A field without a value is
                                // reported as an empty string.
                                result[keyName] = keyValue;
                                keyValue = "";
                            }
                            else if (reader.Name == "searchResult")
                            {
                                // Marks the row as complete. The next node read breaks the loop,
                                // which leaves the reader positioned for the next row.
                                subTreeEnded = true;
                            }
                            break;
                        case XmlNodeType.Attribute:
                            break;
                    }
                }
            }
            catch (XmlException ex)
            {
                this.log.WriteErrorLog(ex);
                throw;
            }
            catch (Exception ex)
            {
                this.log.WriteErrorLog(ex);
                throw;
            }

            return read;
        }

        public override void Search(string[] _colNames, string _whereCondition)
        {
            // Packs the columns and condition into a CSearchAssetMethodInput for the base
            // MethodExecutor. The results are read afterward through MoveNext, GetColumnValue and
            // GetSearchResultTotalCount.
            CSearchAssetMethodInput methodInput = new CSearchAssetMethodInput(_colNames, _whereCondition);
            MethodExecutor(METHOD_NAME.SEARCH_ASSET, methodInput);
        }

        // value for peramerter column should be sent as it extracted from table
        protected override CMethodOutput _Search(CMethodInput _methodInput)
        {
            CSearchAssetMethodInput methodInput = (CSearchAssetMethodInput)_methodInput;

            // form sql
            int ColCount = methodInput.colNames.Length;
            string sqlQuery = "Select ";
            foreach (string col in methodInput.colNames)
            {
                sqlQuery += col + ",";
            }
            sqlQuery = sqlQuery.Substring(0, sqlQuery.LastIndexOf(','));
            sqlQuery += " from archive ";
            if (methodInput.whereCondition != null)
            {
                // Here where is prefixed, so methodInput.whereCondition holds only the criteria.
                sqlQuery += "where " + methodInput.whereCondition;
            }

            //// call search
            BulkSearch(sqlQuery);

            //// parse input
            ParseXML(ColCount);

            // The output carries nothing; the parsed rows stay in searchResults for the cursor
            // methods.
            return new CMethodOutput();
        }

        private void BulkSearch(string sqlQuery)
        {
            // Setting Length to 0 empties the builder, so a previous response is not parsed again.
            responseString.Length = 0;
            //// get request for the search
            string requestUrl = this.BaseURL + "/asl-v1/rest/search/bulk";
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(requestUrl);
            request.ClientCertificates.Add(this.Certificate);
            request.Method = "POST";
            request.Timeout = HTTPREQUEST_TIMEOUT;
            request.Proxy = this.ProxyServer;
            request.ContentType = "text/xml";

            //// create request string
            string bulkSearchQuery = "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + "<bulkSearchWithSql><statement>" + System.Security.SecurityElement.Escape(sqlQuery) + "</statement></bulkSearchWithSql>";

            //// create post data
            Encoding encoding = Encoding.UTF8;
            // Unlike the streaming BulkSearch, this body starts with an XML declaration.
            byte[] data = encoding.GetBytes(bulkSearchQuery);

            //// update post data length
            Stream newStream = request.GetRequestStream();
            newStream.Write(data, 0, data.Length);
            newStream.Close();

            //// get response
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            {
                //// read response
                Stream ReceiveStream = response.GetResponseStream();

                //// read xml chunk by chunk
                int BufferSize = 4096;
                byte[] read = new byte[BufferSize];
                // The first read happens before the loop, and when it returns 0 the loop is
                // skipped.
                Int32 bytes = ReceiveStream.Read(read, 0, read.Length);
                // The response is decoded as UTF-8, keeping characters split across reads intact.
                Decoder decoder = encoding.GetDecoder();
                char[] chars = new char[encoding.GetMaxCharCount(BufferSize)];
                string firstChunk = new string(chars, 0, decoder.GetChars(read, 0, bytes, chars, 0));
                responseString.Append(firstChunk);
                // Reads until Read returns 0. That last zero-byte decode appends an empty string.
                while (bytes > 0)
                {
                    bytes = ReceiveStream.Read(read, 0, read.Length);
                    string chunk = new string(chars, 0, decoder.GetChars(read, 0, bytes, chars, 0));
                    responseString.Append(chunk);
                }
                ReceiveStream.Close();
                // The status code is checked only after the whole body has been read into
                // responseString.
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    throw new Exception("Invalid response " + response.StatusCode);
                }
            }
        }

        private void ParseXML(int ColCount)
        {
            // used step by step approach for processing XML.
            try
            {
                // The buffered text is encoded back to UTF-8 and read from memory, so the whole
                // response is held twice during parsing.
                byte[] byteArray = Encoding.UTF8.GetBytes(responseString.ToString());
                MemoryStream memoryStream = new MemoryStream(byteArray);
                // A new table and a rowIndex of -1 replace any earlier results, so the cursor
                // restarts for each search.
                searchResults = new CSearchResults();
                rowIndex = -1;
                searchResults.colName = new string[ColCount];
                searchResults.values = new List<object>[ColCount];
                int i;
                for (i = 0; i < ColCount; i++)
                {
                    searchResults.values[i] = new List<object>();
                }

                int colIndex = -1;
                string currentElement = "";
                XmlTextReader reader = new XmlTextReader(memoryStream);
                while (reader.Read())
                {
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            currentElement = reader.Name;
                            // Fields fill the column slots in turn, wrapping by ColCount. With 3
                            // columns, the fields of the first row go to slots 0, 1 and 2, and the
                            // next row's first field wraps back to slot 0. This depends on each
                            // row listing its fields in the selected order.
                            if (reader.Name == "field")
                            {
                                colIndex++;
                                colIndex %= ColCount;
                            }
                            else if (reader.Name == "value")
                            {
                                // A placeholder is added when value opens and is then overwritten
                                // by its text. An empty value element therefore stays an empty
                                // string and still counts toward the row count.
                                searchResults.values[colIndex].Add("");
                            }
                            break;
                        case XmlNodeType.Text:
                            if (currentElement == "name")
                            {
                                // The column name is rewritten from every row, so the last row's
                                // names are the ones that remain.
                                searchResults.colName[colIndex] = reader.Value;
                            }
                            else if (currentElement == "value")
                            {
                                searchResults.values[colIndex][searchResults.values[colIndex].Count - 1] = reader.Value;
                            }
                            else if (currentElement == "status")
                            {
                                // status and errorCode text updates the values exposed by
                                // SearchStatus and LastIRMErrorCode.
                                searchStatus = reader.Value;
                            }
                            else if (currentElement == "errorCode")
                            {
                                lastIRMErrorCode = reader.Value;
                            }
                            break;
                    }
                }
                reader.Close();
            }
            catch (XmlException ex)
            {
                this.log.WriteErrorLog(ex);
                throw;
            }
            catch (Exception ex)
            {
                this.log.WriteErrorLog(ex);
                throw;
            }
        }

        public int GetSearchResultTotalCount()
        {
            if (searchResults == null)
            {
                throw new CCloudException(IRM_ERRORID.UNKNOWN_ERROR);
            }
            // The row count is the length of the first column's list. The null check above makes
            // this throw until a Search has parsed a result.
            return searchResults.values[0].Count;
        }

        public object GetColumnValue(string ColName)
        {
            if (searchResults == null)
            {
                throw new CCloudException(IRM_ERRORID.UNKNOWN_ERROR);
            }
            // Uses an exact, case-sensitive match against the names read from the response.
            for (int i = 0; i < searchResults.colName.Length; i++)
            {
                if (searchResults.colName[i] == ColName)
                {
                    colIndex = i;
                    break;
                }
            }
            // Reads the row from rowIndex, so a MoveNext that returned true must come first. At -1
            // the list indexer throws.
            return searchResults.values[colIndex][rowIndex];
        }

        public bool MoveNext()
        {
            if (searchResults == null)
            {
                throw new CCloudException(IRM_ERRORID.UNKNOWN_ERROR);
            }
            // Advances first and then compares against the first column's row count. Once false is
            // returned, rowIndex stays past the end.
            rowIndex++;
            if (rowIndex < searchResults.values[0].Count)
            {
                return true;
            }
            return false;
        }
    }
}
