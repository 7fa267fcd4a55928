/*
 * Reads a stored asset's properties and content from a remote service over HTTPS, using a client
 * certificate and a proxy. Property lookups need the asset first. Either a HEAD request or the
 * first ranged GET turns the response headers into the cached asset and sets readAssetProperties.
 * After that, lookups compare the caller's path with AssetPartPath. The public read and commit
 * calls wrap their arguments in method-input objects and pass them to the base MethodExecutor.
 * Streamed reads are a separate path: BeginReadAsset, then ContinueReadAsset until it returns 0,
 * then EndReadAsset, all sharing the request, response and stream fields.
 */
using System;
using System.Net;
using System.IO;
using System.Web.Services.Protocols;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using DalvaVik.torbetec.RetrievalAPI;
using System.Xml.Serialization;
using System.Threading;
using System.Collections.Generic;

namespace DalvaVik
{
    #region CReadAsset

    class CReadAsset : CDalvaVik
    {
        /// <summary>
        /// Property list built by ReadHeaders from response headers, or by the SOAP getAsset call
        /// in RetrieveAssetObject; both GetAssetProperties overloads read only from here.
        /// </summary>
        Asset asset;
        /// <summary>
        /// These three fields hold one GET between BeginReadAsset and EndReadAsset, so its body can
        /// be read across many ContinueReadAsset calls. The methods that make their own requests
        /// use locals with the same names and leave these fields untouched.
        /// </summary>
        HttpWebRequest webRequest;
        HttpWebResponse webResponse;
        Stream webResponseStream;
        /// <summary>
        /// Set when ContinueReadAsset sees the stream end and closes it, so EndReadAsset skips a
        /// second close and status check.
        /// </summary>
        bool readCompleted;
        /// <summary>
        /// True once headers have been copied into asset; both GetAssetProperties overloads and
        /// RetrieveAssetContentInline check it, so the headers are fetched once per instance.
        /// </summary>
        bool readAssetProperties;
        
        /// <summary>
        /// Fetches the asset through the SOAP retrieval service and retries only on WebException.
        /// For example, with a MAX_RETRY_COUNT of 3, the first two network failures each pause and
        /// loop, and the third throws HTTPERROR, so at most three attempts are made.
        /// </summary>
        private void RetrieveAssetObject(string assetId)
        {
            bool retryFlag = false;
            UInt16 RetryCount = 0;
            do
            {
                // The pause happens at the top of the next pass, and the flag is cleared so that a
                // success on this pass ends the loop.
                if (retryFlag)
                {
                    Thread.Sleep(WAITTIME_NEXT_RETRY);
                    retryFlag = false;
                }
                try
                {
                    log.WriteLog(LogLevel.DEBUG,
                    "CReadAsset::RetrieveAssetObject Entered");

                    // A new service proxy is built on each attempt, with the shared certificate,
                    // proxy and timeout.
                    RetrievalService objRS = new RetrievalService();
                    objRS.ClientCertificates.Add(Certificate);
                    objRS.Proxy = ProxyServer;
                    objRS.Timeout = HTTPREQUEST_TIMEOUT;
                    asset= objRS.getAsset(assetId);
                    // AssetId changes only after getAsset returns, so a failed call leaves the
                    // previous id in place.
                    AssetId = assetId;
                }
                catch (SoapException soapException)
                {
                    // SOAPERROR is the fallback when the fault has no detail. Otherwise the detail
                    // XML is parsed into a numeric id and a message, GetError maps the id, and
                    // lastErrorString records "id : message". SOAP faults are never retried.
                    IRM_ERRORID mLibErr = IRM_ERRORID.SOAPERROR;

                    if (soapException.Detail != null)
                    {
                        if (soapException.Detail.InnerXml != null)
                        {
                            log.WriteLog(LogLevel.ERROR, soapException.Detail.InnerXml);
                            uint iErrorID = 0;
                            string vErrorMessage = "";
                            ParseIMError(soapException.Detail.InnerXml,
                                ref iErrorID, ref vErrorMessage);
                            mLibErr= GetError(iErrorID);
                            lastErrorString = iErrorID.ToString() + " : " + vErrorMessage;
                        }
                    }
                    throw new CCloudException(mLibErr);
                }
                catch (WebException webException)
                {
                    // For a protocol error, Response is the server's reply; a 407 from the proxy
                    // throws at once, with no retry.
                    if (webException.Status == WebExceptionStatus.ProtocolError
                        && ((HttpWebResponse)webException.Response).StatusCode == HttpStatusCode.ProxyAuthenticationRequired)
                    {
                        throw new CCloudException(IRM_ERRORID.PROXYAUTHENTICATIONERROR);
                    }
                    // RetryCount counts failures, and the throw comes on the failure that brings
                    // it up to MAX_RETRY_COUNT.
                    if (++RetryCount >= MAX_RETRY_COUNT)
                    {
                        retryFlag = false;

                        throw new CCloudException(IRM_ERRORID.HTTPERROR);
                    }
                    else
                    {
                        retryFlag = true;
                    }
                }
                catch (Exception exception)
                {
                    // Any other error is logged and reported as UNKNOWN_ERROR. A CCloudException
                    // thrown from the catch blocks above does not land here, because a catch
                    // clause does not handle exceptions raised in a sibling catch.
                    log.WriteLog(LogLevel.INFORMATION, exception);
                    throw new CCloudException(IRM_ERRORID.UNKNOWN_ERROR);
                }

            } while (retryFlag == true);
            
        }


