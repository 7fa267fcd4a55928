namespace DalvaVik.torbetec.AssetIdGeneratorAPI {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="AssetIdGeneratorServiceSoapBinding", Namespace="http://soap.assetarchive.example/02-2008/")]
    public class AssetIdGeneratorService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback createAssetIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback createAssetIdWithClientSuppliedIdOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public AssetIdGeneratorService() {
            this.Url = global::DalvaVik.Properties.Settings.Default.DalvaVik_torbetec_AssetIdGeneratorAPI_AssetIdGeneratorService;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public new string Url {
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
        public event createAssetIdCompletedEventHandler createAssetIdCompleted;
        
        /// <remarks/>
        public event createAssetIdWithClientSuppliedIdCompletedEventHandler createAssetIdWithClientSuppliedIdCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://soap.assetarchive.example/02-2008/", ResponseNamespace="http://soap.assetarchive.example/02-2008/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("assetId", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string createAssetId() {
            object[] results = this.Invoke("createAssetId", new object[0]);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void createAssetIdAsync() {
            this.createAssetIdAsync(null);
        }
        
        /// <remarks/>
        public void createAssetIdAsync(object userState) {
            if ((this.createAssetIdOperationCompleted == null)) {
                this.createAssetIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OncreateAssetIdOperationCompleted);
            }
            this.InvokeAsync("createAssetId", new object[0], this.createAssetIdOperationCompleted, userState);
        }
        
        private void OncreateAssetIdOperationCompleted(object arg) {
            if ((this.createAssetIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.createAssetIdCompleted(this, new createAssetIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://soap.assetarchive.example/02-2008/", ResponseNamespace="http://soap.assetarchive.example/02-2008/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("assetId", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string createAssetIdWithClientSuppliedId([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string clientAssetId) {
            object[] results = this.Invoke("createAssetIdWithClientSuppliedId", new object[] {
                        clientAssetId});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void createAssetIdWithClientSuppliedIdAsync(string clientAssetId) {
            this.createAssetIdWithClientSuppliedIdAsync(clientAssetId, null);
        }
        
        /// <remarks/>
        public void createAssetIdWithClientSuppliedIdAsync(string clientAssetId, object userState) {
            if ((this.createAssetIdWithClientSuppliedIdOperationCompleted == null)) {
                this.createAssetIdWithClientSuppliedIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OncreateAssetIdWithClientSuppliedIdOperationCompleted);
            }
            this.InvokeAsync("createAssetIdWithClientSuppliedId", new object[] {
                        clientAssetId}, this.createAssetIdWithClientSuppliedIdOperationCompleted, userState);
        }
        
        private void OncreateAssetIdWithClientSuppliedIdOperationCompleted(object arg) {
            if ((this.createAssetIdWithClientSuppliedIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.createAssetIdWithClientSuppliedIdCompleted(this, new createAssetIdWithClientSuppliedIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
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
