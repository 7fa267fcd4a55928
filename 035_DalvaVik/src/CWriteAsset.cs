/*
 * Uploads an asset's content and properties to the service over HTTPS, using a client certificate
 * and a proxy. WriteAsset hands a whole buffer to MethodExecutor. _WriteAsset PUTs it to the
 * inline endpoint, sending the queued properties as x-im-asset-property headers, and the returned
 * id becomes AssetId. A streamed upload runs BeginWriteAsset (which needs AssetId), then
 * ContinueWriteAsset any number of times, then EndWriteAsset, sharing the request, stream and
 * writeSize fields. _CommitAsset submits the id, parts and queued properties through the SOAP
 * ingestion service.
 */
using System;
using System.Net;
using System.IO;
using System.Web.Services.Protocols;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using DalvaVik.torbetec.IngestionAPI;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Threading;


namespace DalvaVik
{
    #region CWriteAsset
    class CWriteAsset : CDalvaVik
    {
        /// <summary>
        /// Property key under which StageContent queues the base64 SHA-256 of the uploaded bytes.
        /// </summary>
        const string HashPropertyName = "CA:Hash";

        /// <summary>
        /// ingestionAsset and the part list are filled by _CommitAsset. AssetPropertyList queues
        /// pairs from SetAssetProperties, which StageContentInline sends as headers and
        /// _CommitAsset sends as SOAP properties.
        /// </summary>
        IngestionAsset ingestionAsset;
        List<IngestionAssetPart> ListIngestionAssetPart;
        List<KeyValuePair<string, object>> AssetPropertyList;
        /// <summary>
        /// Held open between BeginWriteAsset and EndWriteAsset for the streamed upload.
        /// </summary>
        HttpWebRequest webRequest;
        HttpWebResponse webResponse;
        Stream webRequestStream;
        /// <summary>
        /// Running total of bytes written by all ContinueWriteAsset calls on this instance, checked
        /// against ASSETPART_MAXSIZE.
        /// </summary>
        long writeSize;
            
        public CWriteAsset(X509Certificate2 certificate, IWebProxy webProxy,string baseUrl)
            : base(certificate, webProxy,baseUrl)
        {
            ingestionAsset = new IngestionAsset();
            ListIngestionAssetPart = new List<IngestionAssetPart>();
            AssetPropertyList = new List<KeyValuePair<string, object>>();
        }

        /// <summary>
        /// Only appends the pair, and a repeated key is appended again. Nothing is sent until an
        /// upload or commit reads the list, so properties must be set before WriteAsset to go out
        /// as headers.
        /// </summary>
        public override void SetAssetProperties(string assetId, KeyValuePair<string, object> propertyKeyValue)
        {
            log.WriteLog(LogLevel.DEBUG, "CWriteAsset::SetAssetProperties Entered");
            AssetPropertyList.Add(propertyKeyValue);

        }

       

        /// <summary>
        /// Rejects, in order, a size at or above ASSETPART_MAXSIZE, a null buffer, a non-positive
        /// size, and a buffer shorter than size. It then stores the returned id as AssetId, which
        /// BeginWriteAsset requires.
        /// </summary>
        public override void WriteAsset(int assetPart, ref byte[] buffer, long size)
        {
            if (size >= ASSETPART_MAXSIZE)
            {
                throw new CCloudException(IRM_ERRORID.OBJECTMAXSIZE_EXCEEDED);
            }
            if (buffer == null)
                throw new CCloudException(IRM_ERRORID.NULLBUFFER);
            if (size <= 0)
                throw new CCloudException(IRM_ERRORID.SIZE_IS_ZERO);
            if (buffer.Length < size)
                throw new CCloudException(IRM_ERRORID.NOT_ENOUGH_BUFFER);

            log.WriteLog(LogLevel.DEBUG,
                "CWriteAsset::WriteAsset Entered. AssetPart:" + assetPart.ToString()
                + "Size:" + size.ToString());

            CWriteAssetInlineMethodInput methodInput
                = new CWriteAssetInlineMethodInput(buffer, size);

            CWriteAssetInlineMethodOutput methodOutput
                = (CWriteAssetInlineMethodOutput)MethodExecutor(METHOD_NAME.WRITE_ASSET_INLINE, methodInput);

            AssetId = methodOutput.assetId;
        }

