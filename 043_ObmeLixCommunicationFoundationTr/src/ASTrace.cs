/*
 * Wraps one process-wide TraceSource, created in the static constructor and named after this
 * class's namespace. Its static methods write catalogued ASEvents, free-form messages prefixed by
 * a component name, and XML error records that carry an exception chain. The text helpers all
 * funnel into the Trace(TraceEventType, ...) overload, which flushes after every event. Failures
 * while writing to the source are caught and handed to HandleTraceException, which reports the
 * first one to the Windows event log and ignores the rest. Close shuts the same shared source that
 * every other method writes to.
 */
using System;
using System.Diagnostics;
using System.Xml;

namespace ObmeLix.CommunicationFoundation.Trace
{
    /// <summary>
    /// TraceSource and Event wrapper
    /// </summary>
    public static class ASTrace
    {
        /// <summary>
        /// Created once in the static constructor and never replaced. Every method here writes to
        /// this single instance.
        /// </summary>
        private static TraceSource _trace;
        /// <summary>
        /// Guards the check-and-set of _traceDisabled, so concurrent failures produce at most one
        /// event-log entry.
        /// </summary>
        private static object _lock = new object();
        /// <summary>
        /// Set after the first tracing failure has been logged. It only suppresses further
        /// event-log writes; the trace methods still attempt every call.
        /// </summary>
        private static bool _traceDisabled = false;

        /// <summary>
        /// The string name of the TraceSource instance used in diagnostic
        /// trace messages.
        /// </summary>
        public static string Name
        {
            // Evaluates to "ObmeLix.CommunicationFoundation.Trace". Trace configuration must use
            // this exact source name for its listeners to receive these events.
            get
            {
                return typeof(ASTrace).Namespace;
            }
        }

        static ASTrace()
        {
            _trace = new TraceSource(Name);
        }

        #region Trace Event Wrapper

        /// <summary>
        /// EventMessage is read inside the try block, so a lookup that throws is routed to
        /// HandleTraceException like any write failure.
        /// </summary>
        public static void Trace(ASEvent ent)
        {
            try
            {
                _trace.TraceEvent(ent.EventType, ent.EventID, ent.EventMessage);
                _trace.Flush();
            }
            catch (Exception e)
            {
                HandleTraceException(e);
            }
        }
        /// <summary>
        /// The resource text is used as a composite format string, so placeholders such as {0} are
        /// filled from args in order.
        /// </summary>
        public static void Trace(ASEvent ent, params object[] args)
        {
            try
            {
                _trace.TraceEvent(ent.EventType, ent.EventID, ent.EventMessage, args);
                _trace.Flush();
            }
            catch (Exception e)
            {
                HandleTraceException(e);
            }
        }

        #endregion

        #region Trace Message Wrapper

        /// <summary>
        /// Every message written this way uses event ID 0. With component "Db" and format "open
        /// {0}", the format becomes "Db: open {0}". A null or empty component leaves the format
        /// unchanged.
        /// </summary>
        public static void Trace(TraceEventType eventType, string component,
            string format, params object[] args)
        {
            try
            {
                if (!string.IsNullOrEmpty(component)) { format = component + ": " + format; }
                _trace.TraceEvent(eventType, 0, format, args);
                _trace.Flush();
            }
            catch (Exception e)
            {
                HandleTraceException(e);
            }
        }

        /// <summary>
        /// Writes a message at the given level, prefixed with the method that called this one.
        /// </summary>
        public static void TraceInfoWithFrame(TraceLevel level, string component, string format, params object[] args)
        {
            // Error, Warning and Verbose map to their matching event types. Every other level,
            // including Info and Off, maps to Information.
            TraceEventType eventType = level == TraceLevel.Error ? TraceEventType.Error
                : level == TraceLevel.Warning ? TraceEventType.Warning
                : level == TraceLevel.Verbose ? TraceEventType.Verbose : TraceEventType.Information;
            // StackFrame(1) is the frame of the method that called TraceInfoWithFrame. Trace then
            // adds the component in front, giving a message such as "Db: Open: ...".
            Trace(eventType, component, new StackFrame(1).GetMethod().Name + ": " + format, args);
        }

        public static void TraceInformation(string component, string format, params object[] args)
        {
           Trace(TraceEventType.Information, component, format, args);
        }

