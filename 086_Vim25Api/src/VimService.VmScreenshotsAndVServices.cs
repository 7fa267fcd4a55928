namespace Vim25Api {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;


    /// <remarks/>
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public void CreateScreenshotAsync(ManagedObjectReference _this, object userState) {
            // The completion delegate is built on first use and kept in a field, so later calls on
            // this proxy reuse it. Two threads passing the null check together may each build one.
            // Both point at the same handler, so it makes no difference which one ends up stored.
            if ((this.CreateScreenshotOperationCompleted == null)) {
                this.CreateScreenshotOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateScreenshotOperationCompleted);
            }
            // The base class posts completion through the synchronization context captured when
            // this call starts. Handlers therefore run on the caller's context, such as the UI
            // thread in a Windows Forms app, rather than on a pool thread.
            this.InvokeAsync("CreateScreenshot", new object[] {
                        _this}, this.CreateScreenshotOperationCompleted, userState);
        }
        
        private void OnCreateScreenshotOperationCompleted(object arg) {
            // With no subscriber, the finished call is dropped along with any Error it carries. A
            // fault from the server then goes unnoticed, so a handler has to be attached before
            // the call completes.
            if ((this.CreateScreenshotCompleted != null)) {
                // InvokeAsync always hands its callback an InvokeCompletedEventArgs, which is what
                // lets this cast hold.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are passed through unchanged. Results
                // holds no reply when Error is set or the call was cancelled, so handlers should
                // check those first.
                this.CreateScreenshotCompleted(this, new CreateScreenshotCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CreateScreenshot_Task(ManagedObjectReference _this) {
            // Invoke finds the proxy method by this name and serializes the array against that
            // method's parameters by position. The string must equal the C# method name, and the
            // entries must follow the parameter order. Renaming the method without changing the
            // string, or swapping two entries, breaks the request at run time rather than at
            // compile time.
            object[] results = this.Invoke("CreateScreenshot_Task", new object[] {
                        _this});
            // The single result is the element the return attribute names returnval. A cast
            // failure here means the reply did not deserialize to the declared type.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateScreenshot_Task(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Unlike the ...Async form, the callback given here runs on whichever thread completes
            // the request. It is not marshalled back to the caller's context.
            return this.BeginInvoke("CreateScreenshot_Task", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndCreateScreenshot_Task(System.IAsyncResult asyncResult) {
            // EndInvoke blocks until the call finishes and rethrows any SOAP fault or transport
            // error. Call it once, with the IAsyncResult returned by the matching Begin call.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void CreateScreenshot_TaskAsync(ManagedObjectReference _this) {
            // A null userState means nothing tells concurrent calls of this operation apart, and
            // handlers see null in UserState.
            this.CreateScreenshot_TaskAsync(_this, null);
        }
        
        /// <remarks/>
        public void CreateScreenshot_TaskAsync(ManagedObjectReference _this, object userState) {
            if ((this.CreateScreenshot_TaskOperationCompleted == null)) {
                this.CreateScreenshot_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateScreenshot_TaskOperationCompleted);
            }
            this.InvokeAsync("CreateScreenshot_Task", new object[] {
                        _this}, this.CreateScreenshot_TaskOperationCompleted, userState);
        }
        
        private void OnCreateScreenshot_TaskOperationCompleted(object arg) {
            if ((this.CreateScreenshot_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateScreenshot_TaskCompleted(this, new CreateScreenshot_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public DiskChangeInfo QueryChangedDiskAreas(ManagedObjectReference _this, ManagedObjectReference snapshot, int deviceKey, long startOffset, string changeId) {
            // The boxed values must match the parameter types exactly, because the serializer
            // reads them through the method's signature. deviceKey travels as an int and
            // startOffset as a long, so a value such as 5000000000 fits startOffset but not
            // deviceKey.
            object[] results = this.Invoke("QueryChangedDiskAreas", new object[] {
                        _this,
                        snapshot,
                        deviceKey,
                        startOffset,
                        changeId});
            // The reply is read from returnval only. If another element or no element comes back,
            // the cast or the result shows it, and nothing here checks further.
            return ((DiskChangeInfo)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryChangedDiskAreas(ManagedObjectReference _this, ManagedObjectReference snapshot, int deviceKey, long startOffset, string changeId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryChangedDiskAreas", new object[] {
                        _this,
                        snapshot,
                        deviceKey,
                        startOffset,
                        changeId}, callback, asyncState);
        }
        
        /// <remarks/>
        public DiskChangeInfo EndQueryChangedDiskAreas(System.IAsyncResult asyncResult) {
            // This blocks the caller if the request is still running, and surfaces any fault as an
            // exception instead of a null result.
            object[] results = this.EndInvoke(asyncResult);
            return ((DiskChangeInfo)(results[0]));
        }
        
        /// <remarks/>
        public void QueryChangedDiskAreasAsync(ManagedObjectReference _this, ManagedObjectReference snapshot, int deviceKey, long startOffset, string changeId) {
            this.QueryChangedDiskAreasAsync(_this, snapshot, deviceKey, startOffset, changeId, null);
        }
        
        /// <remarks/>
        public void QueryChangedDiskAreasAsync(ManagedObjectReference _this, ManagedObjectReference snapshot, int deviceKey, long startOffset, string changeId, object userState) {
            // The delegate is created once per proxy and then reused, as for every other ...Async
            // method in this class.
            if ((this.QueryChangedDiskAreasOperationCompleted == null)) {
                this.QueryChangedDiskAreasOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryChangedDiskAreasOperationCompleted);
            }
            // The argument order here must match QueryChangedDiskAreas itself, because InvokeAsync
            // serializes against that method's parameters.
            this.InvokeAsync("QueryChangedDiskAreas", new object[] {
                        _this,
                        snapshot,
                        deviceKey,
                        startOffset,
                        changeId}, this.QueryChangedDiskAreasOperationCompleted, userState);
        }
        
        private void OnQueryChangedDiskAreasOperationCompleted(object arg) {
            if ((this.QueryChangedDiskAreasCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryChangedDiskAreasCompleted(this, new QueryChangedDiskAreasCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string[] QueryUnownedFiles(ManagedObjectReference _this) {
            object[] results = this.Invoke("QueryUnownedFiles", new object[] {
                        _this});
            // Whatever the server sent under returnval arrives as one array in results[0]. This
            // method checks neither its length nor whether it is null.
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryUnownedFiles(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryUnownedFiles", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public string[] EndQueryUnownedFiles(System.IAsyncResult asyncResult) {
            // Like the synchronous form, this returns the array as deserialized, with no length or
            // null check.
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public void QueryUnownedFilesAsync(ManagedObjectReference _this) {
            this.QueryUnownedFilesAsync(_this, null);
        }
        
        /// <remarks/>
        public void QueryUnownedFilesAsync(ManagedObjectReference _this, object userState) {
            if ((this.QueryUnownedFilesOperationCompleted == null)) {
                this.QueryUnownedFilesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryUnownedFilesOperationCompleted);
            }
            this.InvokeAsync("QueryUnownedFiles", new object[] {
                        _this}, this.QueryUnownedFilesOperationCompleted, userState);
        }
        
        private void OnQueryUnownedFilesOperationCompleted(object arg) {
            if ((this.QueryUnownedFilesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryUnownedFilesCompleted(this, new QueryUnownedFilesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateVServiceConfig(ManagedObjectReference _this, VServiceConfigSpec spec) {
            // No return value is read, but Invoke still throws on a SOAP fault. Returning normally
            // is the only sign that the server accepted the spec.
            this.Invoke("UpdateVServiceConfig", new object[] {
                        _this,
                        spec});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateVServiceConfig(ManagedObjectReference _this, VServiceConfigSpec spec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateVServiceConfig", new object[] {
                        _this,
                        spec}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateVServiceConfig(System.IAsyncResult asyncResult) {
            // This is called even though nothing comes back, because it is where a server fault
            // surfaces and where the pending request completes.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdateVServiceConfigAsync(ManagedObjectReference _this, VServiceConfigSpec spec) {
            this.UpdateVServiceConfigAsync(_this, spec, null);
        }
        
        /// <remarks/>
        public void UpdateVServiceConfigAsync(ManagedObjectReference _this, VServiceConfigSpec spec, object userState) {
            if ((this.UpdateVServiceConfigOperationCompleted == null)) {
                this.UpdateVServiceConfigOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateVServiceConfigOperationCompleted);
            }
            this.InvokeAsync("UpdateVServiceConfig", new object[] {
                        _this,
                        spec}, this.UpdateVServiceConfigOperationCompleted, userState);
        }
        
        private void OnUpdateVServiceConfigOperationCompleted(object arg) {
            if ((this.UpdateVServiceConfigCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // No Results are passed because the operation returns nothing. The plain
                // AsyncCompletedEventArgs carries only Error, Cancelled and UserState.
                this.UpdateVServiceConfigCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CloneVService(ManagedObjectReference _this, string name, ManagedObjectReference target, VServiceCloneSpec spec) {
            // The four values go out in the order _this, name, target, spec. Putting name and
            // target in the wrong order would fail serialization, since one is a string and the
            // other a reference.
            object[] results = this.Invoke("CloneVService", new object[] {
                        _this,
                        name,
                        target,
                        spec});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCloneVService(ManagedObjectReference _this, string name, ManagedObjectReference target, VServiceCloneSpec spec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CloneVService", new object[] {
                        _this,
                        name,
                        target,
                        spec}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndCloneVService(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void CloneVServiceAsync(ManagedObjectReference _this, string name, ManagedObjectReference target, VServiceCloneSpec spec) {
            this.CloneVServiceAsync(_this, name, target, spec, null);
        }
        
        /// <remarks/>
        public void CloneVServiceAsync(ManagedObjectReference _this, string name, ManagedObjectReference target, VServiceCloneSpec spec, object userState) {
            // This is the same lazily built delegate pattern. Each operation has its own field, so
            // completions never cross between events.
            if ((this.CloneVServiceOperationCompleted == null)) {
                this.CloneVServiceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCloneVServiceOperationCompleted);
            }
            this.InvokeAsync("CloneVService", new object[] {
                        _this,
                        name,
                        target,
                        spec}, this.CloneVServiceOperationCompleted, userState);
        }
        
        private void OnCloneVServiceOperationCompleted(object arg) {
            if ((this.CloneVServiceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CloneVServiceCompleted(this, new CloneVServiceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CloneVService_Task(ManagedObjectReference _this, string name, ManagedObjectReference target, VServiceCloneSpec spec) {
            // This takes the same arguments as CloneVService and returns the same type. The
            // operation name string is the only thing that selects between the two.
            object[] results = this.Invoke("CloneVService_Task", new object[] {
                        _this,
                        name,
                        target,
                        spec});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCloneVService_Task(ManagedObjectReference _this, string name, ManagedObjectReference target, VServiceCloneSpec spec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CloneVService_Task", new object[] {
                        _this,
                        name,
                        target,
                        spec}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndCloneVService_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void CloneVService_TaskAsync(ManagedObjectReference _this, string name, ManagedObjectReference target, VServiceCloneSpec spec) {
            this.CloneVService_TaskAsync(_this, name, target, spec, null);
        }
        
        /// <remarks/>
        public void CloneVService_TaskAsync(ManagedObjectReference _this, string name, ManagedObjectReference target, VServiceCloneSpec spec, object userState) {
            if ((this.CloneVService_TaskOperationCompleted == null)) {
                this.CloneVService_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCloneVService_TaskOperationCompleted);
            }
            // The delegate passed here is the _Task one. Sharing the CloneVService delegate would
            // raise the wrong completed event.
            this.InvokeAsync("CloneVService_Task", new object[] {
                        _this,
                        name,
                        target,
                        spec}, this.CloneVService_TaskOperationCompleted, userState);
        }
        
        private void OnCloneVService_TaskOperationCompleted(object arg) {
            if ((this.CloneVService_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CloneVService_TaskCompleted(this, new CloneVService_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference ExportVService(ManagedObjectReference _this) {
            // Only _this is sent. The returned reference is the returnval element, cast without
            // further checks.
            object[] results = this.Invoke("ExportVService", new object[] {
                        _this});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginExportVService(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ExportVService", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndExportVService(System.IAsyncResult asyncResult) {
            // EndInvoke throws here if the server returned a fault, before any cast is attempted.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void ExportVServiceAsync(ManagedObjectReference _this) {
            this.ExportVServiceAsync(_this, null);
        }
        
        /// <remarks/>
        public void ExportVServiceAsync(ManagedObjectReference _this, object userState) {
            if ((this.ExportVServiceOperationCompleted == null)) {
                this.ExportVServiceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnExportVServiceOperationCompleted);
            }
            this.InvokeAsync("ExportVService", new object[] {
                        _this}, this.ExportVServiceOperationCompleted, userState);
        }
        
        private void OnExportVServiceOperationCompleted(object arg) {
            if ((this.ExportVServiceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // ExportVService returns a value, so the typed event args get Results rather than
                // the plain AsyncCompletedEventArgs.
                this.ExportVServiceCompleted(this, new ExportVServiceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void PowerOnVService(ManagedObjectReference _this) {
            this.Invoke("PowerOnVService", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginPowerOnVService(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("PowerOnVService", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndPowerOnVService(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void PowerOnVServiceAsync(ManagedObjectReference _this) {
            this.PowerOnVServiceAsync(_this, null);
        }
        
        /// <remarks/>
        public void PowerOnVServiceAsync(ManagedObjectReference _this, object userState) {
            if ((this.PowerOnVServiceOperationCompleted == null)) {
                this.PowerOnVServiceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPowerOnVServiceOperationCompleted);
            }
            this.InvokeAsync("PowerOnVService", new object[] {
                        _this}, this.PowerOnVServiceOperationCompleted, userState);
        }
        
        private void OnPowerOnVServiceOperationCompleted(object arg) {
            if ((this.PowerOnVServiceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // There is no return value to forward, so only the error, cancellation flag and
                // user state reach subscribers.
                this.PowerOnVServiceCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference PowerOnVService_Task(ManagedObjectReference _this) {
            // Unlike PowerOnVService, this reads returnval. The two differ only in the operation
            // name and in whether the reply is returned.
            object[] results = this.Invoke("PowerOnVService_Task", new object[] {
                        _this});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginPowerOnVService_Task(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("PowerOnVService_Task", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndPowerOnVService_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void PowerOnVService_TaskAsync(ManagedObjectReference _this) {
            this.PowerOnVService_TaskAsync(_this, null);
        }
        
        /// <remarks/>
        public void PowerOnVService_TaskAsync(ManagedObjectReference _this, object userState) {
            if ((this.PowerOnVService_TaskOperationCompleted == null)) {
                this.PowerOnVService_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPowerOnVService_TaskOperationCompleted);
            }
            this.InvokeAsync("PowerOnVService_Task", new object[] {
                        _this}, this.PowerOnVService_TaskOperationCompleted, userState);
        }
        
        private void OnPowerOnVService_TaskOperationCompleted(object arg) {
            if ((this.PowerOnVService_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PowerOnVService_TaskCompleted(this, new PowerOnVService_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void PowerOffVService(ManagedObjectReference _this, bool force) {
            // force is a value type, so it is always serialized and cannot be left out of the
            // request. false is sent explicitly.
            this.Invoke("PowerOffVService", new object[] {
                        _this,
                        force});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginPowerOffVService(ManagedObjectReference _this, bool force, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("PowerOffVService", new object[] {
                        _this,
                        force}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndPowerOffVService(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void PowerOffVServiceAsync(ManagedObjectReference _this, bool force) {
            // This forwards force unchanged with a null userState.
            this.PowerOffVServiceAsync(_this, force, null);
        }
        
        /// <remarks/>
        public void PowerOffVServiceAsync(ManagedObjectReference _this, bool force, object userState) {
            // This creates the callback on first use, and later calls reuse the same delegate.
            if ((this.PowerOffVServiceOperationCompleted == null)) {
                this.PowerOffVServiceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPowerOffVServiceOperationCompleted);
            }
            this.InvokeAsync("PowerOffVService", new object[] {
                        _this,
                        force}, this.PowerOffVServiceOperationCompleted, userState);
        }
        
        private void OnPowerOffVServiceOperationCompleted(object arg) {
            if ((this.PowerOffVServiceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PowerOffVServiceCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference PowerOffVService_Task(ManagedObjectReference _this, bool force) {
            // force is sent exactly as for PowerOffVService. The difference is that this call
            // hands back the reference in returnval instead of ignoring the response.
            object[] results = this.Invoke("PowerOffVService_Task", new object[] {
                        _this,
                        force});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginPowerOffVService_Task(ManagedObjectReference _this, bool force, System.AsyncCallback callback, object asyncState) {
            // The argument order must match PowerOffVService_Task: _this first, then force.
            return this.BeginInvoke("PowerOffVService_Task", new object[] {
                        _this,
                        force}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndPowerOffVService_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void PowerOffVService_TaskAsync(ManagedObjectReference _this, bool force) {
            this.PowerOffVService_TaskAsync(_this, force, null);
        }
        
        /// <remarks/>
        public void PowerOffVService_TaskAsync(ManagedObjectReference _this, bool force, object userState) {
            if ((this.PowerOffVService_TaskOperationCompleted == null)) {
                this.PowerOffVService_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPowerOffVService_TaskOperationCompleted);
            }
            this.InvokeAsync("PowerOffVService_Task", new object[] {
                        _this,
                        force}, this.PowerOffVService_TaskOperationCompleted, userState);
        }
        
        private void OnPowerOffVService_TaskOperationCompleted(object arg) {
            if ((this.PowerOffVService_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PowerOffVService_TaskCompleted(this, new PowerOffVService_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void unregisterVService(ManagedObjectReference _this) {
            // The lowercase first letter is part of the operation name. The attribute uses the
            // wrapped literal style and sets no RequestElementName, so the request element takes
            // the method's name. Changing the case of the method or of this string therefore
            // changes what is sent.
            this.Invoke("unregisterVService", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginunregisterVService(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("unregisterVService", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndunregisterVService(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void unregisterVServiceAsync(ManagedObjectReference _this) {
            this.unregisterVServiceAsync(_this, null);
        }
        
        /// <remarks/>
        public void unregisterVServiceAsync(ManagedObjectReference _this, object userState) {
            // The delegate field keeps the lowercase spelling of the operation. Renaming either
            // the field or the handler has to keep the pair consistent.
            if ((this.unregisterVServiceOperationCompleted == null)) {
                this.unregisterVServiceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnunregisterVServiceOperationCompleted);
            }
            this.InvokeAsync("unregisterVService", new object[] {
                        _this}, this.unregisterVServiceOperationCompleted, userState);
        }
        
        private void OnunregisterVServiceOperationCompleted(object arg) {
            if ((this.unregisterVServiceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.unregisterVServiceCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference unregisterVService_Task(ManagedObjectReference _this) {
            // The name keeps the same lowercase prefix as unregisterVService. Only the _Task
            // suffix separates the two on the wire.
            object[] results = this.Invoke("unregisterVService_Task", new object[] {
                        _this});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginunregisterVService_Task(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("unregisterVService_Task", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndunregisterVService_Task(System.IAsyncResult asyncResult) {
            // Faults are rethrown by EndInvoke before results[0] is read, so a null here means the
            // server sent no returnval.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void unregisterVService_TaskAsync(ManagedObjectReference _this) {
            this.unregisterVService_TaskAsync(_this, null);
        }
        
        /// <remarks/>
        public void unregisterVService_TaskAsync(ManagedObjectReference _this, object userState) {
            if ((this.unregisterVService_TaskOperationCompleted == null)) {
                this.unregisterVService_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnunregisterVService_TaskOperationCompleted);
            }
            this.InvokeAsync("unregisterVService_Task", new object[] {
                        _this}, this.unregisterVService_TaskOperationCompleted, userState);
        }
        
        private void OnunregisterVService_TaskOperationCompleted(object arg) {
            if ((this.unregisterVService_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed event args receive the raw Results array, so a handler for this event
                // can see the returned reference.
                this.unregisterVService_TaskCompleted(this, new unregisterVService_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveAlarm(ManagedObjectReference _this) {
            // Any value in the reply is discarded. A fault still throws from Invoke.
            this.Invoke("RemoveAlarm", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRemoveAlarm(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Only _this is sent. Completion is observed through the callback or by calling
            // EndRemoveAlarm.
            return this.BeginInvoke("RemoveAlarm", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRemoveAlarm(System.IAsyncResult asyncResult) {
            // Nothing is returned, but this still has to be called to observe a fault and to
            // complete the request.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void RemoveAlarmAsync(ManagedObjectReference _this) {
            // This forwards with a null userState, so completion handlers receive null in
            // UserState.
            this.RemoveAlarmAsync(_this, null);
        }

    }
}
