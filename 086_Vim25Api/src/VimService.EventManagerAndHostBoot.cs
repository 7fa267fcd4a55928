using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace Vim25Api {
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Every operation in this class carries the same binding. The first argument is the
        /// SOAPAction header value. RequestNamespace and ResponseNamespace put the wrapper elements
        /// in the urn:vim25 namespace. Literal plus Wrapped means the request body is one element
        /// named after the operation, with one child element per parameter. With Wrapped, parameter
        /// names become element names on the wire, so renaming a parameter here changes the request
        /// the server receives.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public DVSManagerDvsConfigTarget DVSManagerQueryDvsConfigTarget(ManagedObjectReference _this, ManagedObjectReference host, ManagedObjectReference dvs) {
            // The string passed to Invoke is looked up by name among this class's methods to find
            // the SOAP metadata above. It must match the C# method name exactly, so renaming the
            // method alone makes the call fail at run time. The array must list the arguments in
            // the same order as the method's parameters.
            object[] results = this.Invoke("DVSManagerQueryDvsConfigTarget", new object[] {
                        _this,
                        host,
                        dvs});
            // Because of the returnval mapping, the response's returnval element is deserialized
            // into slot 0. An absent element gives null here rather than an exception.
            return ((DVSManagerDvsConfigTarget)(results[0]));
        }
        
        /// <summary>
        /// Returns as soon as the request is started. The caller must pass the returned
        /// IAsyncResult to the matching End method to get the result or the fault.
        /// </summary>
        public System.IAsyncResult BeginDVSManagerQueryDvsConfigTarget(ManagedObjectReference _this, ManagedObjectReference host, ManagedObjectReference dvs, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DVSManagerQueryDvsConfigTarget", new object[] {
                        _this,
                        host,
                        dvs}, callback, asyncState);
        }
        
        public DVSManagerDvsConfigTarget EndDVSManagerQueryDvsConfigTarget(System.IAsyncResult asyncResult) {
            // Blocks until the call finishes if it has not already. A SOAP fault or transport
            // error raised by the call is thrown here, not in Begin.
            object[] results = this.EndInvoke(asyncResult);
            return ((DVSManagerDvsConfigTarget)(results[0]));
        }
        
        public void DVSManagerQueryDvsConfigTargetAsync(ManagedObjectReference _this, ManagedObjectReference host, ManagedObjectReference dvs) {
            // Passing null as userState means this call has no token for CancelAsync to single
            // out.
            this.DVSManagerQueryDvsConfigTargetAsync(_this, host, dvs, null);
        }
        
        public void DVSManagerQueryDvsConfigTargetAsync(ManagedObjectReference _this, ManagedObjectReference host, ManagedObjectReference dvs, object userState) {
            // The completion delegate is created on first use and kept in a field. Later calls
            // reuse the same instance instead of allocating a new one each time.
            if ((this.DVSManagerQueryDvsConfigTargetOperationCompleted == null)) {
                this.DVSManagerQueryDvsConfigTargetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDVSManagerQueryDvsConfigTargetOperationCompleted);
            }
            // Returns immediately. The completion callback is posted through the synchronization
            // context captured when the call started, so with a UI context the Completed event
            // fires on that thread.
            this.InvokeAsync("DVSManagerQueryDvsConfigTarget", new object[] {
                        _this,
                        host,
                        dvs}, this.DVSManagerQueryDvsConfigTargetOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when the event-based call finishes. If nothing subscribed to the Completed event,
        /// the result and any error are silently dropped.
        /// </summary>
        private void OnDVSManagerQueryDvsConfigTargetOperationCompleted(object arg) {
            if ((this.DVSManagerQueryDvsConfigTargetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Errors and cancellation are not thrown here. They travel in the event args, so a
                // handler has to check Error before using the results.
                this.DVSManagerQueryDvsConfigTargetCompleted(this, new DVSManagerQueryDvsConfigTargetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same binding as the other operations. Only the operation name changes the wrapper
        /// element and the Invoke lookup.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string[] DVSManagerQueryOverlayClass(ManagedObjectReference _this) {
            // The request wrapper holds just the _this element, which names the server-side object
            // the operation runs on.
            object[] results = this.Invoke("DVSManagerQueryOverlayClass", new object[] {
                        _this});
            // The returnval element may repeat, and each string becomes one entry. If the server
            // sends no entries, the cast yields null, so callers must check for null as well as
            // for an empty array.
            return ((string[])(results[0]));
        }
        
        public System.IAsyncResult BeginDVSManagerQueryOverlayClass(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Same argument order as the synchronous call, followed by the callback and state that
            // BeginInvoke hands back on completion.
            return this.BeginInvoke("DVSManagerQueryOverlayClass", new object[] {
                        _this}, callback, asyncState);
        }
        
        public string[] EndDVSManagerQueryOverlayClass(System.IAsyncResult asyncResult) {
            // Faults surface here as exceptions, just as they do from the synchronous call.
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        public void DVSManagerQueryOverlayClassAsync(ManagedObjectReference _this) {
            this.DVSManagerQueryOverlayClassAsync(_this, null);
        }
        
        public void DVSManagerQueryOverlayClassAsync(ManagedObjectReference _this, object userState) {
            if ((this.DVSManagerQueryOverlayClassOperationCompleted == null)) {
                // The delegate field is set only when it is null. It therefore points at the same
                // handler for the life of this proxy.
                this.DVSManagerQueryOverlayClassOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDVSManagerQueryOverlayClassOperationCompleted);
            }
            this.InvokeAsync("DVSManagerQueryOverlayClass", new object[] {
                        _this}, this.DVSManagerQueryOverlayClassOperationCompleted, userState);
        }
        
        private void OnDVSManagerQueryOverlayClassOperationCompleted(object arg) {
            if ((this.DVSManagerQueryOverlayClassCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The Completed event args are built from the base class's results array, error,
                // cancel flag and user state, in that order.
                this.DVSManagerQueryOverlayClassCompleted(this, new DVSManagerQueryOverlayClassCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Same binding as above. maxCount is serialized as an int element named maxCount.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public Event[] ReadNextEvents(ManagedObjectReference _this, int maxCount) {
            // maxCount is sent exactly as given and is not checked here. Zero or negative values
            // reach the server unchanged, and any rejection comes back as a fault.
            object[] results = this.Invoke("ReadNextEvents", new object[] {
                        _this,
                        maxCount});
            // The repeated returnval elements become one Event array. Null is possible when the
            // response carries none, so loops should guard against it.
            return ((Event[])(results[0]));
        }
        
        public System.IAsyncResult BeginReadNextEvents(ManagedObjectReference _this, int maxCount, System.AsyncCallback callback, object asyncState) {
            // Sends the same two arguments as ReadNextEvents. The server-side _this object keeps
            // its own read position across calls.
            return this.BeginInvoke("ReadNextEvents", new object[] {
                        _this,
                        maxCount}, callback, asyncState);
        }
        
        public Event[] EndReadNextEvents(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // If the server rejected the call, for example over maxCount, the exception is raised
            // here rather than from Begin.
            return ((Event[])(results[0]));
        }
        
        public void ReadNextEventsAsync(ManagedObjectReference _this, int maxCount) {
            this.ReadNextEventsAsync(_this, maxCount, null);
        }
        
        public void ReadNextEventsAsync(ManagedObjectReference _this, int maxCount, object userState) {
            if ((this.ReadNextEventsOperationCompleted == null)) {
                // Each operation has its own completion delegate field. Handlers for different
                // operations on this proxy therefore never share a callback.
                this.ReadNextEventsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReadNextEventsOperationCompleted);
            }
            // Completion is reported through ReadNextEventsCompleted, which is separate from the
            // event raised by ReadPreviousEvents.
            this.InvokeAsync("ReadNextEvents", new object[] {
                        _this,
                        maxCount}, this.ReadNextEventsOperationCompleted, userState);
        }
        
        private void OnReadNextEventsOperationCompleted(object arg) {
            if ((this.ReadNextEventsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReadNextEventsCompleted(this, new ReadNextEventsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public Event[] ReadPreviousEvents(ManagedObjectReference _this, int maxCount) {
            // The same argument layout as ReadNextEvents. Only the operation name, and with it the
            // SOAPAction lookup, differs.
            object[] results = this.Invoke("ReadPreviousEvents", new object[] {
                        _this,
                        maxCount});
            // A null return behaves as in ReadNextEvents, so the same guard applies.
            return ((Event[])(results[0]));
        }
        
        public System.IAsyncResult BeginReadPreviousEvents(ManagedObjectReference _this, int maxCount, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ReadPreviousEvents", new object[] {
                        _this,
                        maxCount}, callback, asyncState);
        }
        
        public Event[] EndReadPreviousEvents(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Event[])(results[0]));
        }
        
        public void ReadPreviousEventsAsync(ManagedObjectReference _this, int maxCount) {
            this.ReadPreviousEventsAsync(_this, maxCount, null);
        }
        
        public void ReadPreviousEventsAsync(ManagedObjectReference _this, int maxCount, object userState) {
            if ((this.ReadPreviousEventsOperationCompleted == null)) {
                this.ReadPreviousEventsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReadPreviousEventsOperationCompleted);
            }
            this.InvokeAsync("ReadPreviousEvents", new object[] {
                        _this,
                        maxCount}, this.ReadPreviousEventsOperationCompleted, userState);
        }
        
        private void OnReadPreviousEventsOperationCompleted(object arg) {
            if ((this.ReadPreviousEventsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReadPreviousEventsCompleted(this, new ReadPreviousEventsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CreateCollectorForEvents(ManagedObjectReference _this, EventFilterSpec filter) {
            // filter is serialized as an EventFilterSpec element nested inside the request
            // wrapper.
            object[] results = this.Invoke("CreateCollectorForEvents", new object[] {
                        _this,
                        filter});
            // The reply is a reference to a new server-side object. Later calls such as
            // ReadNextEvents pass it back as _this.
            return ((ManagedObjectReference)(results[0]));
        }
        
        public System.IAsyncResult BeginCreateCollectorForEvents(ManagedObjectReference _this, EventFilterSpec filter, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateCollectorForEvents", new object[] {
                        _this,
                        filter}, callback, asyncState);
        }
        
        public ManagedObjectReference EndCreateCollectorForEvents(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // Slot 0 holds the returnval reference, as in the synchronous form.
            return ((ManagedObjectReference)(results[0]));
        }
        
        public void CreateCollectorForEventsAsync(ManagedObjectReference _this, EventFilterSpec filter) {
            this.CreateCollectorForEventsAsync(_this, filter, null);
        }
        
        public void CreateCollectorForEventsAsync(ManagedObjectReference _this, EventFilterSpec filter, object userState) {
            if ((this.CreateCollectorForEventsOperationCompleted == null)) {
                this.CreateCollectorForEventsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateCollectorForEventsOperationCompleted);
            }
            this.InvokeAsync("CreateCollectorForEvents", new object[] {
                        _this,
                        filter}, this.CreateCollectorForEventsOperationCompleted, userState);
        }
        
        private void OnCreateCollectorForEventsOperationCompleted(object arg) {
            if ((this.CreateCollectorForEventsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The returned reference reaches handlers through
                // CreateCollectorForEventsCompletedEventArgs.
                this.CreateCollectorForEventsCompleted(this, new CreateCollectorForEventsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// There is no return attribute because the operation has no result. The response is
        /// expected to carry an empty wrapper.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void LogUserEvent(ManagedObjectReference _this, ManagedObjectReference entity, string msg) {
            // Invoke's result array is discarded, but the call still blocks and still throws on a
            // fault.
            this.Invoke("LogUserEvent", new object[] {
                        _this,
                        entity,
                        msg});
        }
        
        public System.IAsyncResult BeginLogUserEvent(ManagedObjectReference _this, ManagedObjectReference entity, string msg, System.AsyncCallback callback, object asyncState) {
            // entity and msg are sent in that order after _this, matching the parameter order.
            return this.BeginInvoke("LogUserEvent", new object[] {
                        _this,
                        entity,
                        msg}, callback, asyncState);
        }
        
        public void EndLogUserEvent(System.IAsyncResult asyncResult) {
            // Must still be called, even with no result to read. It is the only place a fault from
            // the call is raised.
            this.EndInvoke(asyncResult);
        }
        
        public void LogUserEventAsync(ManagedObjectReference _this, ManagedObjectReference entity, string msg) {
            this.LogUserEventAsync(_this, entity, msg, null);
        }
        
        public void LogUserEventAsync(ManagedObjectReference _this, ManagedObjectReference entity, string msg, object userState) {
            if ((this.LogUserEventOperationCompleted == null)) {
                this.LogUserEventOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLogUserEventOperationCompleted);
            }
            // The same three arguments as the synchronous form, followed by the shared completion
            // delegate and the caller's state.
            this.InvokeAsync("LogUserEvent", new object[] {
                        _this,
                        entity,
                        msg}, this.LogUserEventOperationCompleted, userState);
        }
        
        private void OnLogUserEventOperationCompleted(object arg) {
            if ((this.LogUserEventCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Void operations use the plain AsyncCompletedEventArgs, which carries only the
                // error, cancel flag and user state.
                this.LogUserEventCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public Event[] QueryEvents(ManagedObjectReference _this, EventFilterSpec filter) {
            // Unlike CreateCollectorForEvents, this returns the matching events directly and does
            // not create a server-side object.
            object[] results = this.Invoke("QueryEvents", new object[] {
                        _this,
                        filter});
            // A null return is possible when no events match, so callers must check for it.
            return ((Event[])(results[0]));
        }
        
        public System.IAsyncResult BeginQueryEvents(ManagedObjectReference _this, EventFilterSpec filter, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryEvents", new object[] {
                        _this,
                        filter}, callback, asyncState);
        }
        
        public Event[] EndQueryEvents(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // Faults from the query are raised here.
            return ((Event[])(results[0]));
        }
        
        public void QueryEventsAsync(ManagedObjectReference _this, EventFilterSpec filter) {
            this.QueryEventsAsync(_this, filter, null);
        }
        
        public void QueryEventsAsync(ManagedObjectReference _this, EventFilterSpec filter, object userState) {
            if ((this.QueryEventsOperationCompleted == null)) {
                this.QueryEventsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryEventsOperationCompleted);
            }
            this.InvokeAsync("QueryEvents", new object[] {
                        _this,
                        filter}, this.QueryEventsOperationCompleted, userState);
        }
        
        private void OnQueryEventsOperationCompleted(object arg) {
            if ((this.QueryEventsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The returned events reach handlers through QueryEventsCompletedEventArgs.
                this.QueryEventsCompleted(this, new QueryEventsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void PostEvent(ManagedObjectReference _this, Event eventToPost, TaskInfo taskInfo) {
            // eventToPost and taskInfo are serialized in parameter order. The request carries them
            // as separate child elements.
            this.Invoke("PostEvent", new object[] {
                        _this,
                        eventToPost,
                        taskInfo});
        }
        
        public System.IAsyncResult BeginPostEvent(ManagedObjectReference _this, Event eventToPost, TaskInfo taskInfo, System.AsyncCallback callback, object asyncState) {
            // Same argument order as PostEvent, with the callback and state appended.
            return this.BeginInvoke("PostEvent", new object[] {
                        _this,
                        eventToPost,
                        taskInfo}, callback, asyncState);
        }
        
        public void EndPostEvent(System.IAsyncResult asyncResult) {
            // Nothing is returned, but this call still rethrows any fault from the post.
            this.EndInvoke(asyncResult);
        }
        
        public void PostEventAsync(ManagedObjectReference _this, Event eventToPost, TaskInfo taskInfo) {
            this.PostEventAsync(_this, eventToPost, taskInfo, null);
        }
        
        public void PostEventAsync(ManagedObjectReference _this, Event eventToPost, TaskInfo taskInfo, object userState) {
            if ((this.PostEventOperationCompleted == null)) {
                this.PostEventOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPostEventOperationCompleted);
            }
            this.InvokeAsync("PostEvent", new object[] {
                        _this,
                        eventToPost,
                        taskInfo}, this.PostEventOperationCompleted, userState);
        }
        
        private void OnPostEventOperationCompleted(object arg) {
            if ((this.PostEventCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Reports only success or failure, since the operation has no result.
                this.PostEventCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ReconfigureAutostart(ManagedObjectReference _this, HostAutoStartManagerConfig spec) {
            // spec is serialized as a single HostAutoStartManagerConfig element.
            this.Invoke("ReconfigureAutostart", new object[] {
                        _this,
                        spec});
        }
        
        public System.IAsyncResult BeginReconfigureAutostart(ManagedObjectReference _this, HostAutoStartManagerConfig spec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ReconfigureAutostart", new object[] {
                        _this,
                        spec}, callback, asyncState);
        }
        
        public void EndReconfigureAutostart(System.IAsyncResult asyncResult) {
            // Must be called to observe whether the reconfiguration failed.
            this.EndInvoke(asyncResult);
        }
        
        public void ReconfigureAutostartAsync(ManagedObjectReference _this, HostAutoStartManagerConfig spec) {
            this.ReconfigureAutostartAsync(_this, spec, null);
        }
        
        public void ReconfigureAutostartAsync(ManagedObjectReference _this, HostAutoStartManagerConfig spec, object userState) {
            if ((this.ReconfigureAutostartOperationCompleted == null)) {
                this.ReconfigureAutostartOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReconfigureAutostartOperationCompleted);
            }
            this.InvokeAsync("ReconfigureAutostart", new object[] {
                        _this,
                        spec}, this.ReconfigureAutostartOperationCompleted, userState);
        }
        
        private void OnReconfigureAutostartOperationCompleted(object arg) {
            if ((this.ReconfigureAutostartCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Like the other void operations, completion carries no payload beyond error,
                // cancellation and state.
                this.ReconfigureAutostartCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AutoStartPowerOn(ManagedObjectReference _this) {
            // Takes no arguments beyond _this, so the request wrapper has a single child element.
            this.Invoke("AutoStartPowerOn", new object[] {
                        _this});
        }
        
        public System.IAsyncResult BeginAutoStartPowerOn(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AutoStartPowerOn", new object[] {
                        _this}, callback, asyncState);
        }
        
        public void EndAutoStartPowerOn(System.IAsyncResult asyncResult) {
            // Blocks until the server answers and rethrows any fault from the power-on call.
            this.EndInvoke(asyncResult);
        }
        
        public void AutoStartPowerOnAsync(ManagedObjectReference _this) {
            this.AutoStartPowerOnAsync(_this, null);
        }
        
        public void AutoStartPowerOnAsync(ManagedObjectReference _this, object userState) {
            if ((this.AutoStartPowerOnOperationCompleted == null)) {
                this.AutoStartPowerOnOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAutoStartPowerOnOperationCompleted);
            }
            // Completion is reported through AutoStartPowerOnCompleted. It is separate from the
            // AutoStartPowerOff event, so handlers for one never see the other.
            this.InvokeAsync("AutoStartPowerOn", new object[] {
                        _this}, this.AutoStartPowerOnOperationCompleted, userState);
        }
        
        private void OnAutoStartPowerOnOperationCompleted(object arg) {
            if ((this.AutoStartPowerOnCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AutoStartPowerOnCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AutoStartPowerOff(ManagedObjectReference _this) {
            // Same single-element request shape as AutoStartPowerOn.
            this.Invoke("AutoStartPowerOff", new object[] {
                        _this});
        }
        
        public System.IAsyncResult BeginAutoStartPowerOff(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AutoStartPowerOff", new object[] {
                        _this}, callback, asyncState);
        }
        
        public void EndAutoStartPowerOff(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void AutoStartPowerOffAsync(ManagedObjectReference _this) {
            this.AutoStartPowerOffAsync(_this, null);
        }
        
        public void AutoStartPowerOffAsync(ManagedObjectReference _this, object userState) {
            if ((this.AutoStartPowerOffOperationCompleted == null)) {
                this.AutoStartPowerOffOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAutoStartPowerOffOperationCompleted);
            }
            this.InvokeAsync("AutoStartPowerOff", new object[] {
                        _this}, this.AutoStartPowerOffOperationCompleted, userState);
        }
        
        private void OnAutoStartPowerOffOperationCompleted(object arg) {
            if ((this.AutoStartPowerOffCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raised only if a handler is attached. Otherwise an error from the call is never
                // seen.
                this.AutoStartPowerOffCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public HostBootDeviceInfo QueryBootDevices(ManagedObjectReference _this) {
            // The single returnval element is deserialized as a HostBootDeviceInfo.
            object[] results = this.Invoke("QueryBootDevices", new object[] {
                        _this});
            // Null is returned if the response has no returnval element.
            return ((HostBootDeviceInfo)(results[0]));
        }
        
        public System.IAsyncResult BeginQueryBootDevices(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryBootDevices", new object[] {
                        _this}, callback, asyncState);
        }
        
        public HostBootDeviceInfo EndQueryBootDevices(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // The same null possibility applies to the asynchronous result.
            return ((HostBootDeviceInfo)(results[0]));
        }
        
        public void QueryBootDevicesAsync(ManagedObjectReference _this) {
            this.QueryBootDevicesAsync(_this, null);
        }
        
        public void QueryBootDevicesAsync(ManagedObjectReference _this, object userState) {
            if ((this.QueryBootDevicesOperationCompleted == null)) {
                this.QueryBootDevicesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryBootDevicesOperationCompleted);
            }
            this.InvokeAsync("QueryBootDevices", new object[] {
                        _this}, this.QueryBootDevicesOperationCompleted, userState);
        }
        
        private void OnQueryBootDevicesOperationCompleted(object arg) {
            if ((this.QueryBootDevicesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The device info reaches handlers through QueryBootDevicesCompletedEventArgs.
                this.QueryBootDevicesCompleted(this, new QueryBootDevicesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateBootDevice(ManagedObjectReference _this, string key) {
            // key is sent as a plain string element. No checks happen here, so a null or unknown
            // key is handled only by the server's reply.
            this.Invoke("UpdateBootDevice", new object[] {
                        _this,
                        key});
        }
        
        public System.IAsyncResult BeginUpdateBootDevice(ManagedObjectReference _this, string key, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateBootDevice", new object[] {
                        _this,
                        key}, callback, asyncState);
        }
        
        public void EndUpdateBootDevice(System.IAsyncResult asyncResult) {
            // A rejected key surfaces as an exception from this call.
            this.EndInvoke(asyncResult);
        }
        
        public void UpdateBootDeviceAsync(ManagedObjectReference _this, string key) {
            this.UpdateBootDeviceAsync(_this, key, null);
        }
        
        public void UpdateBootDeviceAsync(ManagedObjectReference _this, string key, object userState) {
            if ((this.UpdateBootDeviceOperationCompleted == null)) {
                this.UpdateBootDeviceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateBootDeviceOperationCompleted);
            }
            this.InvokeAsync("UpdateBootDevice", new object[] {
                        _this,
                        key}, this.UpdateBootDeviceOperationCompleted, userState);
        }
        
        private void OnUpdateBootDeviceOperationCompleted(object arg) {
            if ((this.UpdateBootDeviceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateBootDeviceCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void EnableHyperThreading(ManagedObjectReference _this) {
            // Sends only _this and expects no result.
            this.Invoke("EnableHyperThreading", new object[] {
                        _this});
        }
        
        public System.IAsyncResult BeginEnableHyperThreading(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("EnableHyperThreading", new object[] {
                        _this}, callback, asyncState);
        }
        
        public void EndEnableHyperThreading(System.IAsyncResult asyncResult) {
            // Rethrows any fault, such as the server refusing the change.
            this.EndInvoke(asyncResult);
        }
        
        public void EnableHyperThreadingAsync(ManagedObjectReference _this) {
            this.EnableHyperThreadingAsync(_this, null);
        }
        
        public void EnableHyperThreadingAsync(ManagedObjectReference _this, object userState) {
            if ((this.EnableHyperThreadingOperationCompleted == null)) {
                this.EnableHyperThreadingOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEnableHyperThreadingOperationCompleted);
            }
            this.InvokeAsync("EnableHyperThreading", new object[] {
                        _this}, this.EnableHyperThreadingOperationCompleted, userState);
        }
        
        private void OnEnableHyperThreadingOperationCompleted(object arg) {
            if ((this.EnableHyperThreadingCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // As with the other void operations, handlers must read Error to learn whether the
                // change took effect.
                this.EnableHyperThreadingCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DisableHyperThreading(ManagedObjectReference _this) {
            // Blocks until the server replies. Any fault is thrown to the caller.
            this.Invoke("DisableHyperThreading", new object[] {
                        _this});
        }
    }
}
