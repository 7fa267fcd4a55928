namespace Vim25Api {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    
    
    /// <remarks/>
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public bool DoesCustomizationSpecExist(ManagedObjectReference _this, string name) {
            // The string passed to Invoke must equal this method's own name. The SOAP client finds
            // the method by that name and reads its SoapDocumentMethod and return attributes to
            // build the request and parse the reply, so renaming the method without changing the
            // string breaks the call. The array order must match the parameter order of that
            // method.
            object[] results = this.Invoke("DoesCustomizationSpecExist", new object[] {
                        _this,
                        name});
            // Invoke returns the return value first, followed by any out parameters. This method
            // has none, so index 0 is the parsed returnval element. A SOAP fault from the server
            // is thrown as an exception before this line runs.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDoesCustomizationSpecExist(ManagedObjectReference _this, string name, System.AsyncCallback callback, object asyncState) {
            // Begin starts the request and returns at once. The IAsyncResult it returns must be
            // passed to EndDoesCustomizationSpecExist to get the result or see the error. The same
            // name lookup as in the synchronous method applies, so the attributes on
            // DoesCustomizationSpecExist also govern this request.
            return this.BeginInvoke("DoesCustomizationSpecExist", new object[] {
                        _this,
                        name}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndDoesCustomizationSpecExist(System.IAsyncResult asyncResult) {
            // EndInvoke blocks until the response arrives if it has not yet come. It rethrows any
            // transport error or SOAP fault raised during the call, so this is where failures of
            // the Begin path surface.
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void DoesCustomizationSpecExistAsync(ManagedObjectReference _this, string name) {
            // With a null userState the call cannot be told apart from other pending calls of this
            // client, either in the completion handler or by CancelAsync.
            this.DoesCustomizationSpecExistAsync(_this, name, null);
        }
        
        /// <remarks/>
        public void DoesCustomizationSpecExistAsync(ManagedObjectReference _this, string name, object userState) {
            // The callback delegate is created on first use and then reused for every later call
            // of this operation, instead of one being allocated per call.
            if ((this.DoesCustomizationSpecExistOperationCompleted == null)) {
                this.DoesCustomizationSpecExistOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDoesCustomizationSpecExistOperationCompleted);
            }
            // The completion is raised through OnDoesCustomizationSpecExistOperationCompleted on
            // the synchronization context that was current when this method was called, so a UI
            // caller gets the event on its own thread.
            this.InvokeAsync("DoesCustomizationSpecExist", new object[] {
                        _this,
                        name}, this.DoesCustomizationSpecExistOperationCompleted, userState);
        }
        
        private void OnDoesCustomizationSpecExistOperationCompleted(object arg) {
            // With no subscriber the outcome is dropped, including any error, so a failed call
            // made through this path reports nothing.
            if ((this.DoesCustomizationSpecExistCompleted != null)) {
                // The base class passes an InvokeCompletedEventArgs here. It carries the raw
                // results array, the error, the cancel flag and the caller's userState.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed event args wrap the same results array, whose first entry holds the
                // boolean.
                this.DoesCustomizationSpecExistCompleted(this, new DoesCustomizationSpecExistCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public CustomizationSpecItem GetCustomizationSpec(ManagedObjectReference _this, string name) {
            // The request carries name as a string element next to the _this reference. The cast
            // below relies on the return type declared on this method, which the serializer used
            // to read returnval.
            object[] results = this.Invoke("GetCustomizationSpec", new object[] {
                        _this,
                        name});
            return ((CustomizationSpecItem)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetCustomizationSpec(ManagedObjectReference _this, string name, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetCustomizationSpec", new object[] {
                        _this,
                        name}, callback, asyncState);
        }
        
        /// <remarks/>
        public CustomizationSpecItem EndGetCustomizationSpec(System.IAsyncResult asyncResult) {
            // If the server faulted, EndInvoke throws here and the cast is never reached.
            object[] results = this.EndInvoke(asyncResult);
            return ((CustomizationSpecItem)(results[0]));
        }
        
        /// <remarks/>
        public void GetCustomizationSpecAsync(ManagedObjectReference _this, string name) {
            this.GetCustomizationSpecAsync(_this, name, null);
        }
        
        /// <remarks/>
        public void GetCustomizationSpecAsync(ManagedObjectReference _this, string name, object userState) {
            if ((this.GetCustomizationSpecOperationCompleted == null)) {
                // Each operation keeps its own delegate field, so the completions of different
                // operations never share a handler.
                this.GetCustomizationSpecOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCustomizationSpecOperationCompleted);
            }
            this.InvokeAsync("GetCustomizationSpec", new object[] {
                        _this,
                        name}, this.GetCustomizationSpecOperationCompleted, userState);
        }
        
        private void OnGetCustomizationSpecOperationCompleted(object arg) {
            if ((this.GetCustomizationSpecCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // GetCustomizationSpecCompleted receives the results array untouched. The
                // CustomizationSpecItem sits at index 0.
                this.GetCustomizationSpecCompleted(this, new GetCustomizationSpecCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void CreateCustomizationSpec(ManagedObjectReference _this, CustomizationSpecItem item) {
            // No return element is read for this void operation. The call still blocks until the
            // server answers, and a fault is thrown to the caller.
            this.Invoke("CreateCustomizationSpec", new object[] {
                        _this,
                        item});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateCustomizationSpec(ManagedObjectReference _this, CustomizationSpecItem item, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateCustomizationSpec", new object[] {
                        _this,
                        item}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndCreateCustomizationSpec(System.IAsyncResult asyncResult) {
            // End must still be called on this void operation, because only EndInvoke reports a
            // fault or transport error from the Begin path.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void CreateCustomizationSpecAsync(ManagedObjectReference _this, CustomizationSpecItem item) {
            this.CreateCustomizationSpecAsync(_this, item, null);
        }
        
        /// <remarks/>
        public void CreateCustomizationSpecAsync(ManagedObjectReference _this, CustomizationSpecItem item, object userState) {
            if ((this.CreateCustomizationSpecOperationCompleted == null)) {
                this.CreateCustomizationSpecOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateCustomizationSpecOperationCompleted);
            }
            this.InvokeAsync("CreateCustomizationSpec", new object[] {
                        _this,
                        item}, this.CreateCustomizationSpecOperationCompleted, userState);
        }
        
        private void OnCreateCustomizationSpecOperationCompleted(object arg) {
            if ((this.CreateCustomizationSpecCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Void operations have no results, so the plain AsyncCompletedEventArgs is used
                // and only Error, Cancelled and UserState reach the handler.
                this.CreateCustomizationSpecCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void OverwriteCustomizationSpec(ManagedObjectReference _this, CustomizationSpecItem item) {
            // The request shape is identical to CreateCustomizationSpec. Only the operation name
            // sent to the server differs, so the two must not be confused when edited.
            this.Invoke("OverwriteCustomizationSpec", new object[] {
                        _this,
                        item});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginOverwriteCustomizationSpec(ManagedObjectReference _this, CustomizationSpecItem item, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("OverwriteCustomizationSpec", new object[] {
                        _this,
                        item}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndOverwriteCustomizationSpec(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void OverwriteCustomizationSpecAsync(ManagedObjectReference _this, CustomizationSpecItem item) {
            this.OverwriteCustomizationSpecAsync(_this, item, null);
        }
        
        /// <remarks/>
        public void OverwriteCustomizationSpecAsync(ManagedObjectReference _this, CustomizationSpecItem item, object userState) {
            if ((this.OverwriteCustomizationSpecOperationCompleted == null)) {
                this.OverwriteCustomizationSpecOperationCompleted = new System.Threading.SendOrPostCallback(this.OnOverwriteCustomizationSpecOperationCompleted);
            }
            this.InvokeAsync("OverwriteCustomizationSpec", new object[] {
                        _this,
                        item}, this.OverwriteCustomizationSpecOperationCompleted, userState);
        }
        
        private void OnOverwriteCustomizationSpecOperationCompleted(object arg) {
            if ((this.OverwriteCustomizationSpecCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // As with the other void operations, only error, cancel flag and userState reach
                // subscribers.
                this.OverwriteCustomizationSpecCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeleteCustomizationSpec(ManagedObjectReference _this, string name) {
            // The spec is identified by name alone. Nothing is returned, so success is known only
            // from the absence of an exception.
            this.Invoke("DeleteCustomizationSpec", new object[] {
                        _this,
                        name});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDeleteCustomizationSpec(ManagedObjectReference _this, string name, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteCustomizationSpec", new object[] {
                        _this,
                        name}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDeleteCustomizationSpec(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DeleteCustomizationSpecAsync(ManagedObjectReference _this, string name) {
            this.DeleteCustomizationSpecAsync(_this, name, null);
        }
        
        /// <remarks/>
        public void DeleteCustomizationSpecAsync(ManagedObjectReference _this, string name, object userState) {
            if ((this.DeleteCustomizationSpecOperationCompleted == null)) {
                this.DeleteCustomizationSpecOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteCustomizationSpecOperationCompleted);
            }
            this.InvokeAsync("DeleteCustomizationSpec", new object[] {
                        _this,
                        name}, this.DeleteCustomizationSpecOperationCompleted, userState);
        }
        
        private void OnDeleteCustomizationSpecOperationCompleted(object arg) {
            if ((this.DeleteCustomizationSpecCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteCustomizationSpecCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DuplicateCustomizationSpec(ManagedObjectReference _this, string name, string newName) {
            // The values map to parameters by position. Swapping name and newName in this array
            // would send each value under the other's element name.
            this.Invoke("DuplicateCustomizationSpec", new object[] {
                        _this,
                        name,
                        newName});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDuplicateCustomizationSpec(ManagedObjectReference _this, string name, string newName, System.AsyncCallback callback, object asyncState) {
            // The order here must match DuplicateCustomizationSpec's parameters, because its
            // metadata is used to write this request.
            return this.BeginInvoke("DuplicateCustomizationSpec", new object[] {
                        _this,
                        name,
                        newName}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDuplicateCustomizationSpec(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DuplicateCustomizationSpecAsync(ManagedObjectReference _this, string name, string newName) {
            this.DuplicateCustomizationSpecAsync(_this, name, newName, null);
        }
        
        /// <remarks/>
        public void DuplicateCustomizationSpecAsync(ManagedObjectReference _this, string name, string newName, object userState) {
            if ((this.DuplicateCustomizationSpecOperationCompleted == null)) {
                this.DuplicateCustomizationSpecOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDuplicateCustomizationSpecOperationCompleted);
            }
            // The argument order must match the synchronous method's parameters, as in the Begin
            // variant.
            this.InvokeAsync("DuplicateCustomizationSpec", new object[] {
                        _this,
                        name,
                        newName}, this.DuplicateCustomizationSpecOperationCompleted, userState);
        }
        
        private void OnDuplicateCustomizationSpecOperationCompleted(object arg) {
            if ((this.DuplicateCustomizationSpecCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DuplicateCustomizationSpecCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RenameCustomizationSpec(ManagedObjectReference _this, string name, string newName) {
            // As in DuplicateCustomizationSpec, the positions of name and newName decide which
            // element each value is written to.
            this.Invoke("RenameCustomizationSpec", new object[] {
                        _this,
                        name,
                        newName});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRenameCustomizationSpec(ManagedObjectReference _this, string name, string newName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RenameCustomizationSpec", new object[] {
                        _this,
                        name,
                        newName}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRenameCustomizationSpec(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void RenameCustomizationSpecAsync(ManagedObjectReference _this, string name, string newName) {
            this.RenameCustomizationSpecAsync(_this, name, newName, null);
        }
        
        /// <remarks/>
        public void RenameCustomizationSpecAsync(ManagedObjectReference _this, string name, string newName, object userState) {
            if ((this.RenameCustomizationSpecOperationCompleted == null)) {
                this.RenameCustomizationSpecOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRenameCustomizationSpecOperationCompleted);
            }
            this.InvokeAsync("RenameCustomizationSpec", new object[] {
                        _this,
                        name,
                        newName}, this.RenameCustomizationSpecOperationCompleted, userState);
        }
        
        private void OnRenameCustomizationSpecOperationCompleted(object arg) {
            if ((this.RenameCustomizationSpecCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RenameCustomizationSpecCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string CustomizationSpecItemToXml(ManagedObjectReference _this, CustomizationSpecItem item) {
            // The server returns the XML as a single string in returnval. It is handed back here
            // without being parsed.
            object[] results = this.Invoke("CustomizationSpecItemToXml", new object[] {
                        _this,
                        item});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCustomizationSpecItemToXml(ManagedObjectReference _this, CustomizationSpecItem item, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CustomizationSpecItemToXml", new object[] {
                        _this,
                        item}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndCustomizationSpecItemToXml(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void CustomizationSpecItemToXmlAsync(ManagedObjectReference _this, CustomizationSpecItem item) {
            this.CustomizationSpecItemToXmlAsync(_this, item, null);
        }
        
        /// <remarks/>
        public void CustomizationSpecItemToXmlAsync(ManagedObjectReference _this, CustomizationSpecItem item, object userState) {
            if ((this.CustomizationSpecItemToXmlOperationCompleted == null)) {
                this.CustomizationSpecItemToXmlOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCustomizationSpecItemToXmlOperationCompleted);
            }
            this.InvokeAsync("CustomizationSpecItemToXml", new object[] {
                        _this,
                        item}, this.CustomizationSpecItemToXmlOperationCompleted, userState);
        }
        
        private void OnCustomizationSpecItemToXmlOperationCompleted(object arg) {
            if ((this.CustomizationSpecItemToXmlCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CustomizationSpecItemToXmlCompleted(this, new CustomizationSpecItemToXmlCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public CustomizationSpecItem XmlToCustomizationSpecItem(ManagedObjectReference _this, string specItemXml) {
            // specItemXml is written as the text of one string element, so the serializer escapes
            // its markup instead of embedding it as child elements.
            object[] results = this.Invoke("XmlToCustomizationSpecItem", new object[] {
                        _this,
                        specItemXml});
            // The server does the parsing, and the result comes back already deserialized into a
            // CustomizationSpecItem.
            return ((CustomizationSpecItem)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginXmlToCustomizationSpecItem(ManagedObjectReference _this, string specItemXml, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("XmlToCustomizationSpecItem", new object[] {
                        _this,
                        specItemXml}, callback, asyncState);
        }
        
        /// <remarks/>
        public CustomizationSpecItem EndXmlToCustomizationSpecItem(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CustomizationSpecItem)(results[0]));
        }
        
        /// <remarks/>
        public void XmlToCustomizationSpecItemAsync(ManagedObjectReference _this, string specItemXml) {
            this.XmlToCustomizationSpecItemAsync(_this, specItemXml, null);
        }
        
        /// <remarks/>
        public void XmlToCustomizationSpecItemAsync(ManagedObjectReference _this, string specItemXml, object userState) {
            if ((this.XmlToCustomizationSpecItemOperationCompleted == null)) {
                this.XmlToCustomizationSpecItemOperationCompleted = new System.Threading.SendOrPostCallback(this.OnXmlToCustomizationSpecItemOperationCompleted);
            }
            this.InvokeAsync("XmlToCustomizationSpecItem", new object[] {
                        _this,
                        specItemXml}, this.XmlToCustomizationSpecItemOperationCompleted, userState);
        }
        
        private void OnXmlToCustomizationSpecItemOperationCompleted(object arg) {
            if ((this.XmlToCustomizationSpecItemCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.XmlToCustomizationSpecItemCompleted(this, new XmlToCustomizationSpecItemCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void CheckCustomizationResources(ManagedObjectReference _this, string guestOs) {
            // guestOs is the only value besides _this. No result is read, so a server-side failure
            // shows up only as a thrown fault.
            this.Invoke("CheckCustomizationResources", new object[] {
                        _this,
                        guestOs});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCheckCustomizationResources(ManagedObjectReference _this, string guestOs, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CheckCustomizationResources", new object[] {
                        _this,
                        guestOs}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndCheckCustomizationResources(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void CheckCustomizationResourcesAsync(ManagedObjectReference _this, string guestOs) {
            this.CheckCustomizationResourcesAsync(_this, guestOs, null);
        }
        
        /// <remarks/>
        public void CheckCustomizationResourcesAsync(ManagedObjectReference _this, string guestOs, object userState) {
            if ((this.CheckCustomizationResourcesOperationCompleted == null)) {
                this.CheckCustomizationResourcesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckCustomizationResourcesOperationCompleted);
            }
            this.InvokeAsync("CheckCustomizationResources", new object[] {
                        _this,
                        guestOs}, this.CheckCustomizationResourcesOperationCompleted, userState);
        }
        
        private void OnCheckCustomizationResourcesOperationCompleted(object arg) {
            if ((this.CheckCustomizationResourcesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CheckCustomizationResourcesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public HostConnectInfo QueryConnectionInfo(ManagedObjectReference _this, string hostname, int port, string username, string password, string sslThumbprint) {
            // port is an int, so it is always written, even when 0. Null strings among hostname,
            // username, password and sslThumbprint are left out of the request rather than sent
            // empty.
            object[] results = this.Invoke("QueryConnectionInfo", new object[] {
                        _this,
                        hostname,
                        port,
                        username,
                        password,
                        sslThumbprint});
            // The HostConnectInfo type comes from this method's declared return type, which the
            // serializer used to read returnval.
            return ((HostConnectInfo)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryConnectionInfo(ManagedObjectReference _this, string hostname, int port, string username, string password, string sslThumbprint, System.AsyncCallback callback, object asyncState) {
            // The arguments must stay in the same six positions as in QueryConnectionInfo, since
            // that method's signature drives the serialization.
            return this.BeginInvoke("QueryConnectionInfo", new object[] {
                        _this,
                        hostname,
                        port,
                        username,
                        password,
                        sslThumbprint}, callback, asyncState);
        }
        
        /// <remarks/>
        public HostConnectInfo EndQueryConnectionInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((HostConnectInfo)(results[0]));
        }
        
        /// <remarks/>
        public void QueryConnectionInfoAsync(ManagedObjectReference _this, string hostname, int port, string username, string password, string sslThumbprint) {
            // This overload forwards every argument unchanged and adds only a null userState.
            this.QueryConnectionInfoAsync(_this, hostname, port, username, password, sslThumbprint, null);
        }
        
        /// <remarks/>
        public void QueryConnectionInfoAsync(ManagedObjectReference _this, string hostname, int port, string username, string password, string sslThumbprint, object userState) {
            if ((this.QueryConnectionInfoOperationCompleted == null)) {
                this.QueryConnectionInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryConnectionInfoOperationCompleted);
            }
            this.InvokeAsync("QueryConnectionInfo", new object[] {
                        _this,
                        hostname,
                        port,
                        username,
                        password,
                        sslThumbprint}, this.QueryConnectionInfoOperationCompleted, userState);
        }
        
        private void OnQueryConnectionInfoOperationCompleted(object arg) {
            if ((this.QueryConnectionInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Subscribers receive the results array wrapped in
                // QueryConnectionInfoCompletedEventArgs, with the HostConnectInfo at index 0.
                this.QueryConnectionInfoCompleted(this, new QueryConnectionInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ClusterPowerOnVmResult PowerOnMultiVM(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("vm")] ManagedObjectReference[] vm) {
            // XmlElement("vm") makes each array entry a separate vm element directly under the
            // request element, with no wrapping array element. A null or empty array yields no vm
            // elements at all.
            object[] results = this.Invoke("PowerOnMultiVM", new object[] {
                        _this,
                        vm});
            // The response is read as a ClusterPowerOnVmResult, as declared on this method.
            return ((ClusterPowerOnVmResult)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginPowerOnMultiVM(ManagedObjectReference _this, ManagedObjectReference[] vm, System.AsyncCallback callback, object asyncState) {
            // This parameter has no attribute, yet the request is built from PowerOnMultiVM's
            // metadata by name, so the same repeated vm layout applies.
            return this.BeginInvoke("PowerOnMultiVM", new object[] {
                        _this,
                        vm}, callback, asyncState);
        }
        
        /// <remarks/>
        public ClusterPowerOnVmResult EndPowerOnMultiVM(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ClusterPowerOnVmResult)(results[0]));
        }
        
        /// <remarks/>
        public void PowerOnMultiVMAsync(ManagedObjectReference _this, ManagedObjectReference[] vm) {
            this.PowerOnMultiVMAsync(_this, vm, null);
        }
        
        /// <remarks/>
        public void PowerOnMultiVMAsync(ManagedObjectReference _this, ManagedObjectReference[] vm, object userState) {
            if ((this.PowerOnMultiVMOperationCompleted == null)) {
                this.PowerOnMultiVMOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPowerOnMultiVMOperationCompleted);
            }
            this.InvokeAsync("PowerOnMultiVM", new object[] {
                        _this,
                        vm}, this.PowerOnMultiVMOperationCompleted, userState);
        }
        
        private void OnPowerOnMultiVMOperationCompleted(object arg) {
            if ((this.PowerOnMultiVMCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PowerOnMultiVMCompleted(this, new PowerOnMultiVMCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference PowerOnMultiVM_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("vm")] ManagedObjectReference[] vm) {
            // Unlike PowerOnMultiVM, this returns a ManagedObjectReference rather than a
            // ClusterPowerOnVmResult. The two share the repeated vm request layout but are
            // separate operations on the server.
            object[] results = this.Invoke("PowerOnMultiVM_Task", new object[] {
                        _this,
                        vm});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginPowerOnMultiVM_Task(ManagedObjectReference _this, ManagedObjectReference[] vm, System.AsyncCallback callback, object asyncState) {
            // The vm layout comes from PowerOnMultiVM_Task's attribute, not from this overload's
            // plain parameter.
            return this.BeginInvoke("PowerOnMultiVM_Task", new object[] {
                        _this,
                        vm}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndPowerOnMultiVM_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void PowerOnMultiVM_TaskAsync(ManagedObjectReference _this, ManagedObjectReference[] vm) {
            this.PowerOnMultiVM_TaskAsync(_this, vm, null);
        }
        
        /// <remarks/>
        public void PowerOnMultiVM_TaskAsync(ManagedObjectReference _this, ManagedObjectReference[] vm, object userState) {
            if ((this.PowerOnMultiVM_TaskOperationCompleted == null)) {
                this.PowerOnMultiVM_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPowerOnMultiVM_TaskOperationCompleted);
            }
            this.InvokeAsync("PowerOnMultiVM_Task", new object[] {
                        _this,
                        vm}, this.PowerOnMultiVM_TaskOperationCompleted, userState);
        }
        
        private void OnPowerOnMultiVM_TaskOperationCompleted(object arg) {
            if ((this.PowerOnMultiVM_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The handler gets the ManagedObjectReference at index 0 of the wrapped results
                // array.
                this.PowerOnMultiVM_TaskCompleted(this, new PowerOnMultiVM_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RefreshDatastore(ManagedObjectReference _this) {
            // _this is the only argument, and nothing is read from the response.
            this.Invoke("RefreshDatastore", new object[] {
                        _this});
        }
    }
}