        /// <summary>
        /// Reads offset+size bytes from the start of the content and keeps the last size of them,
        /// so the bytes before offset are downloaded and then thrown away. Reaching end of stream
        /// early shrinks size to the number of bytes read past offset.
        /// </summary>
        private void RetrieveAssetContent(string assetPartPath, ref byte[] buffer, long offset, ref long size)
        {
            // Same retry rule as RetrieveAssetObject: a 407 fails at once, and other WebExceptions
            // pause and retry until MAX_RETRY_COUNT failures.
            bool retryFlag = false;
            UInt16 RetryCount = 0;
            do
            {
                if (retryFlag)
                {
                    Thread.Sleep(WAITTIME_NEXT_RETRY);
                    retryFlag = false;
                }

                try
                {
                log.WriteLog(LogLevel.DEBUG,
                "CReadAsset::RetrieveAssetContent Entered");

                string queryUrl;
                queryUrl = BaseURL + @"/asl-v1/rest/asset/content/" + assetPartPath;

                // These locals shadow the webRequest, webResponse and webResponseStream fields, so
                // this call does not disturb a streamed read in progress.
                HttpWebRequest webRequest
                    = (HttpWebRequest)HttpWebRequest.Create(queryUrl);
                webRequest.ClientCertificates.Add(Certificate);
                webRequest.Method = "GET";
                webRequest.Proxy = ProxyServer;
                // The timeout scales with whole mebibytes of size. Size 3,000,000 gives ceil(2.86)
                // = 3 times HTTPREQUEST_TIMEOUT, and any size up to 1,048,576 gives one. The
                // offset bytes, though also downloaded, are not counted.
                webRequest.Timeout = (int)Math.Ceiling((double)size/1048576.0) * HTTPREQUEST_TIMEOUT;
                webRequest.KeepAlive = true;
                using (HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse())
                {
                    Stream webResponseStream = webResponse.GetResponseStream();
                    byte[] TotalBuffer;
                    // With no offset the bytes land straight in the caller's buffer, which must
                    // then hold at least size bytes. With an offset, a scratch array of
                    // offset+size bytes is used instead.
                    if (offset > 0)
                    {
                        TotalBuffer = new byte[offset + size];
                    }
                    else
                    {
                        TotalBuffer = buffer;
                    }

                    // Reads in chunks of at most 4096 bytes and shrinks the last chunk, so
                    // offset+size bytes are asked for in total. For offset 0 and size 10000 the
                    // reads ask for 4096, 4096 and 1808.
                    int bufferSize = 4096;
                    long bytesLeftToWrite = offset + size;
                    int bytesRead = 0;
                    do
                    {
                        if (bytesLeftToWrite < bufferSize)
                        {
                            bufferSize = (int)bytesLeftToWrite;
                        }
                        int bytesReadNow = webResponseStream.Read(
                            TotalBuffer, bytesRead, bufferSize);
                        // Math.Max keeps size at 0 when the stream ends before offset is reached.
                        if (bytesReadNow == 0)
                        {
                            size = Math.Max(bytesRead - offset, 0);
                            break;
                        }
                        bytesRead += bytesReadNow;
                        bytesLeftToWrite -= bytesReadNow;
                    } while (bytesLeftToWrite > 0);
                    webResponseStream.Close();
                    if (offset > 0)
                    {
                        // If the stream ended early, size counts only the bytes read past offset.
                        Array.Copy(TotalBuffer, offset, buffer, 0, size);
                    }
                    // The status is checked only after the body has been read, and a non-OK reply
                    // throws HTTPERROR.
                    if (webResponse.StatusCode != HttpStatusCode.OK)
                    {
                        log.WriteLog(LogLevel.INFORMATION, "HttpError:" + webResponse.StatusCode.ToString());
                        throw new CCloudException(IRM_ERRORID.HTTPERROR);
                    }
                }
                }
                catch (CCloudException)
                {
                    throw;
                }
                catch (WebException webException)
                {
                    if (webException.Status == WebExceptionStatus.ProtocolError
                        && ((HttpWebResponse)webException.Response).StatusCode == HttpStatusCode.ProxyAuthenticationRequired)
                    {
                        throw new CCloudException(IRM_ERRORID.PROXYAUTHENTICATIONERROR);
                    }
                    if (++RetryCount >= MAX_RETRY_COUNT)
                    {
                        retryFlag = false;
                        
                        throw new CCloudException(IRM_ERRORID.HTTPERROR);
                    }
                    else
                    {
                        retryFlag = true;
                    }
                }
                catch (Exception exception)
                {
                    log.WriteLog(LogLevel.INFORMATION, exception);
                    throw new CCloudException(IRM_ERRORID.UNKNOWN_ERROR);
                }
            } while (retryFlag == true);
        
        }

