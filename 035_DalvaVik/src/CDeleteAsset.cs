/*
 * Deletes assets through the destruction SOAP service, either one ID or many. Each public
 * DeleteAsset overload wraps its IDs in a CDeleteAssetMethodInput and passes it to the base
 * MethodExecutor under a method name. The protected overrides cast that input back and set up a
 * DestructionService with the instance's client certificate, proxy and timeout. They then call
 * destroyAssets, and the array path sends the IDs in batches of at most 1024 per call.
 */
using DalvaVik.torbetec.DestructionAPI;
using System;
using System.Net;
using System.Security.Cryptography.X509Certificates;

namespace DalvaVik
{
    class CDeleteAsset : CDalvaVik
    {
        public CDeleteAsset(X509Certificate2 certificate, IWebProxy webProxy, string baseUrl)
            : base(certificate, webProxy, baseUrl)
        {

        }

        /// <summary>
        /// This methods deletes an asset
        /// </summary>
        public override void DeleteAsset(string assetId)
        {
            CDeleteAssetMethodInput methodInput = new CDeleteAssetMethodInput(assetId);
            MethodExecutor(METHOD_NAME.DELETE_ASSET, methodInput);
        }

        /// <summary>
        /// This methods deletes an asset
        /// </summary>
        protected override CMethodOutput _DeleteAsset(CMethodInput _methodInput)
        {
            this.log.WriteDebugLog("DeleteAsset Entered");
            CDeleteAssetMethodInput methodInput = (CDeleteAssetMethodInput)_methodInput;

            DestructionService provider = new DestructionService();
            provider.ClientCertificates.Add(this.Certificate);
            provider.Proxy = this.ProxyServer;
            provider.Timeout = HTTPREQUEST_TIMEOUT;
            // destroyAssets takes an array, so the single ID is sent as a one-element batch.
            string[] assetIds = new string[] { methodInput.assetId };
            provider.destroyAssets(assetIds);

            return new CMethodOutput();
        }

        /// <summary>
        /// This methods deletes an asset array
        /// </summary>
        public override void DeleteAsset(string[] assetId)
        {
            CDeleteAssetMethodInput methodInput = new CDeleteAssetMethodInput(assetId);
            MethodExecutor(METHOD_NAME.DELETE_ASSET_ARRAY, methodInput);
        }

        /// <summary>
        /// This methods deletes an asset array
        /// </summary>
        protected override CMethodOutput _DeleteAssetArray(CMethodInput _methodInput)
        {
            this.log.WriteDebugLog("DeleteAssetArray Entered");
            CDeleteAssetMethodInput methodInput = (CDeleteAssetMethodInput)_methodInput;

            DestructionService provider = new DestructionService();
            provider.ClientCertificates.Add(this.Certificate);
            provider.Proxy = this.ProxyServer;
            // The batch path uses a fixed 300000 ms timeout rather than HTTPREQUEST_TIMEOUT, and
            // the same service object serves every batch.
            provider.Timeout = 300000;
            // The loop steps through the IDs 1024 at a time. For 2500 IDs the batches hold 1024,
            // 1024 and 452 (2500 - 2048). An empty array makes no service call.
            for (int i = 0; i < methodInput.assetIdArray.Length; i = i + 1024)
            {
                int subAssetIdCount;
                string[] subAssetIdArray;

                if (i + 1024 < methodInput.assetIdArray.Length)
                {
                    subAssetIdCount = 1024;
                }
                else
                {
                    subAssetIdCount = methodInput.assetIdArray.Length - i;
                }
                subAssetIdArray = new string[subAssetIdCount];
                // Copying the slice that starts at i makes each batch a fresh array of exactly
                // subAssetIdCount entries. A batch that throws ends the loop, so the batches after
                // it are not sent.
                Array.Copy(methodInput.assetIdArray, i, subAssetIdArray, 0, subAssetIdCount);
                provider.destroyAssets(subAssetIdArray);
            }

            return new CMethodOutput();
        }
    }
}
