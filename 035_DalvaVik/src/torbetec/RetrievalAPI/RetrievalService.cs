#pragma warning disable 1591

namespace DalvaVik.torbetec.RetrievalAPI {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Xml.Schema;
    using System.ComponentModel;
    using System.Web.Services;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="RetrievalServiceSoapBinding", Namespace="http://soap.cl.irmrap.erm.digital.torbetec.com/10-2008/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(getAsset))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(getAssetResponse))]
    public class RetrievalService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback getAssetOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public RetrievalService() {
            this.Url = global::DalvaVik.Properties.Settings.Default.DalvaVik_torbetec_RetrievalAPI_RetrievalService;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public event getAssetCompletedEventHandler getAssetCompleted;
        
        /// <remarks/>
        public string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        /// <remarks/>
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://soap.cl.irmrap.erm.digital.torbetec.com/10-2008/", ResponseNamespace="http://soap.cl.irmrap.erm.digital.torbetec.com/10-2008/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("Asset", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Asset getAsset([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string assetId) {
            object[] results = this.Invoke("getAsset", new object[] {
                        assetId});
            return ((Asset)(results[0]));
        }
        
        /// <remarks/>
        public void getAssetAsync(string assetId) {
            this.getAssetAsync(assetId, null);
        }
        
        /// <remarks/>
        public void getAssetAsync(string assetId, object userState) {
            if ((this.getAssetOperationCompleted == null)) {
                this.getAssetOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAssetOperationCompleted);
            }
            this.InvokeAsync("getAsset", new object[] {
                        assetId}, this.getAssetOperationCompleted, userState);
        }
        
        private void OngetAssetOperationCompleted(object arg) {
            if ((this.getAssetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAssetCompleted(this, new getAssetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}

#pragma warning restore 1591