        /// <summary>
        /// Asks for bytes offset through offset+size-1 with a Range header, so only the requested
        /// slice is sent. For example, offset 100 and size 50 ask for bytes 100-149. There is no
        /// retry loop here.
        /// </summary>
        private void RetrieveAssetContentInline(string assetPartPath, ref byte[] buffer, long offset, ref long size)
        {
            log.WriteLog(LogLevel.DEBUG,
            "CReadAsset::RetrieveAssetContent_Rest Entered");

            string queryUrl;
            queryUrl = BaseURL + @"/asl-v1/rest/asset/inline/" + assetPartPath;

            HttpWebRequest webRequest
                = (HttpWebRequest)HttpWebRequest.Create(queryUrl);
            webRequest.ClientCertificates.Add(Certificate);
            webRequest.Method = "GET";
            webRequest.Proxy = ProxyServer;
            // Same per-mebibyte timeout as RetrieveAssetContent. When this is reached from
            // _ReadAssetContent, size is above zero, so the timeout is at least one
            // HTTPREQUEST_TIMEOUT.
            webRequest.Timeout = (int)Math.Ceiling((double)size/1048576.0) * HTTPREQUEST_TIMEOUT;
            webRequest.KeepAlive = true;
            webRequest.AddRange(offset, offset + size - 1);
            using (HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse())
            {
                Stream webResponseStream = webResponse.GetResponseStream();
                
                // The server has already skipped to offset, so the body fills the caller's buffer
                // from index 0 in chunks of up to 65536 bytes. The buffer must hold size bytes.
                int bufferSize = 65536;
                long bytesLeftToWrite = size;
                int bytesRead = 0;
                do
                {
                    if (bytesLeftToWrite < bufferSize)
                    {
                        bufferSize = (int)bytesLeftToWrite;
                    }
                    int bytesReadNow = webResponseStream.Read(
                        buffer, bytesRead, bufferSize);
                    // A short body is logged, and size is cut to the bytes actually received; the
                    // caller sees this through the ref.
                    if (bytesReadNow == 0)
                    {
                        log.WriteErrorLog("BytesRead is less. Size"+size.ToString()+" bytesRead:"+bytesRead.ToString());
                        size = bytesRead;
                        break;
                    }
                    bytesRead += bytesReadNow;
                    bytesLeftToWrite -= bytesReadNow;
                } while (bytesLeftToWrite > 0);
                webResponseStream.Close();
                // 206 Partial Content is the normal reply to a Range request, and 200 is accepted
                // as well.
                if (webResponse.StatusCode != HttpStatusCode.OK && webResponse.StatusCode != HttpStatusCode.PartialContent)
                {
                    log.WriteErrorLog("HttpError:" + webResponse.StatusCode.ToString());
                    throw new CCloudException(IRM_ERRORID.HTTPERROR);
                }
                // The first content read doubles as the property fetch. Its headers fill asset and
                // AssetPartPath becomes this path, so a later GetAssetProperties with the same
                // path sends no HEAD request.
                if (!readAssetProperties)
                {
                    ReadHeaders(webResponse);
                    AssetPartPath = assetPartPath;
                    readAssetProperties = true;
                }
            }

        }

