/*
 * Reports how much storage space is in use by asking a SOAP storage-information service.
 * GetUsedSpaceSize sends the request through the base class's MethodExecutor, which calls
 * _GetUsedSpaceSize and supplies retries and error mapping. _GetUsedSpaceSize builds the service
 * client from the base's URL, proxy and certificate.
 */
using System;

using DalvaVik.torbetec.StorageInformationAPI;
using DalvaVik.torbetec.AssetIdGeneratorAPI;
using System.Net;
using System.Web;
using System.Web.Services;
using System.Security.Cryptography.X509Certificates;

namespace DalvaVik
{
    class CAssetStorageSummary : CDalvaVik
	{
		public CAssetStorageSummary(System.Security.Cryptography.X509Certificates.X509Certificate2 certificate, IWebProxy webProxy, String baseUrl)
            : base(certificate, webProxy, baseUrl)
		{
		}
		
		#region CDalvaVik members

		protected override CMethodOutput _GetUsedSpaceSize(CMethodInput methodInput)
		{
			StorageInformationService stSvc = new StorageInformationService();
			stSvc.Url = this.BaseURL + "/asl-v1/soap/StorageInformationService";
			stSvc.Proxy = this.ProxyServer;
			stSvc.ClientCertificates.Add(Certificate);
			StorageInfoSummary summary = stSvc.getStorageInfoSummary(null);

			CGetUsedSpaceSizeMethodOutput op = new CGetUsedSpaceSizeMethodOutput();
			// Only the first totalStorageInfo entry is read; an empty array throws
			// IndexOutOfRangeException, which MethodExecutor turns into UNKNOWN_ERROR.
			op.GetUsedSpaceSizeMethodRetVal = summary.totalStorageInfo[0].storedSize;
			return op;
		}

		public override double GetUsedSpaceSize()
		{
			CMethodInput methodInput = new CMethodInput();
			CMethodOutput methodOutput = this.MethodExecutor(METHOD_NAME.GET_USED_SPACED_SIZE, methodInput);
			return ((CGetUsedSpaceSizeMethodOutput)methodOutput).GetUsedSpaceSizeMethodRetVal;
		}
		#endregion
	}
}
