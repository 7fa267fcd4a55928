using System;

namespace ObmeLix.UI.Dashboard.Common.ParamString
{
    /// <summary>
    /// Implements the IParamStringParser interface.
    /// </summary>
    public class ParamStringParserImpl : IParamStringParser
    {
        /// <summary>
        /// Creates an instance of <see cref="ParamStringParserImpl"/>.
        /// </summary>
        public ParamStringParserImpl()
        {
        }
        #region IParamStringParser Members

        /// <summary>
        /// Always returns a new list; a null string throws ArgumentNullException instead of
        /// yielding an empty list.
        /// </summary>
        IParamList IParamStringParser.Parse(String paramString)
        {
            IParamList paramList = new ParamListImpl();

            DoParse(paramString, paramList);

            return paramList;
        }

        /// <summary>
        /// This method doesn't create any object, so it's more GC friendly.
        /// </summary>
        /// <param name="paramString"></param>
        /// <param name="paramList"></param>
        private void DoParse(String paramString, IParamList paramList)
        {
            if (paramString == null)
            {
                throw new ArgumentNullException("paramString");
            }

            if (paramList == null)
            {
                throw new ArgumentNullException("paramList");
            }

            int i, begin;
            String name, value;
            bool itemQuota;
            char quota = '"';

            // Each pass reads one name=value pair; a name followed by ',' and no '=' is skipped
            // without adding anything.
            for (i = 0; i < paramString.Length; )
            {
                begin = i;

                // get the name.
                for (; i < paramString.Length && paramString[i] != '=' && paramString[i] != ','; i++) ;

                // no value
                if (i == paramString.Length)
                {
                    // A trailing name with no '=' is dropped, so "a=1,b" yields only a.
                    return;
                }

                if (paramString[i] == ',')  // that's ok.
                {
                    i++;
                    continue;
                }
                else					// "="..
                {
                    // Names are trimmed, but values keep inner spaces: " a = x y " gives name "a"
                    // and value "x y".
                    name = paramString.Substring(begin, i - begin);
                    name = name.Trim();

                    i++;// jump "="

                    // 2/ get the value

                    // jump the white spaces
                    for (; i < paramString.Length && (paramString[i] == ' ' || paramString[i] == '\t'); i++) ;	

                    // no value
                    if (i == paramString.Length)
                    {
                        // "a=" or "a=   " at the end still adds a with an empty value.
                        paramList.Add(name, "");
                        return;
                    }

                    itemQuota = false;

                    // Either quote sign opens a quoted value, and only the same sign closes it, so
                    // "a='x\"y'" keeps the double quote.
                    if (paramString[i] == '"' || paramString[i] == '\'')
                    {
                        //save quota sign
                        if (paramString[i] == '"')
                        {
                            quota = '"';
                        }
                        else if (paramString[i] == '\'')
                        {
                            quota = '\'';
                        }

                        itemQuota = true;

                        i++;	// jump the quota
                        if (i == paramString.Length)
                        {
                            // A lone opening quote at the end adds an empty value.
                            paramList.Add(name, "");
                            return;
                        }
                    }

                    begin = i;

                    // get the value
                    while (i < paramString.Length)
                    {
                        char c = paramString[i];

                        // if not quota, ',' means end
                        // if quota, use the word stored
                        if (c == ',' && itemQuota == false || c == quota && itemQuota)
                        {
                            break;
                        }

                        if (c == '\\')
                        {
                            // ignore it if it is in quota and is last
                            // or the second char not need to escape
                            if (itemQuota && i + 1 < paramString.Length && (paramString[i] == quota || paramString[i] == '\\'))
                            {
                                // escape
                                i += 2;
                                continue;
                            }
                        }

                        i++;
                    }

                    value = paramString.Substring(begin, i - begin);

                    // Quoted values are not trimmed, so spaces inside quotes survive: "a=' x '"
                    // gives " x ".
                    value = itemQuota ? EscapeValue(value, quota) : value.Trim();

                    paramList.Add(name, value);

                    // we are sure we get a pair. return.
                    if (i == paramString.Length)
                    {
                        return;
                    }

                    // continue to get the other one.
                    while (i < paramString.Length && paramString[i] != ',')
                    {
                        i++;
                    }

                    if (i == paramString.Length)
                    {
                        return;
                    }

                    if (paramString[i] == ',')
                    {
                        i++;
                    }
                }
            }

        }


        /// <summary>
        /// escape the paramString include \\ and the quota sign
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private String EscapeValue(String value, char quotaSign)
        {
            // The result can only shrink, so a buffer of the input length is always large enough.
            char[] buffer = new char[value.Length];

            int i = 0, j = 0;
            bool escaped;

            while (i < value.Length)
            {
                escaped = false;

                // Only \\ and \ before the active quote are unescaped; "\n" stays as two
                // characters, and a lone trailing backslash is kept.
                if (value[i] == '\\' && i + 1 < value.Length)
                {
                    char nextChar = value[i + 1];

                    if (nextChar == '\\' || nextChar == quotaSign)
                    {
                        buffer[j++] = nextChar;
                        i += 2;
                        escaped = true;
                    }
                }

                if (!escaped)
                {
                    buffer[j++] = value[i++];
                }
            }

            return new String(buffer, 0, j);
        }

        #endregion
    }
}