        /// <summary>
        /// Replaces asset with one Property per response header, in header order. Headers named
        /// x-im-asset-property-&lt;key&gt; are stored under &lt;key&gt;, with a value parsed from
        /// their value= and type= parts and converted by ConvertFromXMLTypes. Every other header is
        /// stored under its own name as a string. The array is sized to the header count, and each
        /// slot is filled by one of the two branches.
        /// </summary>
        private void ReadHeaders(HttpWebResponse response)
        {
            asset = new Asset();
            asset.property = new Property[response.Headers.Count];
            for (int count = 0; count < response.Headers.Count; count++)
            {
                if (response.Headers.Keys[count].StartsWith("x-im-asset-property-"))
                {
                    string propertyKey = response.Headers.Keys[count].Substring("x-im-asset-property-".Length);
                    string propertyValue = response.Headers.Get(response.Headers.Keys[count]);
                    Dictionary<string, string> propElements = new Dictionary<string, string>();
                    ParseIMCustomProperty(propertyValue, ref propElements);
                    asset.property[count] = new Property();
                    asset.property[count].key = propertyKey;
                    asset.property[count].value = new object[1];
                    // The header must carry both "type" and "value", or the dictionary lookup
                    // throws KeyNotFoundException.
                    asset.property[count].value[0] = ConvertFromXMLTypes(propElements["type"],propElements["value"]);
                }
                else
                {
                    string propertyKey = response.Headers.Keys[count];
                    string propertyValue = response.Headers.Get(response.Headers.Keys[count]);
                    asset.property[count] = new Property();
                    asset.property[count].key = propertyKey;
                    asset.property[count].value = new object[1];
                    asset.property[count].value[0] = propertyValue;
                }
            }
        }

