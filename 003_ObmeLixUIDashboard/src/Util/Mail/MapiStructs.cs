/*
 * Declares the two Simple MAPI records as classes with sequential ANSI layout. The marshaller
 * therefore lays out their fields in declaration order and converts each string to a single-byte
 * character pointer. A message refers to its attachment array through files, with the length of
 * that array in fileCount.
 */
using System;
using System.Runtime.InteropServices;

namespace ObmeLix.UI.Dashboard.Util.Mail
{
    /// <summary>
    /// Simple MAPI's MapiMessage, passed by reference to MAPISendMail.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public class MapiMessage
    {
        public int reserved;
        public string subject;
        public string noteText;
        public string messageType;
        public string dateReceived;
        public string conversationID;
        public int flags;
        public IntPtr originator;
        public int recipCount;
        public IntPtr recips;
        public int fileCount;
        public IntPtr files;
    }

    /// <summary>
    /// Simple MAPI's MapiFileDesc: one attachment.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public class MapiFileDesc
    {
        public int reserved;
        public int flags;
        public int position;
        public string path;
        public string name;
        public IntPtr type;
    }
}
