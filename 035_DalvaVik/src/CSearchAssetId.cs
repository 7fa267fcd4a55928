/*
 * Looks up asset or temporary asset IDs for rows whose columns equal expected values, preferring
 * the newest. SearchAssetID and SearchAssetIDs pass a CSearchAssetIdMethodInput to the base
 * MethodExecutor, and the protected overrides call BulkSearch. BulkSearch posts an SQL statement
 * selecting meta:assetDate, the ID column and the requested columns. ParseXML then streams the
 * response, keeps the rows that CheckIfRequired accepts and records the status text. The overrides
 * require a SUCCESS status, then rescan the kept rows newest first, returning one ID or a list of
 * all matches.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml;
using System.Text;
using System.Net;
using System.Security;
using System.Security.Cryptography;
using System.Xml.Serialization;
using System.IO;
using System.Security.Cryptography.X509Certificates;

namespace DalvaVik
{
    /// <summary>
    /// Finds asset or temporary IDs by running one bulk search and then filtering the returned rows
    /// against expected column values. Results and status are kept in fields; results are
    /// cleared at the start of each search.
    /// </summary>
    class CSearchAssetID : CDalvaVik
    {
        /// <summary>
        /// Rows are keyed by their meta:assetDate value, so they stay sorted by date. Rows of the
        /// same date are all kept, the first one seen after the others.
        /// </summary>
        SortedList<DateTime, Dictionary<string, string>> searchResults;
        /// <summary>
        /// Holds the last status and errorCode text read by ParseXML. A status of SUCCESS, in any
        /// case, is required before the results are used.
        /// </summary>
        string searchStatus;
        string lastIRMErrorCode;

        public CSearchAssetID(X509Certificate2 certificate, IWebProxy webProxy, string baseUrl) : base(certificate, webProxy, baseUrl)
        {
            searchResults = new SortedList<DateTime, Dictionary<string, string>>(Comparer<DateTime>.Create((a, b) => a < b ? -1 : 1));
            searchStatus = "FAILURE";
            lastIRMErrorCode = "0";
        }

        // Get Methods
        public string SearchStatus
        {
            get { return searchStatus; }
        }
        public string LastIRMErrorCode
        {
            get { return lastIRMErrorCode; }
        }

        /// <summary>
        /// Searches the Asset ID 
        /// </summary>
        /// <param name="colNames">String array of names for search condition</param>
        /// <param name="whereCondition">Where condition for SQL statement</param>
        /// <param name="colValuesToMatch">String array of values for search condition</param>
        /// <param name="bUseTempAssetID">Flag to decide whether to return temporary asset ID of Asset ID</param>
        public override string SearchAssetID(string[] colNames, string whereCondition, string[] colValuesToMatch, bool bUseTempAssetID)
        {
            CSearchAssetIdMethodInput methodInput = new CSearchAssetIdMethodInput(colNames, ref whereCondition, colValuesToMatch, bUseTempAssetID);
            CMethodOutput methodOutput = base.MethodExecutor(METHOD_NAME.SEARCH_ASSETID, methodInput);
            return ((CSearchAssetIdMethodOutput)methodOutput).assetId;
        }

        /// <summary>
        /// Searches the Asset ID 
        /// </summary>
        /// <param name="_methodInput">Search input</param>
        protected override CMethodOutput _SearchAssetID(CMethodInput _methodInput)
        {
            // extract input
            CSearchAssetIdMethodInput methodInput = (CSearchAssetIdMethodInput)_methodInput;
            // BulkSearch clears searchResults before adding rows, so only rows from this search
            // are matched here.
            BulkSearch(methodInput.colNames, methodInput.whereCondition, methodInput.colValuesToMatch, methodInput.bUseTempAssetID);
            // Compares the status text without regard to case. Any other value raises
            // PROVIDERERROR with the base lastErrorString, including the FAILURE set in the
            // constructor when no status has been read yet.
            if (String.Compare(searchStatus, "SUCCESS", true) != 0)
            {
                throw new CCloudException(IRM_ERRORID.PROVIDERERROR, lastErrorString);
            }
            string assetId = null;
            // Walks from the last list entry backward, which starts at the newest assetDate, and
            // stops at the first full match. With two matching rows dated d1 before d2, the ID
            // from d2 is returned. Null comes back when no row matches.
            for (int i = searchResults.Count - 1; i >= 0; i--)
            {
                bool allfieldsMatched = false;
                // Every column must equal its expected value, ignoring case. With colNames empty,
                // allfieldsMatched stays false and no row is taken.
                for (int j = 0; j < methodInput.colNames.Length; j++)
                {
                    if (String.Compare(searchResults.Values[i][methodInput.colNames[j]], methodInput.colValuesToMatch[j], true) == 0)
                    {
                        allfieldsMatched = true;
                    }
                    else
                    {
                        allfieldsMatched = false;
                        break;
                    }
                }

                if (allfieldsMatched)
                {
                    // The key read here is the ID column that BulkSearch selected for this flag.
                    if (methodInput.bUseTempAssetID)
                    {
                        assetId = searchResults.Values[i]["meta:temporaryAssetId"];
                        break;
                    }
                    else
                    {
                        assetId = searchResults.Values[i]["meta:assetId"];
                        break;
                    }
                }
            }

            // assign output
            return new CSearchAssetIdMethodOutput(assetId);
        }

        /// <summary>
        /// Searches the Asset IDs 
        /// </summary>
        /// <param name="colNames">String array of names for search condition</param>
        /// <param name="whereCondition">Where condition for SQL statement</param>
        /// <param name="colValuesToMatch">String array of values for search condition</param>
        /// <param name="bUseTempAssetID">Flag to decide whether to return temporary asset ID of Asset ID</param>
        public override List<string> SearchAssetIDs(string[] colNames, string whereCondition, string[] colValuesToMatch, bool bUseTempAssetID)
        {
            CSearchAssetIdMethodInput methodInput = new CSearchAssetIdMethodInput(colNames, ref whereCondition, colValuesToMatch, bUseTempAssetID);
            CMethodOutput methodOutput = base.MethodExecutor(METHOD_NAME.SEARCH_ASSETIDS, methodInput);
            return ((CSearchAssetIdsMethodOutput)methodOutput).assetIds;
        }

        // value for peramerter column should be sent as it extracted from table
        /// <summary>
        /// Searches the Asset IDs 
        /// </summary>
        /// <param name="_methodInput">Search input</param>
        protected override CMethodOutput _SearchAssetIDs(CMethodInput _methodInput)
        {
            // extract input
            CSearchAssetIdMethodInput methodInput = (CSearchAssetIdMethodInput)_methodInput;
            BulkSearch(methodInput.colNames, methodInput.whereCondition, methodInput.colValuesToMatch, methodInput.bUseTempAssetID);
            if (String.Compare(searchStatus, "SUCCESS", true) != 0)
            {
                throw new CCloudException(IRM_ERRORID.PROVIDERERROR, lastErrorString);
            }

            // Collects every matching ID, newest assetDate first.
            List<string> assetIds = new List<string>();
            for (int i = searchResults.Count - 1; i >= 0; i--)
            {
                bool allfieldsMatched = false;
                for (int j = 0; j < methodInput.colNames.Length; j++)
                {
                    if (String.Compare(searchResults.Values[i][methodInput.colNames[j]], methodInput.colValuesToMatch[j], true) == 0)
                    {
                        allfieldsMatched = true;
                    }
                    else
                    {
                        allfieldsMatched = false;
                        break;
                    }
                }

                if (allfieldsMatched)
                {
                    if (methodInput.bUseTempAssetID)
                    {
                        assetIds.Add(searchResults.Values[i]["meta:temporaryAssetId"]);
                    }
                    else
                    {
                        assetIds.Add(searchResults.Values[i]["meta:assetId"]);
                    }
                }
            }

            // assign output
            return new CSearchAssetIdsMethodOutput(assetIds);
        }

        /// <summary>
        /// This method performs the actual search
        /// </summary>
        private void BulkSearch(string[] colNames, string whereCondition, string[] colValuesToMatch, bool bUseTempAssetID)
        {
            searchResults.Clear();
            // form sql
            string sqlQuery = "Select meta:assetDate,";
            if (bUseTempAssetID)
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
            // Removes the trailing comma. The condition is appended as given, so it must include
            // where.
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
            string bulkSearchQuery = "<bulkSearchWithSql><statement>" + SecurityElement.Escape(sqlQuery) + "</statement></bulkSearchWithSql>";

            //// create post data
            Encoding encoding = Encoding.UTF8;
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
                XmlTextReader reader = new XmlTextReader(ReceiveStream);
                while (ParseXML(reader, colNames, colValuesToMatch, bUseTempAssetID)) ;
                ReceiveStream.Close();
                // The status code is checked only after the rows have been parsed.
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    throw new Exception("Invalid response " + response.StatusCode);
                }
            }
        }

        /// <summary>
        /// Accepts a row when its keys, in enumeration order and skipping the ID key, are exactly
        /// colNames in order, with values equal to colValuesToMatch ignoring case. For colNames {a,
        /// b} and values {X, y}, a row with a=x and b=Y passes, while a row with a=z fails at the
        /// first key. A row holding only the ID key passes.
        /// </summary>
        private bool CheckIfRequired(Dictionary<string, string> otherCols, string[] colNames, string[] colValuesToMatch, bool bUseTempAssetID)
        {
            string assetOrTempId;
            if (bUseTempAssetID)
            {
                assetOrTempId = "meta:temporaryAssetId";
            }
            else
            {
                assetOrTempId = "meta:assetId";
            }

            int labelIndex = 0;
            bool required = true;
            foreach (string key in otherCols.Keys)
            {
                if (key == assetOrTempId)
                {
                    continue;
                }

                if (key == colNames[labelIndex] && String.Compare(otherCols[key], colValuesToMatch[labelIndex], true) == 0)
                {
                    required = true;
                }
                else
                {
                    required = false;
                    break;
                }
                labelIndex++;
            }

            return required;
        }

        private bool ParseXML(XmlTextReader reader, string[] colNames, string[] colValuesToMatch, bool bUseTempAssetID)
        {
            bool ret = false;
            try
            {
                string currentElement = "";
                string keyName = "";
                // assetDate starts at the current time and then holds the last meta:assetDate
                // value read. It is the sort key that each accepted row is added under.
                DateTime assetDate = DateTime.Now;
                Dictionary<string, string> keyValues = new Dictionary<string, string>();
                while (reader.Read())
                {
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            currentElement = reader.Name;
                            if (reader.Name == "field")
                            {
                                // Clearing keyName at the start of each field keeps a value from
                                // being filed under the previous field's name.
                                keyName = "";
                            }
                            break;
                        case XmlNodeType.Text:
                            if (currentElement == "name")
                            {
                                keyName = reader.Value;
                            }
                            else if (currentElement == "value")
                            {
                                if (keyName == "meta:assetDate")
                                {
                                    // Convert.ToDateTime parses with the current culture. A value
                                    // it cannot parse throws, and that surfaces as UNKNOWN_ERROR.
                                    assetDate = Convert.ToDateTime(reader.Value);
                                }
                                else
                                {
                                    // Add throws when a row repeats a field name, which also
                                    // surfaces as UNKNOWN_ERROR.
                                    keyValues.Add(keyName, reader.Value);
                                }
                            }
                            else if (currentElement == "status")
                            {
                                searchStatus = reader.Value;
                            }
                            else if (currentElement == "errorCode")
                            {
                                lastIRMErrorCode = reader.Value;
                            }
                            break;
                        case XmlNodeType.EndElement:
                            if (reader.Name == "searchResult")
                            {
                                // Each closed searchResult is either kept under its date or
                                // dropped. Either way a new dictionary is started, since a kept
                                // dictionary is now referenced by searchResults and must not be
                                // reused.
                                if (CheckIfRequired(keyValues, colNames, colValuesToMatch, bUseTempAssetID))
                                {
                                    // The comparer never reports two dates equal, so a later row
                                    // with the same timestamp is kept too, sorted before the
                                    // earlier one.
                                    searchResults.Add(assetDate, keyValues);
                                    keyValues = new Dictionary<string, string>();
                                }
                                else
                                {
                                    keyValues = new Dictionary<string, string>();
                                }
                            }
                            break;
                        case XmlNodeType.Attribute:
                            break;
                    }
                }
            }
            catch (XmlException ex)
            {
                // XML errors and all other errors are logged and replaced by a CCloudException
                // with UNKNOWN_ERROR. Callers see the original exception only in the log.
                this.log.WriteErrorLog("Exception. CSearchAssetID:ParseXML", ex);
                throw new CCloudException(IRM_ERRORID.UNKNOWN_ERROR);
            }
            catch (Exception ex)
            {
                this.log.WriteErrorLog("Exception. CSearchAssetID:ParseXML", ex);
                throw new CCloudException(IRM_ERRORID.UNKNOWN_ERROR);
            }

            return ret;
        }

    }
}