        /// <summary>
        /// Splits a string of name=value pairs separated by ";" into the dictionary. For
        /// "value=42;type=int;option=INDEXABLE,DISPLAYABLE" it adds value→42, type→int and
        /// option→INDEXABLE,DISPLAYABLE. A value may contain "=" but not ";". Each segment needs an
        /// "=", and a repeated name throws from Dictionary.Add.
        /// </summary>
        private void ParseIMCustomProperty(string propValue, ref Dictionary<string, string> listOfProp)
        {
            int start = 0;
            int end = 0;
            while (start < propValue.Length)
            {
                end = propValue.IndexOf('=', start);
                string propType = propValue.Substring(start, end - start);
                start = end + 1;
                end = propValue.IndexOf(';', start);
                // The last pair has no trailing ";", so it runs to the end of the string; start
                // then moves past Length and the loop stops.
                if (end == -1)
                {
                    end = propValue.Length;
                }
                string valueofProp = propValue.Substring(start, end - start);
                start = end + 1;
                listOfProp.Add(propType, valueofProp);
            }
        }

        /// <summary>
        /// A HEAD request returns the asset's headers without its body, and ReadHeaders turns them
        /// into properties. Unlike the content reads, this sets no timeout and does not retry.
        /// </summary>
        private void RetrieveAssetObjectInline(string assetId)
        {
            log.WriteLog(LogLevel.DEBUG,
            "CReadAsset::RetrieveAssetObjectInline Entered");

            string queryUrl;
            queryUrl = BaseURL + @"/asl-v1/rest/asset/inline/" + assetId;

            HttpWebRequest webRequest
                = (HttpWebRequest)HttpWebRequest.Create(queryUrl);
            webRequest.ClientCertificates.Add(Certificate);
            webRequest.Method = "HEAD";
            webRequest.Proxy = ProxyServer;
            using (HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse())
            {
                if (webResponse.StatusCode != HttpStatusCode.OK)
                {
                    log.WriteLog(LogLevel.INFORMATION, "HttpError:" + webResponse.StatusCode.ToString());
                    throw new CCloudException(IRM_ERRORID.HTTPERROR);
                }
                ReadHeaders(webResponse);
            }
        }

        public CReadAsset(X509Certificate2 certificate, IWebProxy webProxy,string baseUrl)
            : base(certificate, webProxy, baseUrl)
        {
            
        }

        /// <summary>
        /// Returns the value of the first property whose key matches, ignoring case. On first use
        /// it reads the asset, passing assetPartPath as the id, and then rejects any path that
        /// differs from AssetPartPath.
        /// </summary>
        public override object 
            GetAssetProperties(string assetPartPath, string key)
        {
            try
            {
                if (!readAssetProperties)
                {
                    // If ReadAssetObject throws, readAssetProperties stays false and the next call
                    // tries again.
                    ReadAssetObject(assetPartPath);
                    readAssetProperties = true;
                }
                
                log.WriteLog(LogLevel.DEBUG, 
                    "CReadAsset::GetAssetProperties Entered");
                           
                object result = null;
                // The path must match exactly, while the key match below ignores case.
                if (AssetPartPath == assetPartPath)
                {
                    foreach (Property prop in asset.property)
                    {
                        if (String.Compare(prop.key, key, true) == 0)
                        {
                            result = prop.value[0];
                            break;
                        }
                    }
                }
                else
                {
                    log.WriteLog(LogLevel.DEBUG,
                        "Wrong Handle Provided");
                    throw new CCloudException(
                            IRM_ERRORID.INVALIDHANDLE);
                    
                }
                // A property whose first value is null is treated the same as a missing key.
                if (result == null)
                {
                    throw new CCloudException(
                            IRM_ERRORID.PROPERTY_NOT_FOUND);
                }
                return result;
            }
            catch (Exception exception)
            {
                log.WriteLog(LogLevel.INFORMATION, "GetAssetProperties", exception);
                throw new CCloudException(IRM_ERRORID.UNKNOWN_ERROR);
            }
        }

