/*
 * Reads an SPSInfo object by XML-deserializing a file opened read-only through an
 * UnmanagedFileLoader handle, then closes the stream and the handle.
 */
using System.IO;
using System.Security.Permissions;
using Alvovio.GIR.GIRObjects;
using System.Xml.Serialization;
namespace Alvovio.GIR.MessageObjectProcessor
{
	public sealed class SharePointInfoHelper
	{
		[PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
		public static SPSInfo Load(string filename)
		{
			UnmanagedFileLoader unmanagedFileLoader = new UnmanagedFileLoader(filename);
			Stream fileStream = new FileStream(unmanagedFileLoader.GetHandle(), FileAccess.Read);
			XmlSerializer serializer = new XmlSerializer(typeof(SPSInfo));
			SPSInfo spsInfo = (SPSInfo)serializer.Deserialize(fileStream);
			fileStream.Close();
			unmanagedFileLoader.GetHandle().Close();
			return spsInfo;
		}
	}
}
