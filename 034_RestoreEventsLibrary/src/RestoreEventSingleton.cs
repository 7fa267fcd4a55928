/*
 * Keeps one RestoreEvent per application domain, created with the static instance, so handler
 * calls and subscribers share that same event.
 */
namespace RestoreEventsLibrary
{
    public sealed class RestoreEventSingleton
    {
        // Static singleton instance
        private readonly static RestoreEventSingleton _instance = new RestoreEventSingleton();

        // Private variables 
        private RestoreEvent _event = new RestoreEvent();


        /// <summary>
        /// A private constructor keeps other code from creating a second instance.
        /// </summary>
        private RestoreEventSingleton()
        {
        }

        public static RestoreEventSingleton Instance
        {
            get { return _instance; }
        }

        // Public properties
        public RestoreEvent REvent
        {
            get { return _event; }
        }
    }
}