        /// <summary>
        /// Copies every property as a key and first-value pair, in stored order, after the same
        /// lazy read and path check as the single-key overload.
        /// </summary>
        public override MetaDataList GetAssetProperties(string assetPartPath)
        {
            try
            {
                if (!readAssetProperties)
                {
                    ReadAssetObject(assetPartPath);
                    readAssetProperties = true;
                }
                MetaDataList oReturn = new MetaDataList();
                log.WriteLog(LogLevel.DEBUG,
                    "CReadAsset::GetAssetProperties Entered");
                if (AssetPartPath == assetPartPath)
                {
                    foreach (Property prop in asset.property)
                    {
                        oReturn.metaDataList.Add(new KeyValuePair<string, object>(prop.key, prop.value[0]));
                    }
                }
                else
                {
                    log.WriteErrorLog(
                        "Wrong Handle Provided");
                    throw new CCloudException(
                            IRM_ERRORID.INVALIDHANDLE);
                }
                return oReturn;
            }
            catch (Exception exception)
            {
                log.WriteLog(LogLevel.INFORMATION, "GetAssetProperties", exception);
                throw new CCloudException(IRM_ERRORID.UNKNOWN_ERROR);
            }
        }

        /// <summary>
        /// Only the size from the output is copied back, so the caller learns of a short read
        /// through size.
        /// </summary>
        public override void ReadAssetContent(string assestPartPath, ref byte[] buffer, long offset, ref long size)
        {
                CReadAssetContentMethodInput methodInput
                    = new CReadAssetContentMethodInput(assestPartPath, buffer, offset, size);
                CReadAssetContentMethodOutput methodOutput
                    = (CReadAssetContentMethodOutput)MethodExecutor(METHOD_NAME.READ_ASSET_CONTENT, methodInput);
                size = methodOutput.size;
            
        }

        public override void ReadAssetObject(string assetId)
        {
            CReadAssetObjectMethodInput methodInput
                = new CReadAssetObjectMethodInput(assetId);
            MethodExecutor(METHOD_NAME.READ_ASSET_OBJECT, methodInput);
        }

        public override void CommitAsset()
        {
            CMethodInput methodInput = new CMethodInput();
            MethodExecutor(METHOD_NAME.COMMIT_ASSET, methodInput);
        }

        /// <summary>
        /// Sends the HEAD request, then sets both AssetId and AssetPartPath to the id, so later
        /// property lookups must pass this same string as their path.
        /// </summary>
        protected override CMethodOutput _ReadAssetObject(CMethodInput methodInput)
        {

            CReadAssetObjectMethodInput methodIp = (CReadAssetObjectMethodInput)methodInput;


            log.WriteLog(LogLevel.DEBUG,
                "CReadAsset::ReadAssetObject Entered");

            RetrieveAssetObjectInline(methodIp.assetId);
            AssetId = methodIp.assetId;
            AssetPartPath = methodIp.assetId;
            return new CMethodOutput();
        }

        

        /// <summary>
        /// The reader has nothing to commit, so this returns an empty output and changes no state.
        /// </summary>
        protected override CMethodOutput _CommitAsset(CMethodInput methodInput)
        {
            return new CMethodOutput();
        }



        protected override CMethodOutput _ReadAssetContent(CMethodInput _methodInput)
        {

            CReadAssetContentMethodInput methodInput
                    = (CReadAssetContentMethodInput)_methodInput;


            // The checks run in order: the size limit, then a null buffer, then a non-positive
            // size. A size at or above ASSETPART_MAXSIZE is rejected, so the largest read is
            // ASSETPART_MAXSIZE - 1 bytes.
            if (methodInput.size >= ASSETPART_MAXSIZE)
            {
                throw new CCloudException(IRM_ERRORID.OBJECTMAXSIZE_EXCEEDED);
            }
            if (methodInput.buffer == null)
                throw new CCloudException(IRM_ERRORID.NULLBUFFER);
            if (methodInput.size <= 0)
                throw new CCloudException(IRM_ERRORID.SIZE_IS_ZERO);



            log.WriteLog(LogLevel.DEBUG,
                "CReadAsset::ReadAssetContent Entered");

            // buffer and size are passed by ref through the input object's fields, so a shortened
            // size is written back there and returned in the output.
            RetrieveAssetContentInline(methodInput.assestPartPath, ref methodInput.buffer, methodInput.offset
                , ref methodInput.size);

            return new CReadAssetContentMethodOutput(methodInput.size);
        }