        /// <summary>
        /// Sends the whole buffer in one inline PUT and returns the id taken from the server's
        /// reply header.
        /// </summary>
        protected override CMethodOutput _WriteAsset(CMethodInput methodInput)
        {
            CWriteAssetInlineMethodInput methodIp = (CWriteAssetInlineMethodInput)methodInput;

            string assetId;
            assetId = StageContentInline(methodIp.buffer, methodIp.size);
            return new CWriteAssetInlineMethodOutput(assetId);
        }

        public override void BeginWriteAsset(int assetPart)
        {

            // This check runs outside the try, so INVALIDHANDLE reaches the caller as it is.
            if (AssetId.Length == 0)
                throw new CCloudException(IRM_ERRORID.INVALIDHANDLE);

            
            
            try
            {
                log.WriteLog(LogLevel.DEBUG,
                "CWriteAsset::BeginWriteAsset Entered. AssetPart:" + assetPart.ToString());
                // The part is always written at AssetId/0, and assetPart is only logged.
                AssetPartPath = AssetId + "/" + "0";
                string requestUrl;
                requestUrl = BaseURL + "/asl-v1/rest/asset/content/" + AssetPartPath;
                webRequest = (HttpWebRequest)HttpWebRequest.Create(requestUrl);
                webRequest.Method = "PUT";
                // With buffering off and chunked encoding on, bytes go out as they are written,
                // and no content length is needed up front.
                webRequest.AllowWriteStreamBuffering = false;
                webRequest.SendChunked = true;
                webRequest.ClientCertificates.Add(Certificate);
                webRequest.Proxy = ProxyServer;
                webRequestStream = webRequest.GetRequestStream();

            }
            catch (WebException webException)
            {
                log.WriteErrorLog(webException);
                throw new CCloudException(webException, IRM_ERRORID.HTTPERROR);
            }
            catch (Exception exception)
            {
                log.WriteErrorLog(exception);
                throw new CCloudException(exception, IRM_ERRORID.UNKNOWN_ERROR);
            }
        }

        /// <summary>
        /// All checks run before any byte is written. The call's size, and the running total plus
        /// size, must each stay below ASSETPART_MAXSIZE. A stream that BeginWriteAsset never opened
        /// gives UNKNOWN_ERROR.
        /// </summary>
        public override void ContinueWriteAsset(ref byte[] buffer, long size)
        {

            if (size >= ASSETPART_MAXSIZE)
            {
                throw new CCloudException(IRM_ERRORID.OBJECTMAXSIZE_EXCEEDED);
            }
            if (writeSize + size >= ASSETPART_MAXSIZE)
            {
                throw new CCloudException(IRM_ERRORID.OBJECTMAXSIZE_EXCEEDED);
            }
            if (buffer == null)
                throw new CCloudException(IRM_ERRORID.NULLBUFFER);
            if (size <= 0)
                throw new CCloudException(IRM_ERRORID.SIZE_IS_ZERO);
            if (webRequestStream == null)
                throw new CCloudException(IRM_ERRORID.UNKNOWN_ERROR);
            if (buffer.Length < size)
                throw new CCloudException(IRM_ERRORID.NOT_ENOUGH_BUFFER);
            
            try
            {
                
                // Writes in 4096-byte pieces from the start of buffer; size 10000 writes 4096,
                // 4096 and 1808 bytes.
                int bytesToWrite = 4096;
                long length = size;
                int bufferNumber = 0;
                while (length > 0)
                {
                    if (bytesToWrite > length)
                    {
                        bytesToWrite = (int)length;
                    }

                    webRequestStream.Write(buffer, bufferNumber, bytesToWrite);

                    bufferNumber += bytesToWrite;
                    length = length - bytesToWrite;
                }
                // The total rises only after every piece has been written, so a failed write
                // leaves it unchanged.
                writeSize += size;
            
            }
            catch (WebException webException)
            {
                log.WriteErrorLog(webException);
                throw new CCloudException(webException, IRM_ERRORID.HTTPERROR);
            }
            catch (Exception exception)
            {
                log.WriteErrorLog(exception);
                throw new CCloudException(exception, IRM_ERRORID.UNKNOWN_ERROR);
            }
            
            
        }

