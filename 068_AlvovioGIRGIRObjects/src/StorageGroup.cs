/*
 * Storage group record: caption, log settings, a validity flag and its message stores, shown by
 * caption.
 */
using System;
using System.Collections.Generic;
namespace Alvovio.GIR.GIRObjects {
	[Serializable()]
	public class StorageGroup : BaseEntity {
		public string _caption = string.Empty;
		public string _logPath = string.Empty;
		public string _logPrefix = string.Empty;
		public bool _isValid = true;
		/// <summary>
		/// Clone shares this list with the copy.
		/// </summary>
		public List<MessageStore> _messageStores = new List<MessageStore>();

		public override string ToString() {
			return _caption;
		}
	} // Class StorageGroup
} // Namespace Alvovio.GIR.GIRObjects
