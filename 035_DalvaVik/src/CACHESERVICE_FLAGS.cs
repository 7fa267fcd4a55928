using System;

namespace DalvaVik
{
    /// <summary>
    /// Stored as a short; CREATION_START is zero, so it cannot be tested as a set bit, and DELETION
    /// sits apart at 8.
    /// </summary>
    internal enum CACHESERVICE_FLAGS:short
    {
        CREATION_START = 0, /// Value Is True if the Creation of the Handle is Just Initiated
        CREATION_COMPLETE = 1, /// Value Is True if the Created Handle Object Was Written to Cloud
        DELETION = 8, /// Value True When the Object is Marked as Deleted
    }
}
