/*
 * Loads an ExchangeInfo by XML-deserializing a file opened read-only through an
 * UnmanagedFileLoader handle, then closes the stream and the handle.
 */
using System;
using System.IO;
using System.Security.Permissions;
using Alvovio.GIR.GIRObjects;
using System.Xml.Serialization;
namespace Alvovio.GIR.MessageObjectProcessor
{
	[PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
	public sealed class ExchangeInfoHelper
	{
		private ExchangeInfoHelper() { }

		public static ExchangeInfo Load(string filename)
		{
			UnmanagedFileLoader unmanagedFileLoader = new UnmanagedFileLoader(filename);
			using (Stream fileStream = new FileStream(unmanagedFileLoader.GetHandle(), FileAccess.Read))
			{
				XmlSerializer serializer = new XmlSerializer(typeof(ExchangeInfo));
				ExchangeInfo info = (ExchangeInfo)serializer.Deserialize(fileStream);
				fileStream.Close();
				unmanagedFileLoader.GetHandle().Close();

				string mountedPath = info._binaryPath;
				// Only the last character is dropped, so "D:\Exch\" becomes "D:\Exch".
				if (mountedPath.EndsWith("\\"))
				{
					info._binaryPath = mountedPath.Substring(0, mountedPath.LastIndexOf('\\'));
				}
				return info;
			}
		}
	}
}
