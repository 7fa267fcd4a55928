namespace Vim25Api {
    /// <remarks/>
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <summary>
        /// arg is always the InvokeCompletedEventArgs built by the protocol for a FindAllByIp call,
        /// so the cast holds only while this callback is passed to InvokeAsync for that operation
        /// alone.
        /// </summary>
        private void OnFindAllByIpOperationCompleted(object arg) {
            if ((this.FindAllByIpCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.FindAllByIpCompleted(this, new FindAllByIpCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public System.DateTime CurrentTime(ManagedObjectReference _this) {
            // The string passed to Invoke must equal this method's name, because the protocol uses
            // it to find the SOAP mapping declared on the method. Renaming one without the other
            // compiles but fails at run time. results[0] holds the value read from the returnval
            // element named on the return attribute.
            object[] results = this.Invoke("CurrentTime", new object[] {
                        _this});
            // The cast relies on the serializer reading returnval as xsd:dateTime into DateTime.
            return ((System.DateTime)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCurrentTime(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Returns as soon as the request is started. The callback runs on a thread-pool
            // thread, not on the caller's synchronization context as the Async and Completed pair
            // does. Results are only available through EndCurrentTime.
            return this.BeginInvoke("CurrentTime", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.DateTime EndCurrentTime(System.IAsyncResult asyncResult) {
            // EndInvoke blocks if the response has not arrived yet. It rethrows any SOAP fault or
            // transport error the call produced, so failures surface here and not in Begin. It
            // must be given the IAsyncResult returned by the matching BeginCurrentTime.
            object[] results = this.EndInvoke(asyncResult);
            return ((System.DateTime)(results[0]));
        }
        
        /// <remarks/>
        public void CurrentTimeAsync(ManagedObjectReference _this) {
            // This overload passes a null userState. Any number of these calls can then be
            // outstanding at once, but none of them can be singled out for cancellation.
            this.CurrentTimeAsync(_this, null);
        }
        
        /// <remarks/>
        public void CurrentTimeAsync(ManagedObjectReference _this, object userState) {
            // The completion delegate is built on first use and then cached. Every later
            // CurrentTimeAsync call reuses the same instance, and calls with different userState
            // values share it.
            if ((this.CurrentTimeOperationCompleted == null)) {
                this.CurrentTimeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCurrentTimeOperationCompleted);
            }
            // InvokeAsync records userState so CancelAsync can find the call. Two calls
            // outstanding at once with the same non-null userState are rejected with an exception,
            // so each concurrent call needs its own state object.
            this.InvokeAsync("CurrentTime", new object[] {
                        _this}, this.CurrentTimeOperationCompleted, userState);
        }
        
        /// <summary>
        /// Called through the synchronization context captured when InvokeAsync started, so
        /// handlers attached from a UI thread run back on that thread. With no handler attached,
        /// the result and any error are discarded without notice.
        /// </summary>
        private void OnCurrentTimeOperationCompleted(object arg) {
            if ((this.CurrentTimeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The new args object wraps the protocol's Results array. The handler reads the
                // value through the event args rather than from this proxy.
                this.CurrentTimeCompleted(this, new CurrentTimeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ServiceContent RetrieveServiceContent(ManagedObjectReference _this) {
            // Same name and order rules as every other Invoke here. The ServiceContent is read
            // from returnval.
            object[] results = this.Invoke("RetrieveServiceContent", new object[] {
                        _this});
            return ((ServiceContent)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRetrieveServiceContent(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RetrieveServiceContent", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public ServiceContent EndRetrieveServiceContent(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ServiceContent)(results[0]));
        }
        
        /// <remarks/>
        public void RetrieveServiceContentAsync(ManagedObjectReference _this) {
            this.RetrieveServiceContentAsync(_this, null);
        }
        
        /// <remarks/>
        public void RetrieveServiceContentAsync(ManagedObjectReference _this, object userState) {
            // The completion delegate is created once and cached. Later calls reuse it regardless
            // of userState.
            if ((this.RetrieveServiceContentOperationCompleted == null)) {
                this.RetrieveServiceContentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveServiceContentOperationCompleted);
            }
            // userState must differ between overlapping calls when it is not null.
            this.InvokeAsync("RetrieveServiceContent", new object[] {
                        _this}, this.RetrieveServiceContentOperationCompleted, userState);
        }
        
        private void OnRetrieveServiceContentOperationCompleted(object arg) {
            if ((this.RetrieveServiceContentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RetrieveServiceContentCompleted(this, new RetrieveServiceContentCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public Event[] ValidateMigration(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("vm")] ManagedObjectReference[] vm, VirtualMachinePowerState state, [System.Xml.Serialization.XmlIgnoreAttribute()] bool stateSpecified, [System.Xml.Serialization.XmlElementAttribute("testType")] string[] testType, ManagedObjectReference pool, ManagedObjectReference host) {
            // Invoke finds this method's SOAP mapping by the name string, then writes the array by
            // position against the declared parameters, so the order here must match the signature
            // exactly. stateSpecified sits right after state because XmlSerializer treats a bool
            // named stateSpecified as the presence flag for state. When it is false, no state
            // element is written, whatever state holds.
            object[] results = this.Invoke("ValidateMigration", new object[] {
                        _this,
                        vm,
                        state,
                        stateSpecified,
                        testType,
                        pool,
                        host});
            // The array holds one element per returnval element in the response.
            return ((Event[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginValidateMigration(ManagedObjectReference _this, ManagedObjectReference[] vm, VirtualMachinePowerState state, bool stateSpecified, string[] testType, ManagedObjectReference pool, ManagedObjectReference host, System.AsyncCallback callback, object asyncState) {
            // BeginInvoke maps by position in the same way. The stateSpecified slot is never
            // written as an element of its own, but it still cannot be dropped from the array, or
            // every later argument lands on the wrong parameter.
            return this.BeginInvoke("ValidateMigration", new object[] {
                        _this,
                        vm,
                        state,
                        stateSpecified,
                        testType,
                        pool,
                        host}, callback, asyncState);
        }
        
        /// <remarks/>
        public Event[] EndValidateMigration(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Event[])(results[0]));
        }
        
        /// <remarks/>
        public void ValidateMigrationAsync(ManagedObjectReference _this, ManagedObjectReference[] vm, VirtualMachinePowerState state, bool stateSpecified, string[] testType, ManagedObjectReference pool, ManagedObjectReference host) {
            // Passes a null userState, so calls may overlap but cannot be cancelled one by one.
            this.ValidateMigrationAsync(_this, vm, state, stateSpecified, testType, pool, host, null);
        }
        
        /// <remarks/>
        public void ValidateMigrationAsync(ManagedObjectReference _this, ManagedObjectReference[] vm, VirtualMachinePowerState state, bool stateSpecified, string[] testType, ManagedObjectReference pool, ManagedObjectReference host, object userState) {
            if ((this.ValidateMigrationOperationCompleted == null)) {
                this.ValidateMigrationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnValidateMigrationOperationCompleted);
            }
            // Same layout as the synchronous call. vm and testType are written as repeated vm and
            // testType elements with no wrapping element, so a null array and an empty one both
            // send nothing for that name.
            this.InvokeAsync("ValidateMigration", new object[] {
                        _this,
                        vm,
                        state,
                        stateSpecified,
                        testType,
                        pool,
                        host}, this.ValidateMigrationOperationCompleted, userState);
        }
        
        private void OnValidateMigrationOperationCompleted(object arg) {
            if ((this.ValidateMigrationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ValidateMigrationCompleted(this, new ValidateMigrationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public HostVMotionCompatibility[] QueryVMotionCompatibility(ManagedObjectReference _this, ManagedObjectReference vm, [System.Xml.Serialization.XmlElementAttribute("host")] ManagedObjectReference[] host, [System.Xml.Serialization.XmlElementAttribute("compatibility")] string[] compatibility) {
            // host and compatibility are written as repeated host and compatibility elements
            // directly inside the request wrapper. A null or empty array leaves them out entirely.
            // vm is a single reference, not a list.
            object[] results = this.Invoke("QueryVMotionCompatibility", new object[] {
                        _this,
                        vm,
                        host,
                        compatibility});
            // The array holds one element per returnval element in the response.
            return ((HostVMotionCompatibility[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryVMotionCompatibility(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference[] host, string[] compatibility, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryVMotionCompatibility", new object[] {
                        _this,
                        vm,
                        host,
                        compatibility}, callback, asyncState);
        }
        
        /// <remarks/>
        public HostVMotionCompatibility[] EndQueryVMotionCompatibility(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((HostVMotionCompatibility[])(results[0]));
        }
        
        /// <remarks/>
        public void QueryVMotionCompatibilityAsync(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference[] host, string[] compatibility) {
            // Passes a null userState, so calls may overlap but cannot be cancelled one by one.
            this.QueryVMotionCompatibilityAsync(_this, vm, host, compatibility, null);
        }
        
        /// <remarks/>
        public void QueryVMotionCompatibilityAsync(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference[] host, string[] compatibility, object userState) {
            if ((this.QueryVMotionCompatibilityOperationCompleted == null)) {
                this.QueryVMotionCompatibilityOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryVMotionCompatibilityOperationCompleted);
            }
            // userState must differ between overlapping calls when it is not null.
            this.InvokeAsync("QueryVMotionCompatibility", new object[] {
                        _this,
                        vm,
                        host,
                        compatibility}, this.QueryVMotionCompatibilityOperationCompleted, userState);
        }
        
        private void OnQueryVMotionCompatibilityOperationCompleted(object arg) {
            if ((this.QueryVMotionCompatibilityCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryVMotionCompatibilityCompleted(this, new QueryVMotionCompatibilityCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ProductComponentInfo[] RetrieveProductComponents(ManagedObjectReference _this) {
            // The array holds one element per returnval element in the response.
            object[] results = this.Invoke("RetrieveProductComponents", new object[] {
                        _this});
            return ((ProductComponentInfo[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRetrieveProductComponents(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RetrieveProductComponents", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public ProductComponentInfo[] EndRetrieveProductComponents(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ProductComponentInfo[])(results[0]));
        }
        
        /// <remarks/>
        public void RetrieveProductComponentsAsync(ManagedObjectReference _this) {
            this.RetrieveProductComponentsAsync(_this, null);
        }
        
        /// <remarks/>
        public void RetrieveProductComponentsAsync(ManagedObjectReference _this, object userState) {
            if ((this.RetrieveProductComponentsOperationCompleted == null)) {
                this.RetrieveProductComponentsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveProductComponentsOperationCompleted);
            }
            // userState must differ between overlapping calls when it is not null.
            this.InvokeAsync("RetrieveProductComponents", new object[] {
                        _this}, this.RetrieveProductComponentsOperationCompleted, userState);
        }
        
        private void OnRetrieveProductComponentsOperationCompleted(object arg) {
            if ((this.RetrieveProductComponentsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RetrieveProductComponentsCompleted(this, new RetrieveProductComponentsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateServiceMessage(ManagedObjectReference _this, string message) {
            // No return value is read from the response. A SOAP fault from the server still comes
            // back as an exception thrown by Invoke.
            this.Invoke("UpdateServiceMessage", new object[] {
                        _this,
                        message});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateServiceMessage(ManagedObjectReference _this, string message, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateServiceMessage", new object[] {
                        _this,
                        message}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateServiceMessage(System.IAsyncResult asyncResult) {
            // EndInvoke still has to be called for a void operation, both to finish the call and
            // to surface any fault.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdateServiceMessageAsync(ManagedObjectReference _this, string message) {
            this.UpdateServiceMessageAsync(_this, message, null);
        }
        
        /// <remarks/>
        public void UpdateServiceMessageAsync(ManagedObjectReference _this, string message, object userState) {
            if ((this.UpdateServiceMessageOperationCompleted == null)) {
                this.UpdateServiceMessageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateServiceMessageOperationCompleted);
            }
            // userState must differ between overlapping calls when it is not null.
            this.InvokeAsync("UpdateServiceMessage", new object[] {
                        _this,
                        message}, this.UpdateServiceMessageOperationCompleted, userState);
        }
        
        private void OnUpdateServiceMessageOperationCompleted(object arg) {
            if ((this.UpdateServiceMessageCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // UpdateServiceMessage returns nothing, so there are no Results to pass on. The
                // plain AsyncCompletedEventArgs carries only the error, the cancellation flag and
                // the user state.
                this.UpdateServiceMessageCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public UserSession Login(ManagedObjectReference _this, string userName, string password, string locale) {
            // userName, password and locale are written as child elements in this order inside the
            // Login wrapper element. The session returned is read from returnval, and its cookie
            // is kept only if CookieContainer is set on this proxy.
            object[] results = this.Invoke("Login", new object[] {
                        _this,
                        userName,
                        password,
                        locale});
            return ((UserSession)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginLogin(ManagedObjectReference _this, string userName, string password, string locale, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Login", new object[] {
                        _this,
                        userName,
                        password,
                        locale}, callback, asyncState);
        }
        
        /// <remarks/>
        public UserSession EndLogin(System.IAsyncResult asyncResult) {
            // Must receive the IAsyncResult from BeginLogin. Passing one from another operation's
            // Begin call does not produce a UserSession.
            object[] results = this.EndInvoke(asyncResult);
            return ((UserSession)(results[0]));
        }
        
        /// <remarks/>
        public void LoginAsync(ManagedObjectReference _this, string userName, string password, string locale) {
            // Passes a null userState, so calls may overlap but cannot be cancelled one by one.
            this.LoginAsync(_this, userName, password, locale, null);
        }
        
        /// <remarks/>
        public void LoginAsync(ManagedObjectReference _this, string userName, string password, string locale, object userState) {
            if ((this.LoginOperationCompleted == null)) {
                this.LoginOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLoginOperationCompleted);
            }
            // userState must differ between overlapping calls when it is not null.
            this.InvokeAsync("Login", new object[] {
                        _this,
                        userName,
                        password,
                        locale}, this.LoginOperationCompleted, userState);
        }
        
        /// <summary>
        /// With no handler attached, the session returned by Login is discarded.
        /// </summary>
        private void OnLoginOperationCompleted(object arg) {
            if ((this.LoginCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.LoginCompleted(this, new LoginCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public UserSession LoginBySSPI(ManagedObjectReference _this, string base64Token, string locale) {
            // base64Token is sent as the string given and is not encoded here, so callers must
            // pass text that is already base64.
            object[] results = this.Invoke("LoginBySSPI", new object[] {
                        _this,
                        base64Token,
                        locale});
            return ((UserSession)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginLoginBySSPI(ManagedObjectReference _this, string base64Token, string locale, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("LoginBySSPI", new object[] {
                        _this,
                        base64Token,
                        locale}, callback, asyncState);
        }
        
        /// <remarks/>
        public UserSession EndLoginBySSPI(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((UserSession)(results[0]));
        }
        
        /// <remarks/>
        public void LoginBySSPIAsync(ManagedObjectReference _this, string base64Token, string locale) {
            this.LoginBySSPIAsync(_this, base64Token, locale, null);
        }
        
        /// <remarks/>
        public void LoginBySSPIAsync(ManagedObjectReference _this, string base64Token, string locale, object userState) {
            if ((this.LoginBySSPIOperationCompleted == null)) {
                this.LoginBySSPIOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLoginBySSPIOperationCompleted);
            }
            // userState must differ between overlapping calls when it is not null.
            this.InvokeAsync("LoginBySSPI", new object[] {
                        _this,
                        base64Token,
                        locale}, this.LoginBySSPIOperationCompleted, userState);
        }
        
        /// <summary>
        /// With no handler attached, the session returned by LoginBySSPI is discarded.
        /// </summary>
        private void OnLoginBySSPIOperationCompleted(object arg) {
            if ((this.LoginBySSPICompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.LoginBySSPICompleted(this, new LoginBySSPICompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Logout(ManagedObjectReference _this) {
            // Logout returns nothing. Any fault raised by the server is thrown from Invoke.
            this.Invoke("Logout", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginLogout(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Logout", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndLogout(System.IAsyncResult asyncResult) {
            // Faults from Logout appear here, not in BeginLogout.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void LogoutAsync(ManagedObjectReference _this) {
            this.LogoutAsync(_this, null);
        }
        
        /// <remarks/>
        public void LogoutAsync(ManagedObjectReference _this, object userState) {
            if ((this.LogoutOperationCompleted == null)) {
                this.LogoutOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLogoutOperationCompleted);
            }
            // userState must differ between overlapping calls when it is not null.
            this.InvokeAsync("Logout", new object[] {
                        _this}, this.LogoutOperationCompleted, userState);
        }
        
        /// <summary>
        /// With no LogoutCompleted handler attached, completion and any error are not reported
        /// anywhere.
        /// </summary>
        private void OnLogoutOperationCompleted(object arg) {
            if ((this.LogoutCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // No Results exist for Logout, so only the error, cancellation and user state
                // reach the handler.
                this.LogoutCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public SessionManagerLocalTicket AcquireLocalTicket(ManagedObjectReference _this, string userName) {
            // userName is written as a single element after _this. The ticket object is read from
            // returnval.
            object[] results = this.Invoke("AcquireLocalTicket", new object[] {
                        _this,
                        userName});
            return ((SessionManagerLocalTicket)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAcquireLocalTicket(ManagedObjectReference _this, string userName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AcquireLocalTicket", new object[] {
                        _this,
                        userName}, callback, asyncState);
        }
        
        /// <remarks/>
        public SessionManagerLocalTicket EndAcquireLocalTicket(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((SessionManagerLocalTicket)(results[0]));
        }
        
        /// <remarks/>
        public void AcquireLocalTicketAsync(ManagedObjectReference _this, string userName) {
            this.AcquireLocalTicketAsync(_this, userName, null);
        }
        
        /// <remarks/>
        public void AcquireLocalTicketAsync(ManagedObjectReference _this, string userName, object userState) {
            if ((this.AcquireLocalTicketOperationCompleted == null)) {
                this.AcquireLocalTicketOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAcquireLocalTicketOperationCompleted);
            }
            // userState must differ between overlapping calls when it is not null.
            this.InvokeAsync("AcquireLocalTicket", new object[] {
                        _this,
                        userName}, this.AcquireLocalTicketOperationCompleted, userState);
        }
        
        /// <summary>
        /// With no handler attached, the ticket returned by AcquireLocalTicket is discarded.
        /// </summary>
        private void OnAcquireLocalTicketOperationCompleted(object arg) {
            if ((this.AcquireLocalTicketCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AcquireLocalTicketCompleted(this, new AcquireLocalTicketCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void TerminateSession(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("sessionId")] string[] sessionId) {
            // Each entry in sessionId becomes its own sessionId element. A null or empty array
            // sends the request with no sessionId elements.
            this.Invoke("TerminateSession", new object[] {
                        _this,
                        sessionId});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginTerminateSession(ManagedObjectReference _this, string[] sessionId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("TerminateSession", new object[] {
                        _this,
                        sessionId}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndTerminateSession(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void TerminateSessionAsync(ManagedObjectReference _this, string[] sessionId) {
            // Passes a null userState, so calls may overlap but cannot be cancelled one by one.
            this.TerminateSessionAsync(_this, sessionId, null);
        }
        
        /// <remarks/>
        public void TerminateSessionAsync(ManagedObjectReference _this, string[] sessionId, object userState) {
            if ((this.TerminateSessionOperationCompleted == null)) {
                this.TerminateSessionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTerminateSessionOperationCompleted);
            }
            // The array is passed by reference to the serializer, so changing its contents before
            // the request is written can change what is sent.
            this.InvokeAsync("TerminateSession", new object[] {
                        _this,
                        sessionId}, this.TerminateSessionOperationCompleted, userState);
        }
        
        /// <summary>
        /// With no handler attached, the outcome of TerminateSession is discarded.
        /// </summary>
        private void OnTerminateSessionOperationCompleted(object arg) {
            if ((this.TerminateSessionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.TerminateSessionCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetLocale(ManagedObjectReference _this, string locale) {
            // SetLocale has no result. Only success or a thrown fault tells the caller whether the
            // locale took effect.
            this.Invoke("SetLocale", new object[] {
                        _this,
                        locale});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSetLocale(ManagedObjectReference _this, string locale, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetLocale", new object[] {
                        _this,
                        locale}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndSetLocale(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void SetLocaleAsync(ManagedObjectReference _this, string locale) {
            this.SetLocaleAsync(_this, locale, null);
        }
        
        /// <remarks/>
        public void SetLocaleAsync(ManagedObjectReference _this, string locale, object userState) {
            if ((this.SetLocaleOperationCompleted == null)) {
                this.SetLocaleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetLocaleOperationCompleted);
            }
            // userState must differ between overlapping calls when it is not null.
            this.InvokeAsync("SetLocale", new object[] {
                        _this,
                        locale}, this.SetLocaleOperationCompleted, userState);
        }
        
        /// <summary>
        /// With no handler attached, the outcome of SetLocale is discarded.
        /// </summary>
        private void OnSetLocaleOperationCompleted(object arg) {
            if ((this.SetLocaleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetLocaleCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public UserSession ImpersonateUser(ManagedObjectReference _this, string userName, string locale) {
            // userName and locale go in that order after _this. The returned session is read from
            // returnval.
            object[] results = this.Invoke("ImpersonateUser", new object[] {
                        _this,
                        userName,
                        locale});
            return ((UserSession)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginImpersonateUser(ManagedObjectReference _this, string userName, string locale, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ImpersonateUser", new object[] {
                        _this,
                        userName,
                        locale}, callback, asyncState);
        }
        
        /// <remarks/>
        public UserSession EndImpersonateUser(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((UserSession)(results[0]));
        }
        
        /// <remarks/>
        public void ImpersonateUserAsync(ManagedObjectReference _this, string userName, string locale) {
            this.ImpersonateUserAsync(_this, userName, locale, null);
        }
        
        /// <remarks/>
        public void ImpersonateUserAsync(ManagedObjectReference _this, string userName, string locale, object userState) {
            // The completion delegate is created once and cached. Later calls reuse it regardless
            // of userState.
            if ((this.ImpersonateUserOperationCompleted == null)) {
                this.ImpersonateUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnImpersonateUserOperationCompleted);
            }
            // userState must differ between overlapping calls when it is not null.
            this.InvokeAsync("ImpersonateUser", new object[] {
                        _this,
                        userName,
                        locale}, this.ImpersonateUserOperationCompleted, userState);
        }
        
        private void OnImpersonateUserOperationCompleted(object arg) {
            if ((this.ImpersonateUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, error, cancellation flag and user state are passed on unchanged to the
                // handler.
                this.ImpersonateUserCompleted(this, new ImpersonateUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public bool SessionIsActive(ManagedObjectReference _this, string sessionID, string userName) {
            // The returned value is unboxed straight to bool, so it relies on the response
            // carrying a returnval the serializer reads as xsd:boolean.
            object[] results = this.Invoke("SessionIsActive", new object[] {
                        _this,
                        sessionID,
                        userName});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSessionIsActive(ManagedObjectReference _this, string sessionID, string userName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SessionIsActive", new object[] {
                        _this,
                        sessionID,
                        userName}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndSessionIsActive(System.IAsyncResult asyncResult) {
            // Same unboxing as SessionIsActive. Faults and transport errors are rethrown here, not
            // from the Begin call.
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
    }
}