        /// <summary>
        /// Opens a plain GET with no Range header and keeps the response and its stream in fields
        /// for ContinueReadAsset. readCompleted is reset so that EndReadAsset will close this
        /// stream. Any exception from GetResponse propagates as it is.
        /// </summary>
        public override void BeginReadAsset(string assetPartPath)
        {
            log.WriteLog(LogLevel.DEBUG,
                "CReadAsset::BeginReadAsset Entered. assetPartPath:" + assetPartPath.ToString());

            string queryUrl;
            queryUrl = BaseURL + @"/asl-v1/rest/asset/content/" + assetPartPath;

            webRequest
                = (HttpWebRequest)HttpWebRequest.Create(queryUrl);
            webRequest.ClientCertificates.Add(Certificate);
            webRequest.Method = "GET";
            webRequest.Proxy = ProxyServer;
            webResponse = (HttpWebResponse)webRequest.GetResponse();
            webResponseStream = webResponse.GetResponseStream();
            readCompleted = false;
            
        }

        /// <summary>
        /// Each call reads offset+size bytes from where the previous call stopped and keeps the
        /// last size of them. With offset 100 and size 50 it reads 150 bytes and copies bytes
        /// 100-149 of that span to buffer[0..49]. If the body ends early, size becomes the bytes
        /// read past offset, or 0. Returns 1 while the stream has not ended and 0 once it has.
        /// </summary>
        public override int ContinueReadAsset(ref byte[] buffer, long offset, ref long size)
        {
            
                byte[] TotalBuffer;
                if (offset > 0)
                {
                    TotalBuffer = new byte[offset + size];
                }
                else
                {
                    TotalBuffer = buffer;
                }

                int bufferSize = 4096;
                long bytesLeftToWrite = offset + size;
                int bytesRead = 0;
                do
                {
                    if (bytesLeftToWrite < bufferSize)
                    {
                        bufferSize = (int)bytesLeftToWrite;
                    }
                    int bytesReadNow = webResponseStream.Read(
                        TotalBuffer, bytesRead, bufferSize);
                    // A zero-byte read marks the end: the stream is closed below and the status is
                    // checked, which leaves EndReadAsset nothing to close.
                    if (bytesReadNow == 0)
                    {
                        size = Math.Max(bytesRead - offset, 0);
                        readCompleted = true;
                        break;
                    }
                    bytesRead += bytesReadNow;
                    bytesLeftToWrite -= bytesReadNow;
                } while (bytesLeftToWrite > 0);
                if (offset > 0)
                {
                    Array.Copy(TotalBuffer, offset, buffer, 0, size);
                }
                
                if (readCompleted)
                {
                    webResponseStream.Close();
                    if (webResponse.StatusCode != HttpStatusCode.OK)
                    {
                        log.WriteErrorLog("HttpError:" + webResponse.StatusCode.ToString());
                        throw new CCloudException(IRM_ERRORID.HTTPERROR);
                    }
                    return 0;
                    
                }
                // When the body ends exactly at the requested count, no zero-byte read happens, so
                // this returns 1 and the next call returns 0 with size 0.
                if (!readCompleted)
                {
                    return 1;
                }
                return 0;

        }

        /// <summary>
        /// Only has work when reading stopped before the stream ended; after a ContinueReadAsset
        /// call that returned 0 it does nothing.
        /// </summary>
        public override void EndReadAsset()
        {
            if (!readCompleted)
            {
                webResponseStream.Close();
                if (webResponse.StatusCode != HttpStatusCode.OK)
                {
                    log.WriteLog(LogLevel.INFORMATION, "HttpError:" + webResponse.StatusCode.ToString());
                    throw new CCloudException(IRM_ERRORID.HTTPERROR);
                }
            }
        }
    }
    #endregion
}