        /// <summary>
        /// Closing the stream ends the chunked body, and only then does GetResponse fetch the
        /// server's reply, which must be 200. The finally block closes the response and clears the
        /// field whenever a response was obtained.
        /// </summary>
        public override void EndWriteAsset()
        {
            

            if (webRequestStream == null)
                throw new CCloudException(IRM_ERRORID.UNKNOWN_ERROR);
            try
            {
                webRequestStream.Close();
                webResponse = (HttpWebResponse)webRequest.GetResponse();
                if (webResponse.StatusCode != HttpStatusCode.OK)
                {
                    log.WriteErrorLog(webResponse.StatusCode.ToString());
                    throw new CCloudException(IRM_ERRORID.HTTPERROR);
                }
            }
            catch (WebException webException)
            {
                log.WriteLog(LogLevel.INFORMATION, webException);
                throw new CCloudException(webException, IRM_ERRORID.HTTPERROR);
            }

            catch (Exception exception)
            {
                log.WriteLog(LogLevel.INFORMATION, exception);
                throw new CCloudException(exception, IRM_ERRORID.UNKNOWN_ERROR);
            }
            finally
            {
                if (webResponse != null)
                {
                    webResponse.Close();
                    webResponse = null;
                }
            }
    
        }

        public override void CommitAsset()
        {
        }

        /// <summary>
        /// Each call appends one INDEXABLE asset part before sending, so the parts array grows with
        /// every commit on the same instance. Properties go out with the INDEXABLE and DISPLAYABLE
        /// options, and the property array is left unset when none were queued.
        /// </summary>
        protected override CMethodOutput _CommitAsset(CMethodInput methodInput)
        {
            log.WriteLog(LogLevel.DEBUG,
                "CWriteAsset::CommitAsset Entered");

            IngestionService objIS = new IngestionService();
            objIS.Proxy = ProxyServer;
            objIS.ClientCertificates.Add(Certificate);
            objIS.Timeout = HTTPREQUEST_TIMEOUT;

            IngestionAssetPart iap = new IngestionAssetPart();
            iap.assetPartOption = new AssetPartOption[1];
            iap.assetPartOption[0] = AssetPartOption.INDEXABLE;

            ListIngestionAssetPart.Add(iap);

            ingestionAsset.assetId = AssetId;
            ingestionAsset.ingestionAssetPart = ListIngestionAssetPart.ToArray();
            if (AssetPropertyList.Count > 0)
            {
                ingestionAsset.property = new Property[AssetPropertyList.Count];
                for (int i = 0; i < AssetPropertyList.Count; i++)
                {
                    ingestionAsset.property[i] = new Property();
                    ingestionAsset.property[i].key = AssetPropertyList[i].Key;
                    ingestionAsset.property[i].value = new object[] { AssetPropertyList[i].Value };
                    ingestionAsset.property[i].propertyOption = new PropertyOption[2];
                    ingestionAsset.property[i].propertyOption[0] = PropertyOption.INDEXABLE;
                    ingestionAsset.property[i].propertyOption[1] = PropertyOption.DISPLAYABLE;
                }
            }

            objIS.submitAssetWithStagedContent(ingestionAsset);

            return new CMethodOutput();
        }

        /// <summary>
        /// PUTs the buffer to asset/content/&lt;path&gt; and requires 200. It then compares the
        /// server's Content-SHA256 header with the base64 SHA-256 computed here. A mismatch throws
        /// RETRY, and a missing header skips the check. When no throw occurs, the computed hash is
        /// queued as the CA:Hash property.
        /// </summary>
        private void StageContent(string assetPartPath, byte[] buffer, long size)
        {
            log.WriteLog(LogLevel.DEBUG,
                "CWriteAsset::StageContent Entered");

            string requestUrl;
            requestUrl = BaseURL + "/asl-v1/rest/asset/content/" + assetPartPath;

            HttpWebRequest webRequest = null;
            
            webRequest = (HttpWebRequest)HttpWebRequest.Create(requestUrl);
            webRequest.Method = "PUT";
            webRequest.AllowWriteStreamBuffering = false;
            webRequest.SendChunked = true;
            webRequest.ClientCertificates.Add(Certificate);
            webRequest.Proxy = ProxyServer;
            webRequest.Timeout = (int)Math.Ceiling((double)size/1048576.0) * HTTPREQUEST_TIMEOUT;
            webRequest.KeepAlive = true;
            using (Stream webRequestStream = webRequest.GetRequestStream())
            {
                // Writes in 65536-byte pieces; size 150000 writes 65536, 65536 and 18928 bytes.
                int bytesToWrite = 65536;
                long length = size;
                int bufferNumber = 0;
                while (length > 0)
                {
                    if (bytesToWrite > length)
                    {
                        bytesToWrite = (int)length;
                    }

                    webRequestStream.Write(buffer, bufferNumber, bytesToWrite);
                    bufferNumber += bytesToWrite;
                    length = length - bytesToWrite;
                }
                webRequestStream.Close();
            }

            using (HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse())
            {
                if (webResponse.StatusCode != HttpStatusCode.OK)
                {
                    log.WriteLog(LogLevel.INFORMATION, webResponse.StatusCode.ToString());
                    throw new CCloudException(
                        IRM_ERRORID.HTTPERROR);
                }
                string hash = webResponse.Headers.Get("Content-SHA256");
                SHA256 sha256 = new SHA256Managed();
                // The hash covers exactly the size bytes from index 0, the same bytes that were
                // sent.
                byte[] hashBytes = sha256.ComputeHash(buffer, 0, (int)size);
                string calculatedHash = System.Convert.ToBase64String(hashBytes);
                if (hash != null)
                {
                    
                    if (hash != calculatedHash)
                    {
                        log.WriteErrorLog("Hash Problem");
                        throw new CCloudException(IRM_ERRORID.RETRY);
                    }
                }
                
                SetAssetProperties(AssetId,
                        new KeyValuePair<string, object>(HashPropertyName, calculatedHash));
            }
        }

