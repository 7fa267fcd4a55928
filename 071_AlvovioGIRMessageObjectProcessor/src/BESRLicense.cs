/*
 * Byte-sized license states; NONE, NOLICENSE and NoLicense are aliases of None, and ServerFull is
 * pinned to 6, straight after Expired at 5.
 */
using Microsoft.Win32;

namespace Alvovio.GIR.MessageObjectProcessor
{
    public enum BESRLicense : byte
    {
        None,
        SBS,
        Licensed,
        NotActivated,
        Trial,
        Expired,
        // The names the restore parts use.
        NONE = None, NOLICENSE = None, NoLicense = None,
        ServerFull = 6
    }
}
