using System;
using System.Text;
using System.Web;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    /// <summary>
    /// This handler handles web metainfo.
    /// </summary>
    internal class WebMetaInfoHandler : MetaInfoHandler
    {
        public WebMetaInfoHandler(object propArray)
            : base(propArray)
        { }

        //Overwrite the base implementation since Web object needs only default permissions.
        internal override MetaInfoAccess ConvertCharToAccess(char c)
        {
            // Every access character maps to ReadWrite.
            return MetaInfoAccess.ReadWrite;
        }

        //Overwrite the base implementation since value types in web metainfo differ from the ones for 
        //list or listitem.  'V' is treated as String.
        internal override MetaInfoValueType ConvertCharToType(char c)
        {
            // Only 'V' is handled here. Every other type character falls through to the base
            // mapping.
            if ('V' == c)
                return MetaInfoValueType.String;

            return base.ConvertCharToType(c);
        }
        #region Parse
        /// this is to parse the binary string of metainfo properties,
        /// the string has the following format
        /// <metainfo name>:<Type><Access>|<value><CRLF> 
        public override void Parse(byte[] propertyBytes)
        {
            // Null input leaves the collection unchanged.
            if (propertyBytes == null)
                return;

            // One char per byte. Only its length is used, at the end.
            char[] propChars = new char[propertyBytes.Length];
            MetaInfoProperty metaInfo = new MetaInfoProperty();

            int startIndex = 0;
            int lastIndex = 0;
            bool bColonAlreadyFound = false;
            bool bPipeAlreadyFound = false;
            bool bCRFound = false;
            int nextToken = 0;

            for (int i = 0; i < propertyBytes.Length; i++)
            {
                propChars[i] = (char)propertyBytes[i];          //save the property in char format

                // Parse through the index file until we see an unescaped ":" (ie colon) in metainfo
                if (propertyBytes[i] == (int)':' && (i > 0 && propertyBytes[i - 1] != (int)'\\'))
                {
                    // Only the first unescaped colon on a line ends the name. Later colons stay
                    // inside the value byte range. A colon at index 0 is never a separator.
                    if (bColonAlreadyFound == true)
                        continue;
                    bColonAlreadyFound = true;
                    metaInfo = new MetaInfoProperty();
                    //set the temporary metainfo name string
                    metaInfo.Name = Encoding.UTF8.GetString(propertyBytes, nextToken, (i) - (nextToken));
                    // Type and access are the two bytes right after the colon, so at least two
                    // bytes must follow it.
                    metaInfo.Type = ConvertCharToType((char)propertyBytes[i + 1]);
                    metaInfo.Access = ConvertCharToAccess((char)propertyBytes[i + 2]);

                    continue;
                }

                // found the pipe - beginning of the value
                if (propertyBytes[i] == (int)'|')
                {
                    // Only the first pipe on a line starts the value. Later pipes become part of
                    // the value.
                    if (bPipeAlreadyFound == true)
                        continue;
                    bPipeAlreadyFound = true;
                    nextToken = i + 1;
                    continue;
                }
                else if (propertyBytes[i] == (int)'\r' || propertyBytes[i] == (int)'\n' )
                {
                    // CR and LF each end a property. In CRLF, the LF finds nextToken == i with
                    // both flags reset, so no second entry is added. A property not followed by a
                    // line break is never added.
                    bCRFound = true;
                    lastIndex = i;
                    //save the string value when it comes to an end of a property
                    if (nextToken < i || (nextToken == i && bColonAlreadyFound != false && bPipeAlreadyFound != false))
                    {
                        // An empty value is stored only when both colon and pipe were seen on this
                        // line.
                        String tempValue = Encoding.UTF8.GetString(propertyBytes, nextToken, (i) - (nextToken));

                        // Doubled backslashes are unescaped: bytes C:\\dir become C:\dir.
                        metaInfo.Value = tempValue.Replace("\\\\", "\\");
                        m_MetaCollection.Add(metaInfo.Name, metaInfo);
                    }
                    bColonAlreadyFound = false;
                    bPipeAlreadyFound = false;
                    nextToken = i + 1;
                    continue;
                }

                // first character after a line break: keep the text of the preceding lines
                if (bCRFound)
                {
                    bCRFound = false;
                    // Gives the entry just added its raw line including the terminator. For
                    // "a:SW|1\r\nb:SW|2", at 'b' (index 8) it gets bytes 0..7, "a:SW|1\r\n".
                    metaInfo.TheString = Encoding.UTF8.GetString(propertyBytes, startIndex, lastIndex - startIndex + 1);
                    startIndex = lastIndex + 1;
                }
            }
            // The rest after the last completed line goes to the current entry. Empty input yields
            // an empty string.
            metaInfo.TheString = Encoding.UTF8.GetString(propertyBytes, startIndex, propChars.Length - startIndex);
        }
        #endregion
    }
}
