using System;
using System.Runtime.InteropServices;
using System.IO;
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UI.Dashboard.Util.Mail
{
	/// <summary>
	/// SMAPI simple mapi class
	/// </summary>
	public static class SMAPI
	{
		private const int MAPI_LOGON_UI = 0x00000001;
		private const int MAPI_DIALOG = 0x00000008;

		[DllImport("MAPI32.DLL")]
		private static extern int MAPISendMail(IntPtr sess, IntPtr hwnd,
		  MapiMessage message, int flg, int rsv);

		/// <summary>
		/// Sends the mail.
		/// </summary>
		/// <param name="subject">The subject.</param>
		/// <param name="message">The message.</param>
		/// <param name="attachments">The attachments.</param>
		/// <returns></returns>
		public static int Send(string subject, string message, params string[] attachments)
		{
			IntPtr sessionHandle = IntPtr.Zero;
			IntPtr parentWindowHandle = IntPtr.Zero;
			MapiMessage msg = new MapiMessage();

			msg.subject = subject;
			msg.noteText = message;

			// Each attachment takes one MapiFileDesc, laid out back to back in a single unmanaged
			// block.
			int size = Marshal.SizeOf(typeof(MapiFileDesc)); 

			// With no attachments this asks for zero bytes and sets fileCount to 0.
			IntPtr fileDesc = Marshal.AllocHGlobal(size * attachments.Length); 
			msg.files = fileDesc; 
			msg.fileCount = attachments.Length; 

			// The pointer stays an IntPtr so it keeps its full width on a 64-bit process.
			IntPtr ptr = fileDesc; 

			foreach (string path in attachments) { 
				MapiFileDesc doc = new MapiFileDesc();
				// A position of -1 leaves the attachment's place in the body to the mail client.
				doc.position = -1;
				doc.name = Path.GetFileName(path); 
				doc.path = path;
				Marshal.StructureToPtr(doc, ptr, false);
				ptr = new IntPtr(ptr.ToInt64() + size); 
			}

			// MAPI_LOGON_UI | MAPI_DIALOG lets the client log on and opens the compose window for
			// the user instead of sending at once. A result of 0 is success.
			int result = MAPISendMail(sessionHandle, parentWindowHandle, msg, (MAPI_LOGON_UI | MAPI_DIALOG), 0);

			return result;
		}
	}
}
