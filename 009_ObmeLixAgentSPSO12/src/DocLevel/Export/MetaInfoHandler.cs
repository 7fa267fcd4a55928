/*
 * Turns a metainfo byte block into a case-insensitive table of MetaInfoProperty records keyed by
 * name. The constructor parses at once. Callers then look up one property, test whether a name is
 * present, take the table itself, or drop the entries that are not writable with ScrubClean. The
 * static helpers run the letter mappings the other way and pick a property type for a .NET value.
 */
using System;
using System.Collections;
using System.Text;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    /// <summary>
    /// Parses the binary metainfo of a file, folder or list item into its named properties.
    /// Each property has the form &lt;name&gt;:&lt;Type&gt;&lt;Access&gt;|&lt;value&gt;&lt;CRLF&gt;.
    /// </summary>
    internal class MetaInfoHandler
    {
        // name -> MetaInfoProperty, in the order read.
        protected Hashtable m_MetaCollection = new Hashtable(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Anything that is not a byte array, null included, leaves the table empty. Parse is
        /// virtual and is called here, so a derived override runs before the derived constructor's
        /// body.
        /// </summary>
        public MetaInfoHandler(object propArray)
        {
            Parse(propArray as byte[]);
        }

        /// <summary>
        /// The lookup ignores case, and a missing name gives null.
        /// </summary>
        public MetaInfoProperty this[string name]
        {
            get { return m_MetaCollection[name] as MetaInfoProperty; }
        }

        public bool Contains(string name)
        {
            return m_MetaCollection.ContainsKey(name);
        }

        /// <summary>
        /// Returns the live table, not a copy, so removing or changing entries there changes this
        /// handler.
        /// </summary>
        public Hashtable ToDictionary()
        {
            return m_MetaCollection;
        }

        // Drops what may not be written back: read-only and hidden properties.
        public void ScrubClean()
        {
            // The keys are copied first, because removing entries from a Hashtable while
            // enumerating its keys would throw.
            ArrayList names = new ArrayList(m_MetaCollection.Keys);
            foreach (string name in names)
            {
                // Access letters R and X are removed; W, or any other letter, counts as ReadWrite
                // and stays.
                if (((MetaInfoProperty)m_MetaCollection[name]).Access != MetaInfoAccess.ReadWrite)
                    m_MetaCollection.Remove(name);
            }
        }

        public virtual void Parse(byte[] propertyBytes)
        {
            if (propertyBytes == null)
                return;

            // The bytes are decoded as UTF-8. CRLF, LF or CR each end a property, and blank lines
            // are skipped.
            string text = Encoding.UTF8.GetString(propertyBytes);
            foreach (string line in text.Split(new string[] { "\r\n", "\n", "\r" }, StringSplitOptions.RemoveEmptyEntries))
            {
                // the first colon not escaped by a backslash ends the name
                int colon = line.IndexOf(':');
                // An escaped colon stays in the name with its backslash: in "a\:b:SW|x" the first
                // colon is at 2 and follows a backslash, so the next one, at 4, ends the name
                // "a\:b".
                while (colon > 0 && line[colon - 1] == '\\')
                    colon = line.IndexOf(':', colon + 1);
                // Example: in "vti_title:SW|Report" the colon is at 9 and the pipe at 12, which
                // meets colon + 3, so the line parses. A line with no colon, a colon at 0, or
                // fewer than two letters between the colon and the pipe is skipped.
                int pipe = colon > 0 ? line.IndexOf('|', colon) : -1;
                if (pipe < colon + 3)
                    continue;

                MetaInfoProperty metaInfo = new MetaInfoProperty();
                metaInfo.Name = line.Substring(0, colon);
                metaInfo.Type = ConvertCharToType(line[colon + 1]);
                metaInfo.Access = ConvertCharToAccess(line[colon + 2]);
                // Only doubled backslashes in the value are turned into single ones; the name
                // keeps its escapes.
                metaInfo.Value = line.Substring(pipe + 1).Replace("\\\\", "\\");
                // The raw line is kept with CRLF added, whatever line break ended it in the input.
                metaInfo.TheString = line + "\r\n";
                // A later line with the same name, in any letter case, replaces the earlier entry.
                m_MetaCollection[metaInfo.Name] = metaInfo;
            }
        }

        /// <summary>
        /// Any letter other than R and X, W included, gives ReadWrite.
        /// </summary>
        internal virtual MetaInfoAccess ConvertCharToAccess(char c)
        {
            switch (c)
            {
                case 'R': return MetaInfoAccess.ReadOnly;
                case 'X': return MetaInfoAccess.NoAccess;
                default: return MetaInfoAccess.ReadWrite;
            }
        }

        /// <summary>
        /// Unlisted letters, S included, give String.
        /// </summary>
        internal virtual MetaInfoValueType ConvertCharToType(char c)
        {
            switch (c)
            {
                case 'I': return MetaInfoValueType.Integer;
                case 'T': return MetaInfoValueType.Time;
                case 'V': return MetaInfoValueType.StringVector;
                case 'B': return MetaInfoValueType.Boolean;
                case 'F': return MetaInfoValueType.FileSystemTime;
                case 'U': return MetaInfoValueType.IntegerVector;
                case 'D': return MetaInfoValueType.Double;
                case 'L': return MetaInfoValueType.LongText;
                case 'E': return MetaInfoValueType.Empty;
                default: return MetaInfoValueType.String;
            }
        }

        /// <summary>
        /// The reverse of ConvertCharToType; String and any unlisted type give S.
        /// </summary>
        internal static char ConvertTypeToChar(MetaInfoValueType type)
        {
            switch (type)
            {
                case MetaInfoValueType.Integer: return 'I';
                case MetaInfoValueType.Time: return 'T';
                case MetaInfoValueType.StringVector: return 'V';
                case MetaInfoValueType.Boolean: return 'B';
                case MetaInfoValueType.FileSystemTime: return 'F';
                case MetaInfoValueType.IntegerVector: return 'U';
                case MetaInfoValueType.Double: return 'D';
                case MetaInfoValueType.LongText: return 'L';
                case MetaInfoValueType.Empty: return 'E';
                default: return 'S';
            }
        }

        /// <summary>
        /// ReadWrite gives W, which ConvertCharToAccess maps back to ReadWrite.
        /// </summary>
        internal static char ConvertAccessToChar(MetaInfoAccess access)
        {
            switch (access)
            {
                case MetaInfoAccess.ReadOnly: return 'R';
                case MetaInfoAccess.NoAccess: return 'X';
                default: return 'W';
            }
        }

        /// <summary>
        /// The checks run in order: null and DBNull give Empty; int, long and short give Integer;
        /// float and decimal count as Double. A byte, Guid or any other value falls through to
        /// String.
        /// </summary>
        internal static MetaInfoValueType ConvertObjectTypeToMataInfoType(object value)
        {
            if (value == null || value is DBNull) return MetaInfoValueType.Empty;
            if (value is int || value is long || value is short) return MetaInfoValueType.Integer;
            if (value is DateTime) return MetaInfoValueType.Time;
            if (value is bool) return MetaInfoValueType.Boolean;
            if (value is double || value is float || value is decimal) return MetaInfoValueType.Double;
            if (value is string[]) return MetaInfoValueType.StringVector;
            if (value is int[]) return MetaInfoValueType.IntegerVector;
            return MetaInfoValueType.String;
        }
    }
}
