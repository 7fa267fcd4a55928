/*
 * Turns a comma-separated list of name=value pairs into a new ParamListImpl, calling Add once per
 * pair in input order. Parse creates the list and DoParse fills it in one forward pass over the
 * string. A value is either bare, trimmed and ending at a comma, or wrapped in single or double
 * quotes, and EscapeValue resolves the backslash escapes inside quotes. Segments with no '=' add
 * nothing, so a=1, b, c=2 yields only a and c.
 */
using ObmeLix.UI.Dashboard.Common.ParamString;
namespace ObmeLix.CommunicationFoundation.Impl.Common.ParamString
{
    using System;

    public class ParamStringParserImpl : IParamStringParser
    {
        public ParamStringParserImpl()
        { }

        IParamList IParamStringParser.Parse(string paramString)
        {
            IParamList paramList = new ParamListImpl();
            this.DoParse(paramString, paramList);
            return paramList;
        }

        private void DoParse(String paramString, IParamList paramList)
        {
            if (paramString == null)
                throw new ArgumentNullException("paramString");
            if (paramList == null)
                throw new ArgumentNullException("paramList");

            int i = 0;           

            while (i < paramString.Length)
            {
                int currIdx = i; 
                while (i < paramString.Length &&
                        paramString[i] != '=' &&
                        paramString[i] != ',')
                {
                    i++;
                }

                // A trailing segment with no '=' is dropped, and a comma found before any '='
                // discards that segment.
                if (i == paramString.Length)
                {
                    // Done parsing
                    return;
                } 
                else if (paramString[i] == ',')
                {
                    // We are looking for a valid expression. Move to the next index
                    i++;
                    continue;
                }

                // The trimmed name may be empty, e.g. =5 adds a pair whose name is an empty
                // string.
                String paramName = paramString.Substring(currIdx, i - currIdx);
                paramName = paramName.Trim();

                // Now look in paramString for '=': may be separated from name by spaces
                i++;
                // Skip the '=' and any spaces and tabs before the value; a= at the end of input
                // adds a with an empty value.
                while (i < paramString.Length &&
                        (paramString[i] == ' ' || paramString[i] == '\t'))
                    i++;

                if (i == paramString.Length)
                {
                    // Done parsing - no value specified
                    paramList.Add(paramName, "");
                    return;
                }

                Boolean quotedValue = false;
                Char quoteChar = '"';

                // A leading quote sets which quote character ends the value; an opening quote as
                // the last character adds an empty value.
                if (paramString[i] == '"' || paramString[i] == '\'')
                {
                    if (paramString[i] == '"')
                        quoteChar = '"';
                    else if (paramString[i] == '\'')
                        quoteChar = '\'';

                    quotedValue = true;
                    i++;
                    if (i == paramString.Length)
                    {
                        // Done parsing - no value
                        paramList.Add(paramName, "");
                        return;
                    }
                }

                currIdx = i;
                // Bare values end at a comma and quoted ones at the matching quote, so x="1,2"
                // gives 1,2.
                while (i < paramString.Length)
                {
                    Char c = paramString[i];
                    if ((c == ',' && !quotedValue) ||
                        (c == quoteChar && quotedValue != false))
                        break;

                    // In a quoted value a backslash steps over the following character too, so \"
                    // does not end the value.
                    if (c == '\\')
                    {
                        if (quotedValue && ((i + 1) < paramString.Length))
                        {
                            if (paramString[i] == quoteChar ||
                                paramString[i] == '\\')
                            {
                                i += 2;
                                continue;
                            }
                        }
                    }
                    i++;
                }

                String paramValue = paramString.Substring(currIdx, i - currIdx);
                // Quoted text is not trimmed, so ' 1 ' keeps its spaces, while bare text is, so a=
                // 1 , gives 1.
                paramValue = quotedValue ? EscapeValue(paramValue, quoteChar) : paramValue.Trim();

                paramList.Add(paramName, paramValue);

                if (i == paramString.Length)
                {
                    return;
                }

                // Skip the closing quote and anything else up to the next comma, so in a="x"y,b=2
                // the y is ignored.
                while (i < paramString.Length &&
                        paramString[i] != ',')
                    i++;

                if (i == paramString.Length)
                {
                    // Done parsing - no more parameter
                    return;
                }
                else if (paramString[i] == ',')
                {
                    // We are looking for a valid expression. Move to the next index
                    i++;
                }
            }
        }

        /// <summary>
        /// Replaces each backslash-backslash and backslash-quote pair with its second character and
        /// keeps every other character, including other backslashes, so a\"b becomes a"b while a\nb
        /// is unchanged. Output is never longer than input, so a buffer of value.Length and the
        /// final count j suffice.
        /// </summary>
        private string EscapeValue(string value, char quotaSign)
        {
            char[] esValue = new char[value.Length];
            int i = 0;
            int j = 0;

            while (i < value.Length)
            {
                bool escaped = false;
                if (value[i] == '\\' && (i + 1) < value.Length)
                {
                    char c = value[i + 1];
                    if (c == '\\' || c == quotaSign)
                    {
                        esValue[j++] = c;
                        escaped = true;
                        i += 2;
                    }
                }

                if (!escaped)
                {
                    esValue[j++] = value[i];
                    i++;
                }
            }

            return new string(esValue, 0, j);           
        }
    }
}
