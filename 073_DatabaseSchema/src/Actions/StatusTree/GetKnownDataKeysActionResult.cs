/*
 * Holds a list of strings in gzip-compressed form, writing each string after a true flag and
 * ending with a false flag. A fresh list is rebuilt from that stream every time DataKeys is read.
 */
using System;
using System.Collections.Generic;
using EPO.Interfaces.Server;
using System.IO.Compression;
using System.IO;
using EPO.Database.Sql.Objects;
using EPO.Database.Sql.Queries;
using EPO.Database.Sql;
using EPO.Database.Sql.Plugin;

namespace DatabaseSchema.Actions.StatusTree
{
    [Serializable]
    public class GetKnownDataKeysActionResult
    {
        /// <summary>
        /// Stays null until DataKeys has been set once.
        /// </summary>
        private byte[] dataKeysCompressed = null;

        public ICollection<string> DataKeys
        {
            get
            {
                List<string> ret = new List<string>();

                using (MemoryStream ms = new MemoryStream(this.dataKeysCompressed))
                {
                    using (Stream ds = new GZipStream(ms, CompressionMode.Decompress))
                    {
                        BinaryReader br = new BinaryReader(ds);

                        // Reading stops at the first false flag. Example: keys "a" and "b" are
                        // stored as true, "a", true, "b", false, and an empty list is stored as a
                        // lone false.
                        while (br.ReadBoolean() == true)
                        {
                            ret.Add(br.ReadString());
                        }
                    }
                }

                return ret;
            }
            set
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    using (Stream ds = new GZipStream(ms, CompressionMode.Compress))
                    {
                        BinaryWriter bw = new BinaryWriter(ds);

                        foreach (string key in value)
                        {
                            bw.Write(true);
                            bw.Write(key);
                        }
                        bw.Write(false);
                    }
                    // Taken after the GZipStream is disposed, because disposing writes the final
                    // compressed block into ms; ToArray still works on the closed MemoryStream.
                    this.dataKeysCompressed = ms.ToArray();
                }
            }
        }
    }
}
