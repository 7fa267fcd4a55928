/*
 * Defines trace events, each identified by a severity letter and a six-digit number, along with a
 * static catalog of them. The ASEvents static constructor uses reflection to find its own settable
 * ASEvent properties. It parses each property name into a type and an ID and stores a new ASEvent
 * in that property, so declaring a correctly named property is enough to add an event. An event's
 * message text is not stored. Each read of EventMessage rebuilds the resource key from the type
 * and ID and looks it up in the resource class for that severity.
 */
using System;
using System.Text;
using System.Diagnostics;

namespace ObmeLix.CommunicationFoundation.Trace
{
    /// <summary>
    /// Instances are created and filled only by the ASEvents static constructor, since both the
    /// EventType and EventID setters are internal.
    /// </summary>
    public class ASEvent
    {
        /// <summary>
        /// Picks which resource class EventMessage reads from and which key prefix it uses.
        /// </summary>
        public TraceEventType EventType
        {
            get;
            internal set;
        }

        /// <summary>
        /// The numeric part of the resource key, padded to six digits when the key is built.
        /// </summary>
        public int EventID
        {
            get;
            internal set;
        }

        /// <summary>
        /// Computed on every read rather than cached, so the text always follows the current
        /// EventType and EventID.
        /// </summary>
        public string EventMessage
        {
            get
            {
                string key;
                switch(EventType)
                {
                    case TraceEventType.Information:
                        // The quoted letter is literal text in the custom numeric format. EventID
                        // 12 becomes "I000012", the name of the resource string fetched next.
                        key = this.EventID.ToString("'I'000000");
                        return InformationMessage.ResourceManager.GetString(key);
                    case TraceEventType.Warning:
                        key = this.EventID.ToString("'W'000000");
                        return WarningMessage.ResourceManager.GetString(key);
                    case TraceEventType.Error:
                        key = this.EventID.ToString("'E'000000");
                        return ErrorMessage.ResourceManager.GetString(key);
                    case TraceEventType.Verbose:
                        key = this.EventID.ToString("'V'000000");
                        return VerboseMessage.ResourceManager.GetString(key);
                    // Reached when EventType was never set to one of the four handled values, for
                    // example when the property name's letter is not I, W, E or V.
                    default:
                        throw new Exception("Invalid ASEvent");
                }
            }
            // Assignments are accepted and discarded, because the message is always derived from
            // the type and ID.
            internal set
            { }
        }
    }

    /// <summary>
    /// Each settable property is filled once, when the class is first touched. The property name
    /// alone determines the event's type and ID.
    /// </summary>
    public static class ASEvents
    {
        public static ASEvent I000001
        {
            get;
            private set;
        }

        public static ASEvent I000002
        {
            get;
            private set;
        }

        public static ASEvent I000003
        {
            get;
            private set;
        }

        public static ASEvent I000004
        {
            get;
            private set;
        }

        public static ASEvent I000005
        {
            get;
            private set;
        }

        public static ASEvent I000006
        {
            get;
            private set;
        }

        public static ASEvent I000007
        {
            get;
            private set;
        }

        public static ASEvent I000008
        {
            get;
            private set;
        }

        public static ASEvent I000009
        {
            get;
            private set;
        }

        public static ASEvent I000010
        {
            get;
            private set;
        }

        public static ASEvent I000011
        {
            get;
            private set;
        }

        public static ASEvent I000012
        {
            get;
            private set;
        }

        public static ASEvent I000013
        {
            get;
            private set;
        }

        public static ASEvent I000014
        {
            get;
            private set;
        }

        public static ASEvent I000015
        {
            get;
            private set;
        }

        public static ASEvent V000001
        {
            get;
            private set;
        }

        public static ASEvent V000002
        {
            get;
            private set;
        }

        public static ASEvent V000003
        {
            get;
            private set;
        }

        public static ASEvent V000004
        {
            get;
            private set;
        }

        public static ASEvent V000005
        {
            get;
            private set;
        }

        public static ASEvent V000006
        {
            get;
            private set;
        }

        public static ASEvent V000007
        {
            get;
            private set;
        }

        public static ASEvent V000008
        {
            get;
            private set;
        }

        public static ASEvent V000009
        {
            get;
            private set;
        }

        public static ASEvent V000010
        {
            get;
            private set;
        }

        public static ASEvent E000001
        {
            get;
            private set;
        }

        public static ASEvent E000002
        {
            get;
            private set;
        }

        // Other names the callers use for the verbose method enter/exit events.
        public static ASEvent TracingDBServiceMethodEnter
        {
            get { return V000004; }
        }

        public static ASEvent TracingDBServiceMethodExit
        {
            get { return V000005; }
        }

        /// <summary>
        /// Returns the same instance as TracingDBServiceMethodExit, so both trace with EventID 5
        /// and the same verbose message.
        /// </summary>
        public static ASEvent ASDB_PROFILING
        {
            get { return V000005; }
        }

        /// <summary>
        /// Reflection over the public static properties of this class. It runs once, before any
        /// property here is first read.
        /// </summary>
        static ASEvents()
        {
            Type t = typeof(ASEvents);
            System.Reflection.PropertyInfo[] pis =
                t.GetProperties(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
            foreach (System.Reflection.PropertyInfo pi in pis)
            {
                // Only properties with a setter are filled. The alias properties below have just a
                // getter, so they are skipped and keep returning the instances they point to.
                if (pi.PropertyType == typeof(ASEvent) && pi.CanWrite)
                {
                    // Everything after the first letter must parse as an integer, so "V000004"
                    // gives EventID 4. A name in any other form makes int.Parse throw inside the
                    // static constructor, and the first use of ASEvents then fails with a
                    // TypeInitializationException.
                    int eid = int.Parse(pi.Name.Substring(1));
                    ASEvent ae = new ASEvent();
                    ae.EventID = eid;
                    string type = pi.Name.Substring(0, 1);
                    // A letter matching none of these cases leaves EventType at its default value.
                    // The event is still stored, but reading its EventMessage throws.
                    switch (type)
                    {
                        case "I":
                            ae.EventType = TraceEventType.Information;
                            break;
                        case "W":
                            ae.EventType = TraceEventType.Warning;
                            break;
                        case "E":
                            ae.EventType = TraceEventType.Error;
                            break;
                        case "V":
                            ae.EventType = TraceEventType.Verbose;
                            break;
                    }
                    // The target is null because the property is static. The private setter is
                    // invoked through reflection.
                    pi.SetValue(null, ae, null);
                }
            }
        }
    }
}