        /// <summary>
        /// Uploads the whole buffer to asset/inline with no path and expects 201 Created. Returns
        /// the reply's x-im-asset-id header, or null if that header is missing. Every queued
        /// property goes along as a request header.
        /// </summary>
        private string StageContentInline(byte[] buffer, long size)
        {
            log.WriteLog(LogLevel.DEBUG,
                "CWriteAsset::StageContentInline Entered");

            string requestUrl;
            requestUrl = BaseURL + @"/asl-v1/rest/asset/inline";

            HttpWebRequest webRequest = null;

            webRequest = (HttpWebRequest)HttpWebRequest.Create(requestUrl);
            webRequest.Method = "PUT";
            webRequest.AllowWriteStreamBuffering = false;
            webRequest.SendChunked = true;
            webRequest.ClientCertificates.Add(Certificate);
            webRequest.Proxy = ProxyServer;
            webRequest.ContentType = "application/binary";
            webRequest.Timeout = (int)Math.Ceiling((double)size/1048576.0) * HTTPREQUEST_TIMEOUT;
            webRequest.KeepAlive = true;
            foreach (KeyValuePair<string, object> kvp in AssetPropertyList)
            {
                string propertyKey = kvp.Key;
                string propertyType = GetXMLType(kvp.Value.GetType().Name);
                string propertyValue;
                // DateTime values use a fixed year-month-day "T" hour:minute:second pattern plus
                // K, which adds an offset, a Z or nothing depending on DateTimeKind. Other values
                // use ToString.
                if (propertyType == "dateTime")
                {
                    DateTime dt = Convert.ToDateTime(kvp.Value);
                    propertyValue = dt.ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ssK");
                }
                else
                {
                    propertyValue = kvp.Value.ToString();
                }
                // This value=V;type=T;option=... format is what CReadAsset.ParseIMCustomProperty
                // splits back into value and type, so a value containing ";" would be cut short
                // when read back.
                webRequest.Headers.Add("x-im-asset-property-" + propertyKey, "value=" + propertyValue + ";type=" + propertyType + ";option=INDEXABLE,DISPLAYABLE");
            }
            using (Stream webRequestStream = webRequest.GetRequestStream())
            {
                // Same chunked write as StageContent; the body carries only the content, since the
                // properties already went out as headers.
                int bytesToWrite = 65536;
                long length = size;
                int bufferNumber = 0;
                while (length > 0)
                {
                    if (bytesToWrite > length)
                    {
                        bytesToWrite = (int)length;
                    }

                    webRequestStream.Write(buffer, bufferNumber, bytesToWrite);
                    bufferNumber += bytesToWrite;
                    length = length - bytesToWrite;
                }
                webRequestStream.Close();
            }

            using (HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse())
            {
                // This endpoint replies 201 Created, not the 200 that the content endpoints
                // expect.
                if (webResponse.StatusCode != HttpStatusCode.Created)
                {
                    log.WriteLog(LogLevel.INFORMATION, webResponse.StatusCode.ToString());
                    throw new CCloudException(
                        IRM_ERRORID.HTTPERROR);
                }
                return webResponse.Headers.Get("x-im-asset-id");
            }
        }
    }

    #endregion
}
