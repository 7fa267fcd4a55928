/*
 * Base class for clients of a SOAP/HTTP asset store. It holds the client certificate, proxy, base
 * URL, current asset id and part path, a logger and retry settings. Most operations throw
 * NOT_IMPLEMENTED so that subclasses can override them. Public wrappers pass their work to
 * MethodExecutor, which picks a protected "_" method by METHOD_NAME, retries web and I/O failures,
 * and turns every failure into a CCloudException. The code comes from GetError and the text from
 * ParseIMError. lastErrorString is shared state: error paths write it and later exceptions carry
 * it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;

using DalvaVik.torbetec.AssetIdGeneratorAPI;
using System.Web.Services;
using System.Security.Cryptography.X509Certificates;
using System.IO;
using System.Xml;
using System.Threading;


namespace DalvaVik
{	

	
	abstract class CDalvaVik
	{		
		protected System.Security.Cryptography.X509Certificates.X509Certificate2 Certificate;
		public IRM_ERRORID IRM_ERRORID;
		protected OPERATIONMODE operMode_;
		protected const long ASSETPART_MAXSIZE = 5368709120;	//5GB

		private string AssetId_;
		public string AssetId
		{
			get { return AssetId_; }
            set { AssetId_ = value; }
		}
		private string AssetPartPath_;
		protected string AssetPartPath
		{
			get { return AssetPartPath_; }
			set { AssetPartPath_ = value; }
		}
		protected string ClientId_ = "";
		public string ClientId
		{
			get { return ClientId_; }
            set { ClientId_ = value; }
		}
		public OPERATIONMODE OperationMode
		{
			get { return operMode_; }
            set { operMode_ = value; }
		}
		protected IWebProxy ProxyServer;
		protected string BaseURL;
		/// <summary>
		/// 120000 ms is two minutes; in the code here it is applied only by the parameterless
		/// GetAssetID.
		/// </summary>
		protected const int HTTPREQUEST_TIMEOUT = 120000;

		/// <summary>
		/// Holds text of the form "code : message" written by the error paths. It is not reset
		/// between calls, so an UNKNOWN_ERROR from MethodExecutor carries whatever text the last
		/// parsed error left.
		/// </summary>
		protected string lastErrorString = "";

		/// <summary>
		/// Counts total attempts, the first one included, because MethodExecutor increments
		/// retryCount before comparing. With 3, the first two failures retry and the third throws.
		/// </summary>
		protected ushort MAX_RETRY_COUNT;
		/// <summary>
		/// Milliseconds that MethodExecutor sleeps before each retry; the constructor's 0 retries
		/// at once.
		/// </summary>
		protected int WAITTIME_NEXT_RETRY;

		public CLogger log;

		public CDalvaVik(X509Certificate2 certificate, IWebProxy webProxy, String baseUrl)
		{
			this.Certificate = certificate;
			this.ProxyServer = webProxy;
			this.BaseURL = baseUrl;
			this.log = CLogger.CreateLogger(null);
			this.lastErrorString = "";
			MAX_RETRY_COUNT = 3;
			WAITTIME_NEXT_RETRY = 0;
		}

		public void SetLogger(CLogger logObj)
		{
			this.log = logObj;
		}		

		/// <summary>
		/// Maps a provider's numeric error code to IRM_ERRORID; for example 2007 gives
		/// OBJECTNOTPRESENT. Any code not listed, including ParseIMError's fallback 99999, gives
		/// PROVIDERERROR.
		/// </summary>
		public IRM_ERRORID GetError(uint IMError)
		{
			IRM_ERRORID error = IRM_ERRORID.PROVIDERERROR;

			switch (IMError)
			{
				case 0:
					error = IRM_ERRORID.NOERROR;
					break;
				case 1500:
					error = IRM_ERRORID.ACCESS_DENIED;
					break;
				case 2007:
					error = IRM_ERRORID.OBJECTNOTPRESENT;
					break;
				case 3000:
					error = IRM_ERRORID.SERVICE_UNAVAILABLE;
					break;
				default:
					error = IRM_ERRORID.PROVIDERERROR;
					break;
			}
			return error;
		}

		/// <summary>
		/// Reads an Error element with ErrorCode and ErrorMessage children, matched in the root
		/// element's own namespace through the "bk" prefix. Malformed XML throws XmlException from
		/// Load, and a non-numeric code throws from Convert.ToUInt32. If there is no message node,
		/// errorString keeps the caller's value.
		/// </summary>
		protected virtual void ParseIMError(string errXML, ref uint errorCode, ref string errorString)
		{
			byte[] encodedString = Encoding.UTF8.GetBytes(errXML);
			MemoryStream ms = new MemoryStream(encodedString);

			XmlDocument doc = new XmlDocument();
			// With no resolver, no external resources referenced by the XML are fetched while it
			// loads.
			doc.XmlResolver = null;
			doc.Load(ms);

			System.Xml.XPath.XPathNavigator nav = doc.CreateNavigator();
			System.Xml.XmlNamespaceManager manager = new System.Xml.XmlNamespaceManager(nav.NameTable);
			manager.AddNamespace("bk", doc.DocumentElement.NamespaceURI);

			// Select the node by using the XmlNamespaceManager
			System.Xml.XPath.XPathNavigator node = nav.SelectSingleNode("/bk:Error/bk:ErrorCode", manager);
			if (node != null)
			{
                errorCode = Convert.ToUInt32(node.Value);
			}
            else
            {
                // The fallback code is not in GetError's table, so it maps to PROVIDERERROR.
                errorCode = 99999;
            }

            node = nav.SelectSingleNode("/bk:Error/bk:ErrorMessage", manager);
			if (node != null)
			{
                errorString = node.Value;
			}
		}

		/// <summary>
		/// Requests an id linked to the caller-supplied client id. No timeout is set here. Any
		/// failure is logged and rethrown as UNKNOWN_ERROR, without the SOAP or HTTP decoding of
		/// the parameterless overload.
		/// </summary>
		protected virtual string GetAssetID(string clientID)
		{
			try
			{
				log.WriteLog(LogLevel.DEBUG, "GetAssetID");
				AssetIdGeneratorService assetIdGenSvc = new AssetIdGeneratorService();
				assetIdGenSvc.ClientCertificates.Add(this.Certificate);
				assetIdGenSvc.Proxy = this.ProxyServer;

				return assetIdGenSvc.createAssetIdWithClientSuppliedId(clientID);
			}
			catch (global::System.Exception ex)
			{
				log.WriteLog(LogLevel.INFORMATION, ex);
				throw new CCloudException(IRM_ERRORID.UNKNOWN_ERROR);
			}

		}

		/// <summary>
		/// Every failure becomes a CCloudException. SOAP faults are decoded with ParseIMError, an
		/// HTTP 407 gives PROXYAUTHENTICATIONERROR, other web failures give HTTPERROR, and anything
		/// else gives UNKNOWN_ERROR.
		/// </summary>
		protected virtual string GetAssetID()
		{
			try
			{
				AssetIdGeneratorService assetIdGenSvc = new AssetIdGeneratorService();
				assetIdGenSvc.ClientCertificates.Add(this.Certificate);
				assetIdGenSvc.Proxy = this.ProxyServer;
				assetIdGenSvc.Timeout = HTTPREQUEST_TIMEOUT;
				return assetIdGenSvc.createAssetId();
			}
			catch (System.Web.Services.Protocols.SoapException ex)
			{
				IRM_ERRORID error_id = IRM_ERRORID.SOAPERROR;
				// A fault without detail stays SOAPERROR and leaves lastErrorString unchanged.
				if (ex.Detail != null && ex.Detail.InnerXml != null)
				{
					log.WriteLog(LogLevel.ERROR, ex.Detail.InnerXml);
                    uint errorCode = 0;
                    string errorString = "";
                    ParseIMError(ex.Detail.InnerXml, ref errorCode, ref errorString);
					error_id = this.GetError(errorCode);
                    this.lastErrorString = errorCode.ToString() + " : " + errorString;
				}

				throw new CCloudException(error_id);
			}
			catch (System.Net.WebException wEx)
			{
				if (wEx.Status == System.Net.WebExceptionStatus.ProtocolError)
				{
					if (((System.Net.HttpWebResponse)wEx.Response).StatusCode == System.Net.HttpStatusCode.ProxyAuthenticationRequired)
					{
						throw new CCloudException(IRM_ERRORID.PROXYAUTHENTICATIONERROR);
					}
				}
				throw new CCloudException(IRM_ERRORID.HTTPERROR);
			}
			catch (System.Exception serverEx)
			{
				this.log.WriteLog(LogLevel.INFORMATION, serverEx);
				throw new CCloudException(IRM_ERRORID.UNKNOWN_ERROR);
			}
		}

		public virtual string CreateAsset(string clientID)
		{
			try
			{
				// Both fields are overwritten only if GetAssetID returns. For id "abc" the part
				// path becomes "abc/0", which is part zero.
				this.AssetId_ = this.GetAssetID(clientID);
				this.AssetPartPath_ = this.AssetId_ + "/0";
				return this.AssetId_;
			}
			catch (CCloudException evtEx)
			{
				throw evtEx;
			}
		}

		/// <summary>
		/// Makes no service call and does not set AssetId. It returns SHA-256 of ClientId's UTF-16
		/// bytes in Base64, so the same ClientId always gives the same 44-character string (32
		/// bytes become 44 characters).
		/// </summary>
		public virtual string CreateAsset()
		{
            System.Security.Cryptography.SHA256 mySHA256 = new System.Security.Cryptography.SHA256Managed();
            byte[] shaByteArray = mySHA256.ComputeHash(Encoding.Unicode.GetBytes(this.ClientId_));
			return Convert.ToBase64String(shaByteArray);
		}


		public virtual string GetAsset(string objectId)
		{
			return objectId;
		}

		/// <summary>
		/// Maps .NET type names to XML Schema type names; unknown names fall back to "string".
		/// ConvertFromXMLTypes reads the resulting names back.
		/// </summary>
		public virtual string GetXMLType(string typeName)
		{
			switch (typeName)
			{
				case "DateTime":
					return "dateTime";
				case "Int32":
					return "int";
				case "Int64":
					return "long";
				case "Double":
					return "double";
				case "Boolean":
					return "boolean";
				case "String":
					return "string";
				case "Single":
					return "float";
				case "IMFilePath":
					return "FilePath";
				default:
					return "string";
			}
		}

		public virtual object ConvertFromXMLTypes(string typeName, string value)
		{
			// Surrounding double quotes are stripped, so "\"42\"" with "int" gives 42. The Convert
			// calls use the current culture and throw FormatException on text that does not parse.
			string strValue = value.Trim(new char[] { '"' });
			switch (typeName)
			{
				case "dateTime":
					return Convert.ToDateTime(strValue);
					
				case "int":
					return Convert.ToInt32(strValue);
					
				case "long":
					return Convert.ToInt64(strValue);
					
				case "double":
					return Convert.ToDouble(strValue);
					
				case "boolean":
					return Convert.ToBoolean(strValue);

				case "string":
					return Convert.ToString(strValue);
			
				case "float":
					return Convert.ToSingle(strValue);
				case "FilePath":
					return new IMFilePath(Convert.ToString(strValue));					

				default:
					return Convert.ToString(strValue);					
			}
		}

		/// <summary>
		/// The public operations from here on throw NOT_IMPLEMENTED unless a subclass overrides
		/// them.
		/// </summary>
		public virtual void CommitAsset()
		{
			throw new CCloudException(IRM_ERRORID.NOT_IMPLEMENTED);
		}		

		public virtual void ReadAssetContent(string assestPartPath, ref byte[] buffer, long offset, ref long size)
		{
			throw new CCloudException(IRM_ERRORID.NOT_IMPLEMENTED);
		}

		public virtual void ReadAssetObject(string assestId)
		{
			throw new CCloudException(IRM_ERRORID.NOT_IMPLEMENTED);
		}

		public virtual void WriteAsset(int assetPart, ref byte[] buffer, long size)
		{
			throw new CCloudException(IRM_ERRORID.NOT_IMPLEMENTED);
		}

		public virtual void SetAssetProperties(string assetPartPath, KeyValuePair<string, Object> propertyKeyValue)
		{
			throw new CCloudException(IRM_ERRORID.NOT_IMPLEMENTED);
		}

		public virtual Object GetAssetProperties(string assetPartPath, string key)
		{
			throw new CCloudException(IRM_ERRORID.NOT_IMPLEMENTED);
		}

		public virtual string[] SearchAssetId(string sqlQueryCondition, bool useTempAssetId)
		{
			throw new CCloudException(IRM_ERRORID.NOT_IMPLEMENTED);
		}

		public virtual string SearchAssetID(string[] colNames, string whereCondition, string[] colValuesToMatch, bool bUseTempAssetID)
		{
			throw new CCloudException(IRM_ERRORID.NOT_IMPLEMENTED);
		}

		public virtual List<string> SearchAssetIDs(string[] colNames, string whereCondition, string[] colValuesToMatch, bool bUseTempAssetID)
		{
			throw new CCloudException(IRM_ERRORID.NOT_IMPLEMENTED);
		}

		public virtual MetaDataList GetAssetProperties(string assetPartPath)
		{
			throw new CCloudException(IRM_ERRORID.NOT_IMPLEMENTED);
		}

		public virtual void DeleteAsset(string assetId)
		{
			throw new CCloudException(IRM_ERRORID.NOT_IMPLEMENTED);
		} 

		public virtual void DeleteAsset(string[] assetId)
		{
			throw new CCloudException(IRM_ERRORID.NOT_IMPLEMENTED);
		} 

		public virtual void BeginWriteAsset(int assetPart)
		{
			throw new CCloudException(IRM_ERRORID.NOT_IMPLEMENTED);
		}

		public virtual void ContinueWriteAsset(ref byte[] buffer, long size)
		{
			throw new CCloudException(IRM_ERRORID.NOT_IMPLEMENTED);
		}

		public virtual void EndWriteAsset()
		{
			throw new CCloudException(IRM_ERRORID.NOT_IMPLEMENTED);
		}

		public virtual void BeginReadAsset(string assetPartPath)
		{
			throw new CCloudException(IRM_ERRORID.NOT_IMPLEMENTED);
		}

		public virtual int ContinueReadAsset(ref byte[] buffer, long offset, ref long size)
		{
			throw new CCloudException(IRM_ERRORID.NOT_IMPLEMENTED);
		}

		public virtual void EndReadAsset()
		{
			throw new CCloudException(IRM_ERRORID.NOT_IMPLEMENTED);
		}

		public virtual double GetUsedSpaceSize()
		{
			throw new CCloudException(IRM_ERRORID.NOT_IMPLEMENTED);
		}

		public virtual void Search(string[] _colNames, string _whereCondition)
		{
			throw new CCloudException(IRM_ERRORID.NOT_IMPLEMENTED);
		}

		#region Protected Methods

		/// <summary>
		/// These are the targets MethodExecutor dispatches to; subclasses override the ones they
		/// support.
		/// </summary>
		protected virtual CMethodOutput _ReadAssetContent(CMethodInput _methodInput)
		{
			throw new CCloudException(IRM_ERRORID.NOT_IMPLEMENTED);
		}

		protected virtual CMethodOutput _ReadAssetObject(CMethodInput methodInput)
		{
			throw new CCloudException(IRM_ERRORID.NOT_IMPLEMENTED);
		}

		protected virtual CMethodOutput _GetUsedSpaceSize(CMethodInput methodInput)
		{
			throw new CCloudException(IRM_ERRORID.NOT_IMPLEMENTED);
		}

		protected virtual CMethodOutput _CommitAsset(CMethodInput methodInput)
		{
			throw new CCloudException(IRM_ERRORID.NOT_IMPLEMENTED);
		}

		protected virtual CMethodOutput _WriteAsset(CMethodInput methodInput)
		{
			throw new CCloudException(IRM_ERRORID.NOT_IMPLEMENTED);
		}

		protected virtual CMethodOutput _SearchAssetID(CMethodInput _methodInput)
		{
			throw new CCloudException(IRM_ERRORID.NOT_IMPLEMENTED);
		}

		protected virtual CMethodOutput _DeleteAsset(CMethodInput _methodInput)
		{
			throw new CCloudException(IRM_ERRORID.NOT_IMPLEMENTED);
		}

		protected virtual CMethodOutput _DeleteAssetArray(CMethodInput _methodInput)
		{
			throw new CCloudException(IRM_ERRORID.NOT_IMPLEMENTED);
		}

		protected virtual CMethodOutput _Search(CMethodInput _methodInput)
		{
			throw new CCloudException(IRM_ERRORID.NOT_IMPLEMENTED);
		}

		protected virtual CMethodOutput _SearchAssetIDs(CMethodInput _methodInput)
		{
			throw new CCloudException(IRM_ERRORID.NOT_IMPLEMENTED);
		}

		#endregion

		/// <summary>
		/// Runs the "_" method chosen by methodName and returns its result. SOAP faults,
		/// certificate and proxy-authentication failures, CCloudExceptions and other exceptions are
		/// thrown at once. Other WebExceptions and IOExceptions share one retryCount, so one web
		/// failure followed by two I/O failures throws on the third attempt when MAX_RETRY_COUNT is
		/// 3.
		/// </summary>
		protected CMethodOutput MethodExecutor(METHOD_NAME methodName, CMethodInput methodInput)
		{
			bool isRetry = false;
			ushort retryCount = 0;
			do
			{
				if (isRetry)
				{
					// Runs only before a retry, never before the first attempt.
					System.Threading.Thread.Sleep(WAITTIME_NEXT_RETRY);
					isRetry = false;
				}
				try
				{
					switch (methodName)
					{
						case METHOD_NAME.GET_USED_SPACED_SIZE:
							return _GetUsedSpaceSize(methodInput);
						case METHOD_NAME.COMMIT_ASSET:
							return _CommitAsset(methodInput);
						case METHOD_NAME.WRITE_ASSET:
							return _WriteAsset(methodInput);
						case METHOD_NAME.READ_ASSET_OBJECT:
							return _ReadAssetObject(methodInput);
						case METHOD_NAME.READ_ASSET_CONTENT:
							return _ReadAssetContent(methodInput);
						case METHOD_NAME.SEARCH_ASSETID:
							return _SearchAssetID(methodInput);
						case METHOD_NAME.DELETE_ASSET:
							return _DeleteAsset(methodInput);
						case METHOD_NAME.DELETE_ASSET_ARRAY:
							return _DeleteAssetArray(methodInput);
						case METHOD_NAME.SEARCH_ASSET:
							return _Search(methodInput);
						// Inline writes share _WriteAsset with WRITE_ASSET; any difference between
						// them has to come from methodInput.
						case METHOD_NAME.WRITE_ASSET_INLINE:
							return _WriteAsset(methodInput);
                        case METHOD_NAME.SEARCH_ASSETIDS:
                            return _SearchAssetIDs(methodInput);
					}
				}
				catch (System.Web.Services.Protocols.SoapException spEx)
				{
					IRM_ERRORID error_id = IRM_ERRORID.SOAPERROR;
					// SOAP faults are never retried; the decoded provider code picks the error id.
					if (spEx.Detail != null && spEx.Detail.InnerXml != null)
					{
						log.WriteLog(LogLevel.ERROR, spEx.Detail.InnerXml);
                        uint errorCode = 0;
                        string errorString = "";
                        ParseIMError(spEx.Detail.InnerXml, ref errorCode, ref errorString);
                        error_id = this.GetError(errorCode);
						this.lastErrorString = errorCode.ToString() + " : " + errorString;
					}
					log.WriteErrorLog("Exception. MethodExecutor:Method" + methodName.ToString(), spEx);
					throw new CCloudException(error_id, this.lastErrorString);
				}
				catch (System.Net.WebException wEx)
				{
					log.WriteErrorLog("Exception. MethodExecutor:Method" + methodName.ToString(), wEx);
					// The finally closes the error response both when this attempt is retried and
					// when an exception is thrown from inside.
					try
					{
					// A 407 and a certificate trust failure are thrown at once. Other protocol
					// errors and statuses fall through to the retry count.
					if (wEx.Status == System.Net.WebExceptionStatus.ProtocolError)
					{
						HttpWebResponse responseError = ((System.Net.HttpWebResponse)wEx.Response);
						if (responseError.StatusCode == System.Net.HttpStatusCode.ProxyAuthenticationRequired)
						{
							throw new CCloudException(IRM_ERRORID.PROXYAUTHENTICATIONERROR, ((System.Net.HttpWebResponse)wEx.Response).StatusDescription);
						}
					}
					else if (wEx.Status == System.Net.WebExceptionStatus.TrustFailure)
					{
						throw new CCloudException(IRM_ERRORID.CERTIFICATEERROR, "A server certificate could not be validated.");
					}
					// With MAX_RETRY_COUNT 3, retryCount becomes 1 and then 2, both below 3, so
					// those attempts retry; at 3 the failure is thrown.
					if (++retryCount >= this.MAX_RETRY_COUNT)
					{
						isRetry = false;
						if (wEx.Status == System.Net.WebExceptionStatus.ProtocolError)
						{
							// The body is read in 4096-byte chunks as ASCII and parsed as provider
							// error XML. A body that is not XML gives HTTPERROR with the
							// exception's message.
							if (wEx.Response != null)
							{
								StringBuilder sb = new StringBuilder();
								int chunkSize = 4096;
								Byte[] buffer = new Byte[chunkSize];
								int bytesRead;
								while ((bytesRead = wEx.Response.GetResponseStream().Read(buffer, 0, chunkSize)) > 0)
								{
									sb.Append(Encoding.ASCII.GetString(buffer, 0, bytesRead));
								}
								uint errorCode = 0;
								string errorString = "";
								try
								{
									ParseIMError(sb.ToString(), ref errorCode, ref errorString);
								}
								catch (XmlException)
								{
									throw new CCloudException(IRM_ERRORID.HTTPERROR, wEx.Message);
								}
								IRM_ERRORID error_id = this.GetError(errorCode);
								this.lastErrorString = errorCode.ToString() + " : " + errorString;
								throw new CCloudException(error_id, this.lastErrorString);
							}
							throw new CCloudException(IRM_ERRORID.HTTPERROR, wEx.Message);
						}
						else if (wEx.Status == System.Net.WebExceptionStatus.SendFailure)
						{
							// A send failure maps to HTTP_CONNECT_FAILED; other statuses, such as
							// timeouts, map to HTTPERROR.
							throw new CCloudException(IRM_ERRORID.HTTP_CONNECT_FAILED, wEx.Message);
						}

						throw new CCloudException(IRM_ERRORID.HTTPERROR, wEx.Message);

					}
					isRetry = true;
					}
					finally
					{
						if (wEx.Response != null)
							wEx.Response.Close();
					}
				}
				catch (System.IO.IOException ioEx)
				{
					log.WriteErrorLog("Exception. MethodExecutor:Method" + methodName.ToString(), ioEx);
					// I/O failures follow the same counting as web failures and share the same
					// retryCount.
					if (++retryCount >= this.MAX_RETRY_COUNT)
					{
						isRetry = false;
						throw new CCloudException(IRM_ERRORID.HTTPERROR, ioEx.Message);
					}
					isRetry = true;
				}
				catch (CCloudException cloudEx)
				{
					log.WriteErrorLog("Exception. MethodExecutor:Method" + methodName.ToString(), cloudEx);
					throw cloudEx;
				}
				catch (System.Exception serverEx)
				{
					log.WriteErrorLog("Exception. MethodExecutor:Method" + methodName.ToString(), serverEx);

					// Exceptions of any other type are not retried and become UNKNOWN_ERROR.
					throw new CCloudException(IRM_ERRORID.UNKNOWN_ERROR, this.lastErrorString);
				}
			} while (isRetry);

			// Reached only when methodName has no case in the switch, because the loop then ends
			// with isRetry false.
			throw new System.Exception();
		}
	}

}
