/*
 * Message store record: caption, file names, log settings and a validity flag that starts true.
 */
using System;
namespace Alvovio.GIR.GIRObjects {
	[Serializable()]
	public sealed class MessageStore:BaseEntity {
		public string _caption = string.Empty;
		public string _filename = string.Empty;
		public bool _isValid = true;
		public string _stmFilename = string.Empty;
		public string _logPath = string.Empty;
		public string _logPrefix = string.Empty;
		/// <summary>
		/// Shows the store by its caption wherever its text form is used.
		/// </summary>
		public override string ToString() {
			return _caption;
		} // ToString
	} // Class MessageStore
} // Namespace Alvovio.GIR.GIRObjects
