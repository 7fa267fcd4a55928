using System;
using System.Linq;

namespace DalvaVik
{
    /// <summary>
    /// Enumerator to Verify the State the Provider Instance is Currently in
    /// </summary>
    internal enum OPERATIONMODE : int
    {
        /// <summary>
        /// Plain sequential values, not flags; an instance is in exactly one mode at a time.
        /// </summary>
        READMODE = 0x0,         /// Reading from the Cloud
        WRITEMODE = 0x1,        /// Writing to the Cloud
        DELETEMODE = 0x2,       /// Deleting an Object From the Cloud
    };
}
