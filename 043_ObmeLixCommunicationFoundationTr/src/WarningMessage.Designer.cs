namespace ObmeLix.CommunicationFoundation.Trace {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal class WarningMessage {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ObmeLix.CommunicationFoundation.Trace.WarningMessage", typeof(WarningMessage).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
    }
}
