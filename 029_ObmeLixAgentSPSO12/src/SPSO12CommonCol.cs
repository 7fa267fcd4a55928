/*
 * Stateless static helpers used across the agent. XmlUtil copies or appends attributes between XML
 * nodes, and UrlUtil splits and joins slash-separated paths. CommonUtil covers XML fragment
 * parsing, tag checks and entity escaping, recursive directory copy, byte-wise file comparison,
 * Base64 and hex conversion, GUID checks and culture names. No class keeps mutable state; the only
 * shared data are two read-only character tables. Some helpers pair up: GetDirAndLeafName and
 * ContactToUrl undo each other, HexStringToBytes reads what HexStringFromBytes writes, and
 * IsXmlCData guards RemoveXmlCDATATag.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Collections;
using System.IO;
using System.Text;
using System.Globalization;

namespace ObmeLix.Agent.SPSO12
{
    //==============================================================
    // Class: XmlUtil
    // Provides static functions for XML
    //==============================================================
    public static class XmlUtil
    {
        //==============================================================
        // Public Function: AddAttr()
        // Copy attribute from srcNode to DstNode and Overwrite the Original Attr
        //==============================================================
        public static void AddAttr(XmlNode dstNode, XmlNode srcNode, string attrName)
        {
            // When the source has no attribute of that name, nothing is copied and the destination
            // keeps any value it already has.
            XmlAttribute srcAttr = srcNode.Attributes[attrName];
            if (null != srcAttr)
            {
                XmlUtil.AddAttr(dstNode, srcAttr);
            }
        }
        //==============================================================
        // Public Function: AddAttr()
        // Copy attribute from Attribute to DstNode and Overwrite the Original Attr
        //==============================================================
        public static void AddAttr(XmlNode dstNode, XmlAttribute attr)
        {
            // An existing attribute is updated in place so it keeps its position; a missing one is
            // appended at the end.
            XmlAttribute dstAttr = dstNode.Attributes[attr.Name];
            if (null == dstAttr)
            {
                // Name and value are copied rather than the attribute node itself, because an
                // attribute owned by another document cannot be appended to this node.
                XmlUtil.AppendAttribute(dstNode, attr.Name, attr.Value);
            }
            else
            {
                dstAttr.Value = attr.Value;
            }
        }
        //==============================================================
        // Public Function: AppendAttribute()
        // Append attribute to a xml node
        //==============================================================
        public static void AppendAttribute(XmlNode node, string name, string value)
        {
            // The attribute must come from the node's own OwnerDocument, or
            // XmlAttributeCollection.Append throws ArgumentException; Append also replaces any
            // attribute that already has the same name.
            XmlAttribute attribute = node.OwnerDocument.CreateAttribute(name);
            attribute.Value = value;
            node.Attributes.Append(attribute);
        }
    }
    //==============================================================
    // Class: UrlUtil
    // Provides static functions for Urls
    //==============================================================
    public static class UrlUtil
    {
        //==============================================================
        // Public Function: GetDirAndLeafName()
        // Separate dir name and file leaf name from a file path.
        //==============================================================
        public static void GetDirAndLeafName(string url, out string dirName, out string leafName)
        {
            // Only the last slash splits: "a/b/c.txt" gives "a/b" and "c.txt", "c.txt" gives an
            // empty dir and "c.txt", and "a/" gives "a" and an empty leaf.
            int sepIndex = url.LastIndexOf('/');
            if (-1 == sepIndex)
            {
                dirName = String.Empty;
                leafName = url;
            }
            else
            {
                dirName = url.Substring(0, sepIndex);
                leafName = url.Substring((sepIndex + 1));
            }
        }
        //==============================================================
        // Public Function: ContactToUrl()
        // Combine dir name and leaftname to one file path
        //==============================================================
        public static string ContactToUrl(string dirName, string leafName)
        {
            // An empty part returns the other part alone, so no stray slash appears: ("", "c.txt")
            // gives "c.txt", and ("a/b", "c.txt") gives "a/b/c.txt".
            if (String.IsNullOrEmpty(dirName))
            {
                return leafName;
            }

            if (String.IsNullOrEmpty(leafName))
            {
                return dirName;
            }

            return dirName + "/" + leafName;
        }
    }

    //==============================================================
    // Class: CommonUtil
    // Provides static functions of Common Utility
    //==============================================================
    public class CommonUtil
    {
        //==============================================================
        // Public Function: ListFieldsToXml()
        // Convert fields to node
        //==============================================================
        public static XmlNode ListFieldsToXml(string fields)
        {
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, external DTDs and entities referenced by the fragment are not
            // fetched.
            xmlDoc.XmlResolver = null;
            // The caller passes a run of sibling elements, for example several Field elements,
            // which is not a well-formed document on its own; the Fields wrapper gives it one
            // root. Malformed input throws XmlException.
            xmlDoc.LoadXml("<Fields>" + fields + "</Fields>");
            return xmlDoc.DocumentElement;
        }
        //==============================================================
        // Function: GetAttr()
        // Get attribute as string from a XML node
        //==============================================================
        public static string GetAttr(XmlNode node, string attrName)
        {
            XmlAttribute attr = node.Attributes[attrName];
            if (null == attr)
            {
                // Returning null, not an empty string, lets callers tell a missing attribute from
                // one whose value is empty.
                return null;
            }
            return attr.Value;
        }

        //==============================================================
        // Public Function: CopyDirectory()
        // Copy source path to dest path recursively
        // Parameters:
        // dstDirRoot: Destination Path
        // srcDirRoot: Source Object Path
        //==============================================================
        public static void CopyDirectory(string dstDirRoot, string srcDirRoot)
        {
            // The destination is created first so each file copy and recursive call below has a
            // folder to write into.
            if (!Directory.Exists(dstDirRoot))
            {
                Directory.CreateDirectory(dstDirRoot);
            }

            string[] files = Directory.GetFiles(srcDirRoot, "*.*", SearchOption.TopDirectoryOnly);
            foreach (string file in files)
            {
                string srcFileName = Path.GetFileName(file);
                string dstFile = Path.Combine(dstDirRoot, srcFileName);

                // File.Copy without the overwrite flag throws IOException if the destination file
                // already exists, so copying into a folder that already holds the same names fails
                // partway.
                File.Copy(file, dstFile);
            }

            // Each subfolder is copied depth-first by calling back into this method with the
            // matching destination path, which it creates.
            string[] dirs = Directory.GetDirectories(srcDirRoot, "*.*", SearchOption.TopDirectoryOnly);
            foreach (string dir in dirs)
            {
                string dirName = Path.GetFileName(dir);
                string dstDir = Path.Combine(dstDirRoot, dirName);
                CopyDirectory(dstDir, dir);
            }
        }
        //==============================================================
        // Public Function: BaseString64ToString()
        // Convert a Base64 UTF8 String to local encoding string
        //==============================================================
        public static string BaseString64ToString(string base64Str)
        {
            // StringToByte
            byte[] utf8ByteArray = Convert.FromBase64String(base64Str);

            // ConvertToChar
            Decoder utf8Decoder = System.Text.Encoding.UTF8.GetDecoder();
            // The char count is taken first so the buffer is sized exactly; with the default UTF8
            // decoder, invalid byte sequences become U+FFFD instead of throwing. Invalid Base64
            // already throws FormatException above.
            int neededCharLen = utf8Decoder.GetCharCount(utf8ByteArray, 0, utf8ByteArray.Length);
            char[] utf8Chars = new char[neededCharLen];
            utf8Decoder.GetChars(utf8ByteArray, 0, utf8ByteArray.Length, utf8Chars, 0);

            // ConvertToString
            return new string(utf8Chars);
        }

        //==============================================================
        // Public Function: IsFileEqualInBinary()
        // Check whether the source file is equal with destination file in binary
        //==============================================================
        public static bool IsFileEqualInBinary(string srcPath, string dstPath)
        {
            FileInfo srcFile = new FileInfo(srcPath);
            FileInfo dstFile = new FileInfo(dstPath);

            // Files of different length cannot match, so this avoids opening and reading them at
            // all.
            if (srcFile.Length != dstFile.Length)
            {
                return false;
            }

            using (FileStream srcReader = srcFile.Open(FileMode.Open, FileAccess.Read, FileShare.Read))
            using (FileStream dstReader = dstFile.Open(FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                const int BUFFER_SIZE = 4096;
                byte[] buffer1 = new byte[BUFFER_SIZE];
                byte[] buffer2 = new byte[BUFFER_SIZE];
                int readLen1 = 0;
                int readLen2 = 0;

                // The loop stops after the first short read. For two 10000-byte files, reads
                // return 4096, 4096 and 1808; at exactly 8192 bytes, a third read returns 0 and
                // compares nothing.
                do
                {
                    readLen1 = srcReader.Read(buffer1, 0, BUFFER_SIZE);
                    readLen2 = dstReader.Read(buffer2, 0, BUFFER_SIZE);
                    // The lengths are already equal, so both streams are expected to return the
                    // same count on each read; a differing count throws.
                    if (readLen1 != readLen2)
                    {
                        throw new Exception("Read file failed");
                    }

                    for (int i = 0; i < readLen1; i++)
                    {
                        if (buffer1[i] != buffer2[i])
                        {
                            return false;
                        }
                    }
                }
                while (readLen1 == BUFFER_SIZE);
            }

            return true;
        }

        //==============================================================
        // Public Function: HexStringToBytes()
        // Convert a hex string into a binary value
        //==============================================================
        public static byte[] HexStringToBytes(string str)
        {
            // Null and empty input both give an empty array.
            if (String.IsNullOrEmpty(str))
            {
                return new byte[0];
            }

            // Parity is checked on the full string including any "0x" prefix; the prefix has two
            // characters, so stripping it keeps the length even.
            if ((str.Length % 2) != 0)
            {
                throw new Exception("Invalid hex string");
            }

            //
            //Skip 0x prefix if exist
            //
            if (str.StartsWith("0x"))
            {
                str = str.Substring(2);
            }

            byte[] rgbResult = new byte[str.Length / 2];

            // Each pair becomes one byte, high nibble first: "1f" gives (1 << 4) + 15 = 0x1F. Any
            // non-hex character makes Hex throw ArgumentException.
            for (int i = 0; i < str.Length; i += 2)
            {
                // copy pairs of characters and convert each from base 16
                rgbResult[i / 2] = (byte)((Hex(str[i]) << 4) + Hex(str[i + 1]));
            }

            return rgbResult;
        }
        //==============================================================
        // Public Function: HexStringFromBytes()
        // Convert a binary value to a hex string
        //==============================================================
        public static string HexStringFromBytes(byte[] rgb)
        {
            // Capacity is two characters for the prefix plus two per byte; null input yields just
            // "0x", and { 0xAB, 0x01 } yields "0xAB01".
            StringBuilder sb = new StringBuilder("0x", 2 + ((rgb != null) ? (rgb.Length * 2) : 0));

            // nulls are ok
            if (rgb != null)
            {
                foreach (byte b in rgb)
                {
                    CharsOfByte(b, sb);
                }
            }

            return sb.ToString();
        }

        //==============================================================
        // Internal Function: CharsOfByte()
        // Append characters that form a hex string from a byte
        //==============================================================
        internal static void CharsOfByte(byte b, StringBuilder sb)
        {
            // The high nibble is written first: 0xAB gives 'A' then 'B'.
            sb.Append(MapHexToChar[b >> 4]);
            sb.Append(MapHexToChar[b & 0xf]);
        }

        //==============================================================
        // Public Function: ToHashTable()
        // Convert an IEnumerable to Hashtable
        //==============================================================
        public static Hashtable ToHashTable(IEnumerable<String> items)
        {
            Hashtable hashTable = new Hashtable();

            foreach (String item in items)
            {
                // The table is used as a set with null values; Hashtable.Add throws
                // ArgumentException on a duplicate item and ArgumentNullException on a null one.
                hashTable.Add(item, null);
            }

            return hashTable;
        }
        //==============================================================
        // Public Function: Hex()
        // Convert a hex char to a value byte
        //==============================================================
        public static byte Hex(char ch)
        {
            // Upper- and lower-case letters map to the same value, so "ab" and "AB" both decode to
            // 0xAB.
            switch (ch)
            {
                case '0': return (0);
                case '1': return (1);
                case '2': return (2);
                case '3': return (3);
                case '4': return (4);
                case '5': return (5);
                case '6': return (6);
                case '7': return (7);
                case '8': return (8);
                case '9': return (9);
                case 'A':
                case 'a':
                    return (10);
                case 'B':
                case 'b':
                    return (11);
                case 'C':
                case 'c':
                    return (12);
                case 'D':
                case 'd':
                    return (13);
                case 'E':
                case 'e':
                    return (14);
                case 'F':
                case 'f':
                    return (15);
            }

            // Reached for any character outside 0-9, a-f and A-F.
            throw new ArgumentException();
        }

        /// <summary>
        /// The five characters that EscapeXmlChar knows how to replace; callers pass this table as
        /// its second argument.
        /// </summary>
        public static readonly char[] InvalidXmlChar = { '<', '>', '\"', '\'', '&' };

        /// <summary>
        /// Upper-case digits, so HexStringFromBytes always emits upper-case hex.
        /// </summary>
        private static readonly char[] MapHexToChar = { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'B', 'C', 'D', 'E', 'F' };

        // The string to be transfered into bytes is a raw string
        public static byte[] RawStringToBytes(string str)
        {
            if (String.IsNullOrEmpty(str))
            {
                return new byte[0];
            }

            // One byte per character with no encoding step: "AB" gives { 65, 66 }.
            byte[] rgbResult = new byte[str.Length];
            for (int i = 0; i < str.Length; ++i)
            {
                // Convert.ToByte throws OverflowException for any character above 255.
                rgbResult[i] = Convert.ToByte(str[i]);
            }

            return rgbResult;
        }

        public static string GetLanguageDisplayName(int languageId)
        {
            // The CultureInfo constructor throws for an id that names no known culture.
            CultureInfo cultureInfo = new CultureInfo(languageId);
            if (cultureInfo.Parent != null)
            {
                // A specific culture reports its neutral parent's name: 1033 (en-US) has parent
                // "en", so the English name is returned without the region.
                return cultureInfo.Parent.DisplayName;
            }
            else
            {
                return cultureInfo.DisplayName;
            }
        }

        public static Boolean IsGuid(string val)
        {
            try
            {
                // Any failure of the Guid constructor, including null input or a bad format, is
                // turned into false.
                Guid guid = new Guid(val);
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        //
        // Note: This function assume the input xmlString is not null string and already trimmed from left and right.
        //
        public static bool IsXmlCData(String xmlString)
        {
            // Both markers must sit at the very ends, so surrounding whitespace makes the check
            // fail.
            return xmlString.StartsWith("<![CDATA[") && xmlString.EndsWith("]]>");
        }

        public static bool IsXmlElement(String source)
        {
            if (String.IsNullOrEmpty(source))
            {
                return false;
            }

            // Trimming lets an element with surrounding whitespace still pass the tests below.
            string xmlSring = source.TrimStart();
            xmlSring = xmlSring.TrimEnd();

            if (false == xmlSring.StartsWith("<") || false == xmlSring.EndsWith(">"))
            {
                return false;
            }

            // The first '>' or space ends the opening tag name, so attributes are skipped: in "<a
            // b='1'>x</a>" the index is 2.
            int iIndex = xmlSring.IndexOfAny(new char[] { '>', ' ' });
            if (-1 == iIndex)
            {
                return false;
            }

            // Without a closing tag the string passes only as a self-closing element such as
            // "<a/>"; "<a>" alone fails.
            int icIndex = xmlSring.LastIndexOf("</");
            if (-1 == icIndex)
            {
                return xmlSring.EndsWith("/>");
            }

            // For "<a>x</a>", header is Substring(1, 1) = "a" and tail is Substring(6, 8 - 4 - 3)
            // = "a", so the names match and the result is true.
            string header = xmlSring.Substring(1, iIndex - 1);
            string tail = xmlSring.Substring(icIndex + 2, xmlSring.Length - icIndex - 3);
            return header.Equals(tail);
        }
        
        public static String RemoveXmlCDATATag(String source)
        {
            // Input without both markers is returned unchanged.
            if(false == CommonUtil.IsXmlCData(source))
            {
                return source;
            }

        
            // For "<![CDATA[abc]]>" the length is 15, so 15 - 9 - 3 = 3 and Substring(9, 3)
            // returns "abc".
            int iPos =  source.Length -  "<![CDATA[".Length - "]]>".Length;

            return source.Substring("<![CDATA[".Length, iPos);
        }

        public static String EscapeXmlChar(String source, Char[] invalidXmlChars)
        {
            int iStartPos = 0;

            // When nothing needs escaping, the original string is returned without building a new
            // one.
            int iInvalidCharIndex = source.IndexOfAny(invalidXmlChars, iStartPos);
            if (-1 == iInvalidCharIndex)
            {
                return source;
            }

            int iElementEnd = source.Length;
            // Sixteen extra characters leave room for a few entities before the builder has to
            // grow.
            StringBuilder strBuilder = new StringBuilder(iElementEnd + 16);
            while (-1 != iInvalidCharIndex)
            {
                // Copies the plain run between the previous escaped character and this one; for
                // "a<b" that is "a", and the output becomes "a&lt;b".
                strBuilder.Append(source, iStartPos, iInvalidCharIndex - iStartPos);
                switch (source[iInvalidCharIndex])
                {
                    case '<':
                        {
                            strBuilder.Append("&lt;");
                            break;
                        }
                    case '>':
                        {
                            strBuilder.Append("&gt;");
                            break;
                        }
                    case '\"':
                        {
                            strBuilder.Append("&quot;");
                            break;
                        }
                    case '\'':
                        {
                            strBuilder.Append("&apos;");
                            break;
                        }
                    case '&':
                        {
                            // Looks at up to 6 characters from the '&', the length of the longest
                            // entity "&quot;" or "&apos;", so an existing entity is kept rather
                            // than escaped twice.
                            int iCheckLen = Math.Min(6, iElementEnd - iInvalidCharIndex);
                            string strCheckBuffer = source.Substring(iInvalidCharIndex, iCheckLen);
                            if (strCheckBuffer.StartsWith("&lt;", StringComparison.Ordinal)
                                || strCheckBuffer.StartsWith("&gt;", StringComparison.Ordinal)
                                || strCheckBuffer.StartsWith("&quot;", StringComparison.Ordinal)
                                || strCheckBuffer.StartsWith("&apos;", StringComparison.Ordinal)
                                || strCheckBuffer.StartsWith("&amp;", StringComparison.Ordinal))
                            {
                                strBuilder.Append('&');
                            }
                            else
                            {
                                strBuilder.Append("&amp;");
                            }
                            break;
                        }
                    // Only reached when the caller's set holds a character other than the five
                    // handled above.
                    default:
                        {
                            // will never break in here !
                            throw new Exception("Invalid Escape Char");
                        }
                }

                // Scanning resumes after the replaced character; for an '&' that starts an entity,
                // only the '&' is consumed and the rest of the entity is copied as plain text.
                iStartPos = iInvalidCharIndex + 1;
                iInvalidCharIndex = source.IndexOfAny(invalidXmlChars, iStartPos);
            }

            // Copies whatever follows the last escaped character, which may be nothing.
            strBuilder.Append(source, iStartPos, iElementEnd - iStartPos);

            return strBuilder.ToString();
        }
    }
}
