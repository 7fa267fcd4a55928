/*
 * Tests the archive plug-in library end to end. Each test gets its own ArchiveServer on the local
 * port and a CIMLibrary2 initialized with a temporary home folder and an XML configuration. That
 * configuration names the server address, a test certificate and a log path. Dispose deinitializes
 * the library before stopping the server. The tests write, read, list and delete objects by name
 * and by handle, and check the error ids returned for missing objects. One test reaches the asset
 * search class through reflection against an HttpListener that answers a single request.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using ArchiveService;
using DalvaVik;
using Xunit;

namespace RemainingParts.Tests
{
	// The plug-in against the archive stand-in on 127.0.0.1:18035 (the port of the plug-in's
	// service-address settings; the REST address comes from the VendorURL of the configuration).
	public class DalvaVikTests : IDisposable
	{
		private readonly ArchiveServer server = new ArchiveServer("http://127.0.0.1:18035/");
		private readonly CIMLibrary2 lib = new CIMLibrary2();

		/// <summary>
		/// xUnit creates a new instance for each test, so every test starts with a fresh server, a
		/// fresh library and its own Guid-named home folder.
		/// </summary>
		public DalvaVikTests()
		{
			server.Start();
			string home = Path.Combine(Path.GetTempPath(), "dalvavik-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(home);
			// The parameterized constructor receives the home folder before Init is called.
			lib.CIMLibrary2ParameterizedConstructor(home);
			string pfx = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "archive-test.pfx");
			string cfg = "<CloudVendorInitialization><VendorName Name=\"TorbeTec\"><VendorURL>http://127.0.0.1:18035</VendorURL>"
				+ "<Credentials><CertificatePath>" + pfx + "</CertificatePath><CertificatePwd>test</CertificatePwd></Credentials>"
				+ "<LogPath>" + Path.Combine(home, "IM.log") + "</LogPath></VendorName></CloudVendorInitialization>";
			// Init must return NOERROR, otherwise the test fails before its own steps run.
			Assert.Equal(IRM_ERRORID.NOERROR, lib.Init(cfg));
		}

		public void Dispose()
		{
			lib.DeInit();
			server.Dispose();
		}

		[Fact]
		public void WriteReadSearchAndDeleteAnObject()
		{
			byte[] data = Encoding.ASCII.GetBytes("hello archive");
			CKeyValuePair[] metaData = { new CKeyValuePair { key = "Owner", value = new CValue { value = "ann", valueType = CTYPE.STRING } } };
			string handle;
			// One metadata pair is passed with a count of 1. The call must hand back a handle that
			// is not empty.
			Assert.Equal(IRM_ERRORID.NOERROR, lib.WriteObject(@"dir\file.txt", data, data.Length, metaData, 1, out handle));
			Assert.False(string.IsNullOrEmpty(handle));

			bool exists = false;
			Assert.Equal(IRM_ERRORID.NOERROR, lib.IsObjectExist(@"dir\file.txt", ref exists));
			Assert.True(exists);

			byte[] buffer = new byte[100];
			long read = 0;
			CKeyValuePair[] readMetaData;
			int readMetaDataLength;
			// Reads from offset 0 into a 100-byte buffer and asks only for the Owner key. read is
			// expected to be 13, the length of "hello archive".
			Assert.Equal(IRM_ERRORID.NOERROR, lib.ReadObjectByName(@"dir\file.txt", buffer, 0, buffer.Length, ref read,
				new[] { "Owner" }, 1, out readMetaData, out readMetaDataLength));
			Assert.Equal("hello archive", Encoding.ASCII.GetString(buffer, 0, (int)read));
			Assert.Equal(1, readMetaDataLength);
			Assert.Equal("ann", readMetaData[0].value.value);

			CMetaDataListMap[] children;
			int childCount;
			// The wildcard lists the objects under dir. Because the server is new for each test,
			// only file.txt is there.
			Assert.Equal(IRM_ERRORID.NOERROR, lib.GetObjectSubList(@"dir\*", out children, out childCount));
			Assert.Equal(1, childCount);
			Assert.Equal(@"dir\file.txt", children[0].objName);

			Assert.Equal(IRM_ERRORID.NOERROR, lib.DeleteObjectByName(@"dir\file.txt"));
			Assert.Equal(IRM_ERRORID.NOERROR, lib.IsObjectExist(@"dir\file.txt", ref exists));
			Assert.False(exists);
			// A second delete of the same name reports OBJECTALREADYDELETED instead of NOERROR.
			Assert.Equal(IRM_ERRORID.OBJECTALREADYDELETED, lib.DeleteObjectByName(@"dir\file.txt"));
		}

		[Fact]
		public void ReadObjectStartsAtTheGivenOffset()
		{
			byte[] data = Encoding.ASCII.GetBytes("hello archive");
			string handle;
			Assert.Equal(IRM_ERRORID.NOERROR, lib.WriteObject(@"dir\offset.txt", data, data.Length, new CKeyValuePair[0], 0, out handle));
			Assert.Equal(IRM_ERRORID.NOERROR, lib.OpenObject(@"dir\offset.txt", out handle));
			byte[] buffer = new byte[7];
			long read = 0;
			// Offset 6 skips "hello ", so the 7-byte buffer receives exactly "archive".
			Assert.Equal(IRM_ERRORID.NOERROR, lib.ReadObject(handle, buffer, 6, buffer.Length, ref read));
			Assert.Equal("archive", Encoding.ASCII.GetString(buffer, 0, (int)read));
			// 4 GB + 6 is past the end of the object, so no byte comes back (not bytes 6-12)
			Assert.Equal(IRM_ERRORID.NOERROR, lib.ReadObject(handle, buffer, (1L << 32) + 6, buffer.Length, ref read));
			Assert.Equal(0, read);
		}

		[Fact]
		public void SearchAssetIDsKeepsRecordsOfTheSameDate()
		{
			using (HttpListener bulk = new HttpListener())
			{
				bulk.Prefixes.Add("http://127.0.0.1:18036/");
				bulk.Start();
				// Every row carries the same assetDate. Both a1 and a2 must be kept, not collapsed
				// into one because their dates match.
				string row = "<searchResult><field><name>meta:assetDate</name><value>2025-01-01T06:00:00</value></field><field><name>meta:assetId</name>"
					+ "<value>{0}</value></field><field><name>CA_FilePath</name><value>f</value></field></searchResult>";
				// The listener answers one request only, with a SUCCESS status followed by the two
				// rows.
				bulk.BeginGetContext(ar =>
				{
					HttpListenerContext c = bulk.EndGetContext(ar);
					byte[] xml = Encoding.UTF8.GetBytes("<bulkSearchResults><status>SUCCESS</status>" + string.Format(row, "a1") + string.Format(row, "a2") + "</bulkSearchResults>");
					c.Response.OutputStream.Write(xml, 0, xml.Length);
					c.Response.Close();
				}, null);
				X509Certificate2 cert = new X509Certificate2(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "archive-test.pfx"), "test");
				// CSearchAssetID is created by reflection with the test certificate and the
				// listener's address. SearchAssetIDs then searches the CA_FilePath field for f.
				object search = Activator.CreateInstance(typeof(CIMLibrary2).Assembly.GetType("DalvaVik.CSearchAssetID"), cert, null, "http://127.0.0.1:18036");
				List<string> ids = (List<string>)search.GetType().GetMethod("SearchAssetIDs").Invoke(search, new object[] { new[] { "CA_FilePath" }, null, new[] { "f" }, false });
				// The ids are sorted before comparing, so only which ids come back is checked, not
				// their order.
				Assert.Equal(new[] { "a1", "a2" }, ids.OrderBy(id => id));
			}
		}

		[Fact]
		public void MissingObjectsAreReportedByTheirErrorIds()
		{
			string handle;
			// Opening a name that was never written returns OBJECTNOTPRESENT.
			Assert.Equal(IRM_ERRORID.OBJECTNOTPRESENT, lib.OpenObject(@"dir\none.txt", out handle));
			// the archive's own fault (2007, no such asset) comes back as OBJECTNOTPRESENT
			Assert.Equal(IRM_ERRORID.OBJECTNOTPRESENT, lib.DeleteObjectByHandle("asset-unknown"));
		}
	}
}
