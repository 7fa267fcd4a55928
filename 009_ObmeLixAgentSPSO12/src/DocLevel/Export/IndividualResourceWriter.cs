/*
 * Holds two export helpers: an MD5 hasher built on the Windows CryptoAPI, and a serializer that
 * turns document and version rows into export entries. MD5HashProvider acquires one provider
 * context when it is built and creates a new hash object for each GetHash call, destroying that
 * object before returning. It releases the context on Dispose or finalization.
 * FileVersionSerializer takes a DataRow and writes the parent's URL and name, the version, times
 * and comments into the SerializationInfo. It registers the file content with the context's
 * DataFileManager and stores the returned id as FileValue.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Resources;
using System.Xml.XPath;
using System.Runtime.Serialization;
using System.Globalization;
using System.Security.Cryptography;
using System.Data;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
	#region MD5HashProvider
	/// <summary>
	/// Dispose is an explicit interface member, so callers reach it through IDisposable or a using
	/// block. One instance can hash many inputs in turn, because each GetHash makes and destroys
	/// its own hash object.
	/// </summary>
	internal class MD5HashProvider : IDisposable
	{
		private IntPtr hProv = IntPtr.Zero;

		internal MD5HashProvider()
		{
			if (!DLAdvApi32.UnsafeNativeMethods.CryptAcquireContext(out hProv, null, null, 1 /*PROV_RSA_FULL*/, DLAdvApi32.CRYPT_VERIFYCONTEXT))
            {
                throw new CryptographicException();
            }
		}

		~MD5HashProvider()
		{
			this.Dispose(false);
		}

		private byte[] ComputeHash(IntPtr hHash)
		{
			bool succeeded = false;
			uint hashSize = 0;
			byte[] hashValue = null;
			uint cbHashSize = sizeof(uint);

			// Calculate and allocate the byte array to receive the hash value.
			// NOTE:  We assume MD5 and hence do the size determination only once.
			if (DLAdvApi32.UnsafeNativeMethods.CryptGetHashParam(
						hHash, DLAdvApi32.HP_HASHSIZE, out hashSize, ref cbHashSize, 0))
			{
				// Any size other than 16 bytes, or a failed query, leaves succeeded false, and the
				// method throws CryptographicException.
				if (hashSize == 16 /*MD5 hash size*/)
				{
					hashValue = new byte[16];

					// Finalize the hash and retrieve its value.
					if (DLAdvApi32.UnsafeNativeMethods.CryptGetHashParam(hHash, DLAdvApi32.HP_HASHVAL, hashValue, ref hashSize, 0))
					{
						succeeded = true;
					}
				}
			}
			if (!succeeded)
				throw new CryptographicException();

			return hashValue;
		}

		private bool DestroyHash(IntPtr hHash)
		{
			return DLAdvApi32.UnsafeNativeMethods.CryptDestroyHash(hHash);
		}

		internal byte[] GetHash(Stream inputStream)
		{
			IntPtr hHash = IntPtr.Zero;
			byte[] hashValue = null;
			try
			{
				// Request a hash object identifier to use MD5.
				hHash = this.CreateHash();
				
				// Create the hash object and compute the hash value for this item.
				int bytesRead;
				byte[] buffer = new byte[4096];
				// Reading starts at the stream's current position and continues until Read returns
				// 0. The stream is neither rewound nor closed here.
				while ((bytesRead = inputStream.Read(buffer, 0, 4096)) > 0)
				{
					this.AddHashData(hHash, buffer, (uint)bytesRead);
				}
				hashValue = this.ComputeHash(hHash);
			}
			finally
			{
				// Free the hash value buffer as well as the hash object
				DLAdvApi32.UnsafeNativeMethods.CryptDestroyHash(hHash);
			}
			return hashValue;
		}

		internal byte[] GetHash(byte[] hashInput)
		{
			IntPtr hHash = IntPtr.Zero;
			byte[] hashValue = null;
			try
			{
				// Request a hash object identifier to use MD5.
				hHash = this.CreateHash();

				// Create the hash object and compute the hash value for this item.
				this.AddHashData(hHash, hashInput, (uint)hashInput.Length);
				hashValue = this.ComputeHash(hHash);
			}
			finally
			{
				// Free the hash value buffer as well as the hash object
				DLAdvApi32.UnsafeNativeMethods.CryptDestroyHash(hHash);
			}
			return hashValue;
		}

		private void AddHashData(IntPtr hHash, byte[] hashInput, uint cbSize)
		{
			// Compute the cryptographic hash of the file.
			if (!DLAdvApi32.UnsafeNativeMethods.CryptHashData(hHash, hashInput, cbSize, 0))
			{
				throw new CryptographicException();
			}
		}

		private IntPtr CreateHash()
		{
			IntPtr hHash;
			if (!DLAdvApi32.UnsafeNativeMethods.CryptCreateHash(hProv, 0x8003 /*CALG_MD5*/, IntPtr.Zero, 0, out hHash))
			{
				throw new CryptographicException();
			}
			return hHash;
		}

		private void Dispose(bool disposing)
		{
			// Clearing hProv first means a second Dispose call hands zero to CryptReleaseContext
			// instead of the handle that was already released.
			IntPtr handle = this.hProv;
			this.hProv = IntPtr.Zero;
			DLAdvApi32.UnsafeNativeMethods.CryptReleaseContext(handle, 0);
		}

		#region IDisposable Members

		void IDisposable.Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion
	}
	#endregion

	#region FileVersionSerializer
	class FileVersionSerializer : ExportSerializer
	{
		public FileVersionSerializer(ExportContext context) :
			base(context)
		{
		}

		protected void GetDataFromDataSet(object obj, SerializationInfo info)
		{
			DataRow fileData = (DataRow)obj;
			// It has five type files:Files|Versions|DocTemplates|Files(Delete)|Versions(Delete)
			// Column count: Files 14; Versions 14; DocTemplates 5; Files(Delete) 12; Versions(Delete) 11
			if (fileData.ItemArray.Length == 14 && fileData.Table.ParentRelations.Contains("FileDocsRelation"))
			{
				GetDataFromDocsRow(fileData, info);
			}
			else
			{
				GetDataFromVersionsRow(fileData, info);
			}
		}

		private void GetDataFromDocsRow(DataRow fileData, SerializationInfo info)
		{
			DataRow parentDataRow = fileData.GetParentRow("FileDocsRelation");
			GetParentInfo(info, parentDataRow);

			Guid id = (Guid)fileData.ItemArray[0];
			info.AddValue("Id", id);
			int version = (int)fileData.ItemArray[1];
			byte contentLevel = (byte)fileData.ItemArray[7];
			// The stored number is split as major * MAX_MINORVERSION + minor. Division gives the
			// major part and the remainder gives the minor part, formatted invariantly as
			// "major.minor".
			string strVersion = (version / DocRecord.MAX_MINORVERSION).ToString(NumberFormatInfo.InvariantInfo)
							+ "." + (version % DocRecord.MAX_MINORVERSION).ToString(NumberFormatInfo.InvariantInfo);
			info.AddValue("Version", strVersion);
			// A value of 1 in column 11 selects content from the database below. Any other value
			// takes content from the template file at SetupPath, and only when SetupPath is
			// present.
			bool bGhosted = ((int)fileData.ItemArray[11] == 1);

			string setupPath = null;
			if (!fileData.IsNull(8))
			{
				setupPath = (string)fileData.ItemArray[8];
				info.AddValue("SetupPath", setupPath);
			}

			if (!fileData.IsNull(9))
			{
				FileSerializer.AddUser(fileData.ItemArray[9].ToString(), "SetupPathUser", info, this.m_context);
			}

			if (!fileData.IsNull(10))
			{
				info.AddValue("SetupPathVersion", fileData.ItemArray[10]);
			}

			info.AddValue("TimeCreated", fileData.ItemArray[2]);
			info.AddValue("TimeLastModified", fileData.ItemArray[3]);
			info.AddValue("CheckinComment", fileData.ItemArray[6]);

			int docSize = (int)fileData.ItemArray[13];
			if (!bGhosted)
			{
				if (!string.IsNullOrEmpty(setupPath))
				{
					byte[] content = this.m_context.TemplateManager.ReadGhostFileAsByteArray(setupPath);
					if (content != null)
					{
						string contentId = this.m_context.DataFileManager.AddFile(content);
						info.AddValue("FileValue", contentId);
					}
				}
			}
			else
			{
				byte[] content = null;
				string contentId;
				// Content is registered by size. A size of 0 or less stores an empty array without
				// a query. A size of 2,097,152 or more is streamed to the DataFileManager.
				// Anything in between is loaded whole into memory first.
				if (docSize <= 0)
				{
					content = new byte[0];
					contentId = this.m_context.DataFileManager.AddFile(content);
				}
				else if (docSize >= 2097152)
				{
					// The stream is disposed as soon as AddFile returns, so AddFile must finish
					// reading it before then.
					using (System.IO.Stream stream = this.m_context.SqlSession.GetFileContAsStream(id, this.m_context.Site.ID, contentLevel))
					{
						contentId = this.m_context.DataFileManager.AddFile(stream);
					}
				}
				else
				{
					content = m_context.SqlSession.GetFileContAsByteArray(id, this.m_context.Site.ID, contentLevel);
					contentId = this.m_context.DataFileManager.AddFile(content);
				}
				info.AddValue("FileValue", contentId);
			}

			// Metadata comes from column 5 for document rows and from column 4 for version rows.
			FileSerializer.HandleMetaInfo(fileData.ItemArray[5], info, this.m_context);
		}

		private void GetDataFromVersionsRow(DataRow fileData, SerializationInfo info)
		{
			// The parent document row also supplies the setup path, its user and its version, in
			// columns 16 to 18.
			DataRow parentDataRow = fileData.GetParentRow("FileVersionRelation");
			GetParentInfo(info, parentDataRow);

			Guid id = (Guid)fileData.ItemArray[0];
			info.AddValue("Id", id);
			int version = (int)fileData.ItemArray[1];
			string strVersion = (version / DocRecord.MAX_MINORVERSION).ToString(NumberFormatInfo.InvariantInfo)
							+ "." + (version % DocRecord.MAX_MINORVERSION).ToString(NumberFormatInfo.InvariantInfo);
			info.AddValue("Version", strVersion);
			info.AddValue("CheckinComment", fileData.ItemArray[5]);
			info.AddValue("TimeCreated", fileData.ItemArray[2]);
			// A value of 1 in column 6 selects database content. It is sized by column 7 with the
			// same three tiers as document rows, but fetched by version number.
			int docSize = (int)fileData.ItemArray[7];
			bool bGhosted = ((int)fileData.ItemArray[6] == 1);

			if (bGhosted)
			{
				byte[] content = null;
				string contentId;
				if (docSize <= 0)
				{
					content = new byte[0];
					contentId = m_context.DataFileManager.AddFile(content);
				}
				else if (docSize >= 2097152)
				{
					using (System.IO.Stream stream = m_context.SqlSession.GetFileVersionContAsStream(id, this.m_context.Site.ID, version))
					{
						contentId = m_context.DataFileManager.AddFile(stream);
					}
				}
				else
				{
					content = m_context.SqlSession.GetFileVersionContAsByteArray(id, this.m_context.Site.ID, version);
					contentId = m_context.DataFileManager.AddFile(content);
				}
				info.AddValue("FileValue", contentId);
			}

			int flags = (int)fileData.ItemArray[3];
			// When bit 64 of the version flags is clear, IsGhosted is written as true and the
			// setup path details are copied from the parent row.
			if ((flags & 64) == 0)
			{
				string setupPath = null;
				info.AddValue("IsGhosted", true);
				if (!parentDataRow.IsNull(16))
				{
					setupPath = (string)parentDataRow.ItemArray[16];
					info.AddValue("SetupPath", setupPath);
					// This guard keeps FileValue from being added twice, because
					// SerializationInfo.AddValue throws SerializationException for a repeated
					// name.
					if (!bGhosted)
					{
						byte[] content = this.m_context.TemplateManager.ReadGhostFileAsByteArray(setupPath);
						if (content != null)
						{
							string contentId = this.m_context.DataFileManager.AddFile(content);
							info.AddValue("FileValue", contentId);
						}
					}
				}
				if (!parentDataRow.IsNull(17))
				{
					FileSerializer.AddUser(parentDataRow.ItemArray[17].ToString(), "SetupPathUser", info, this.m_context);
				}
				if (!parentDataRow.IsNull(18))
				{
					info.AddValue("SetupPathVersion", parentDataRow.ItemArray[18]);
				}
			}
			FileSerializer.HandleMetaInfo(fileData.ItemArray[4], info, this.m_context);
		}

		public override void GetObjectData(object obj, SerializationInfo info)
		{
			if (obj == null)
				throw new ArgumentNullException("obj");

			if (!(obj is DataRow))
				throw new InvalidOperationException();

			this.GetDataFromDataSet(obj, info);
		}

		/// <summary>
		/// A row with no parent under the relation gets null from GetParentRow, which makes this
		/// method throw on the first column access.
		/// </summary>
		private void GetParentInfo(SerializationInfo info, DataRow parentDataRow)
		{
			info.AddValue("Url", parentDataRow.ItemArray[1]);
			info.AddValue("ParentWebId", parentDataRow.ItemArray[3]);
			info.AddValue("Name", parentDataRow.ItemArray[15]);
		}
	}
	#endregion
}