        public static void TraceWarning(string component, string format, params object[] args)
        {
            Trace(TraceEventType.Warning, component, format, args);
        }

        public static void TraceError(string component, string format, params object[] args)
        {
            Trace(TraceEventType.Error, component, format, args);
        }

        #endregion

        #region TraceData : Error

        /// <summary>
        /// Creates an element with the given text, appends it as the last child of the parent, and
        /// returns it.
        /// </summary>
        private static XmlNode XmlAddSubNode(
            XmlDocument xmlDoc,
            XmlNode xmlParent,
            string nodeName,
            string nodeValue)
        {
            XmlNode node = xmlDoc.CreateElement(nodeName);
            node.InnerText = nodeValue;
            xmlParent.AppendChild(node);
            return node;
        }

        /// <summary>
        /// Walks the InnerException chain and appends each level as a sibling under xmlParent
        /// rather than nesting it. An exception with one inner exception yields an Exception node
        /// followed by an InnerException node, and a null exception writes nothing.
        /// </summary>
        private static void WriteExceptionToTraceRecord(XmlDocument xmlDoc, XmlNode xmlParent, System.Exception e)
        {
            bool isInnerException = false;
            while (e != null)
            {
                string nodeName = (isInnerException) ? "InnerException" : "Exception";
                XmlNode exceptionNode = xmlDoc.CreateElement(nodeName);
                xmlParent.AppendChild(exceptionNode);

                XmlAddSubNode(xmlDoc, exceptionNode, "ExceptionType", e.GetType().ToString());
                XmlAddSubNode(xmlDoc, exceptionNode, "Message", e.Message);
                XmlAddSubNode(xmlDoc, exceptionNode, "StackTrace", e.StackTrace);
                XmlAddSubNode(xmlDoc, exceptionNode, "ExceptionString", e.ToString());
                e = e.InnerException;
                isInnerException = true;
            }
        }

        /// <summary>
        /// The message is formatted first, so a format string that does not match args throws a
        /// FormatException, which is caught below like any other failure.
        /// </summary>
        public static void TraceError(string component, System.Exception e, string format, params object[] args)
        {
            try
            {
                string message = System.String.Format(format, args);
                XmlDocument doc = new XmlDocument();
                // The root element carries the E2E TraceRecord namespace. The child elements added
                // below are created without a namespace.
                XmlNode rootNode = doc.CreateElement("TraceRecord",
                    "http://schemas.microsoft.com/2004/10/E2ETraceEvent/TraceRecord");
                doc.AppendChild(rootNode);

                XmlNode severity = doc.CreateNode(XmlNodeType.Attribute, "Severity", "");
                severity.Value = "Error";
                rootNode.Attributes.SetNamedItem(severity);

                XmlAddSubNode(doc, rootNode, "TraceIdentifier", "");
                XmlAddSubNode(doc, rootNode, "Description", component + ": " + message);

                WriteExceptionToTraceRecord(doc, rootNode, e);

                // The record is passed as an XPath navigator over the document, so listeners
                // receive structured XML rather than a flat string.
                _trace.TraceData(TraceEventType.Error, 0, doc.CreateNavigator());
            }
            catch (Exception e1)
            {
                HandleTraceException(e1);
            }
        }

        #endregion

        #region Trace Message Wrapper (Verbose)

        public static void TraceVerbose(string component, string format, params object[] args)
        {
            Trace(TraceEventType.Verbose, component, format, args);
        }

        #endregion

        #region Close

        /// <summary>
        /// Closes the shared source, and with it its listeners. Later calls still go to this same
        /// instance.
        /// </summary>
        public static void Close()
        {
            try
            {
                _trace.Close();
            }
            catch (System.Exception e)
            {
                HandleTraceException(e);
            }
        }

        #endregion

        #region Trace Exception Handler

        /// <summary>
        /// Checks the flag once without the lock for a fast exit, then again inside the lock, so
        /// only the first failure reaches the event log.
        /// </summary>
        private static void HandleTraceException(System.Exception e)
        {
            if (_traceDisabled) { return; }

            lock (_lock)
            {
                if (!_traceDisabled)
                {
                    // Writes to the event log under the source name Name, using the failing
                    // exception's message as the entry text.
                    EventLog.WriteEntry(Name, e.Message, EventLogEntryType.Error);
                    _traceDisabled = true;
                }
            }
        }
        #endregion
    }
}
