/*
 * Formats a 16-bit id as four uppercase hex digits, zero-padded, so 0x1A gives "001A".
 */
using System;
using System.Windows;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Resource;

namespace Common.Utilities
{
	public static class TapesEncryptionStatusUtil
	{
		public static string RandomIdToString(UInt16 id)
		{
			return String.Format("{0:X4}",id);
		}
	}
}
