/*
 * String helpers for URLs and identifiers. They split and trim server-relative URLs, make URLs
 * relative to a base, parse line-based key/value metadata, and normalize field and feature ids to
 * lowercase without braces. All members are static and keep no state apart from a shared slash
 * array.
 */
namespace ObmeLix.Agent.SPSO12
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Globalization;
    using System.Web;
    using System.Web.Caching;

    public class Util
    {
        /// <summary>
        /// Splits at the last '/': "a/b/c.txt" gives "a/b" and "c.txt"; with no slash, dirName is
        /// empty and leafName is the whole url.
        /// </summary>
        internal static void GetDirAndLeafName(string url, out string dirName, out string leafName)
        {
            int index = url.LastIndexOf('/');
            if (-1 == index)
            {
                dirName = string.Empty;
                leafName = url;
            }
            else
            {
                dirName = url.Substring(0, index);
                leafName = url.Substring(index + 1);
            }
        }

        static readonly char[] s_rgSlash = { '/' };

        /// <summary>
        /// Takes in a SPRewrittenUrl.ServerRelativeUrl and return a version suitable for storing.
        /// </summary>
        internal static string ServerRelativeUrlForStore(string serverRelativeUrl)
        {
            // TrimStart removes every leading slash, so "//sites/a" and "/sites/a" both become
            // "sites/a".
            return serverRelativeUrl.TrimStart(s_rgSlash);
        }

        /// <summary>
        /// Checks if a MOSS URL begins with specified prefix.
        /// </summary>
        /// <param name="strMain">The string in which the prefix is searched.</param>
        /// <param name="strBegining">The prefix.</param>
        /// <returns><c>true</c> if the prefix is found.</returns>
        /// <exception cref="System.ArgumentNullException"><c>strMain</c> or <c>strBeginning</c> is <c>null</c>.</exception>
        internal static bool StsStartsWith(string strMain, string strBegining)
        {
            // The comparison ignores case and uses the invariant culture.
            return CultureInfo.InvariantCulture.CompareInfo.IsPrefix(strMain, strBegining, CompareOptions.IgnoreCase);
        }

        /// <summary>
        /// Both URLs must start with '/', and one trailing slash is dropped from each, though "/"
        /// itself stays. strUrl must then begin with the base at a segment boundary.
        /// ("/sites/a/doc", "/sites/a/") returns "doc", ("/sites/a", "/sites/a") returns "" and
        /// ("/x", "/") returns "x". ("/sites/ab", "/sites/a") throws ArgumentException, because the
        /// character after the base is 'b'.
        /// </summary>
        internal static string ConvertToServiceRelUrl(string strUrl, string strBaseUrl)
        {
            if (strBaseUrl == null || !StsStartsWith(strBaseUrl, "/") || strUrl == null || !StsStartsWith(strUrl, "/"))
            {
                throw new ArgumentException();
            }
            if (strUrl.Length > 1 && strUrl[strUrl.Length - 1] == '/')
            {
                strUrl = strUrl.Substring(0, strUrl.Length - 1);
            }
            if (strBaseUrl.Length > 1 && strBaseUrl[strBaseUrl.Length - 1] == '/')
            {
                strBaseUrl = strBaseUrl.Substring(0, strBaseUrl.Length - 1);
            }
            if (!StsStartsWith(strUrl, strBaseUrl) || (strBaseUrl != "/" && strUrl.Length > strBaseUrl.Length && strUrl[strBaseUrl.Length] != '/'))
            {
                throw new ArgumentException();
            }
            if (strBaseUrl != "/")
            {
                if (strUrl.Length != strBaseUrl.Length)
                {
                    return strUrl.Substring(strBaseUrl.Length + 1);
                }
                return "";
            }
            return strUrl.Substring(1);
        }

        /// <summary>
        /// A null or empty url or base returns url unchanged. One leading slash is dropped from the
        /// base and a trailing slash is added. The first occurrence of that text anywhere in url is
        /// then cut off, along with everything before it: ("sites/a/doc/x.txt", "/sites/a") gives
        /// "doc/x.txt". A base of "/" or no match also returns url unchanged.
        /// </summary>
        public static string GetRelativeUrl(string url, string baseUrl)
        {
            if (string.IsNullOrEmpty(url) || string.IsNullOrEmpty(baseUrl))
                return url;

            if (baseUrl.StartsWith("/"))
                baseUrl = baseUrl.Substring(1);
            if (string.IsNullOrEmpty(baseUrl))
                return url;

            baseUrl += "/";
            int idx = url.IndexOf(baseUrl);
            if (-1 != idx)
            {
                return url.Substring(idx + baseUrl.Length);
            }

            return url;
        }

        /// <summary>
        /// Decodes the bytes as UTF-8, splits them on Environment.NewLine with empty lines dropped,
        /// and splits each line at the first occurrence of the separator; lines without it are
        /// skipped. A null input or separator gives an empty dictionary, and a key repeated on two
        /// lines makes Dictionary.Add throw ArgumentException.
        /// </summary>
        internal static Dictionary<string, string> ParseMetaInfo(byte[] metaInfo, string seperator)
        {
            Dictionary<string, string> dicPairs = new Dictionary<string,string>();
            if (null != metaInfo && null != seperator)
            {
                string strSource = Encoding.UTF8.GetString(metaInfo);
                string[] rgLines = strSource.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

                if (null != rgLines)
                {
                    foreach (string pair in rgLines)
                    {
                        int j = pair.IndexOf(seperator);
                        if (-1 != j)
                        {
                            string key = pair.Substring(0, j);
                            string val = pair.Substring(j + 1);

                            dicPairs.Add(key, val);
                        }
                    }
                }
            }

            return dicPairs;
        }

        /// <summary>
        /// Normalize the Field ID
        /// <para>Also, remove the preceding and trailing '{' and '}' if it exists</para>
        /// </summary>
        internal static string NormalFieldId(string id)
        {
            // When the id starts with '{', both the first and the last characters are dropped,
            // whatever the last one is: "{ABC}" becomes "abc". A null id returns null.
            if (id == null)
            {
                return null;
            }
            if (id.StartsWith("{"))
            {
                return id.Substring(1, id.Length - 2).ToLower();
            }

            return id.ToLower();
        }

        /// <summary>
        /// Normalize the Feature ID
        /// <para>Also, remove the preceding and trailing '{' and '}' if it exists</para>
        /// </summary>
        internal static string NormalFeatureId(string id)
        {
            // Feature ids get exactly the same normalization as field ids.
            return NormalFieldId(id);
        }
    }
}
