using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Resources;
using System.Text;
using System.Threading;
using ObmeLix.Agent.SPSO12;


namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    /// <summary>
    /// Replaces "$Resources:file,key;" tokens with text from .resx files and "[%=code%]" tokens
    /// with runtime values, both for the culture of the current web.
    /// </summary>
    internal class Localization
    {
        /// <summary>
        /// Counts the trailing colon, so it is one longer than Prefix; the scan for the end of a
        /// token starts past the colon.
        /// </summary>
        internal static readonly int CchPrefix = "$Resources:".Length;
        internal static readonly string Prefix = "$Resources";
        /// <summary>
        /// Any of these characters ends a resource token; only ';' is consumed with it, the others
        /// are kept in the output.
        /// </summary>
        internal static readonly char[] s_rgchInvalid = {';', '\"', '\'', '<', '>', ' ', '$', '/', '&', '\t', '\r', '\n'};
        private const string m_defaultResourceFile = "core";
        private static readonly char[] m_rcSeperator = { ':', ',', ';' };

        internal const int DynamicCodePrefixLen = 3;
        internal static readonly string DynamicCodePrefix = "[%=";
        internal const int DynamicCodePosixLen = 2;
        internal static readonly string DynamicCodePosix = "%]";

        /// <summary>
        /// Static, so every instance shares it and it is rebuilt whenever any instance sees a
        /// different web culture.
        /// </summary>
        private static Dictionary<string, string> m_dynamicCodeToValue = null;

        private string m_resourceDir;
        private ExportContext m_exportContext;
        private int m_currentLCID;

        // map a string key to the loaded resource
        private Dictionary<string, LocalizationResource> m_dictResource;

        public Localization(string resourceDir, ExportContext context)
        {
            m_resourceDir = resourceDir;
            m_exportContext = context;
            m_dictResource = new Dictionary<string, LocalizationResource>();
        }

        private void InitDynamicCodeToValue()
        {
            m_dynamicCodeToValue = new Dictionary<string, string>();
            m_dynamicCodeToValue.Add("System.Threading.Thread.CurrentThread.CurrentUICulture.LCID",
                m_exportContext.CurrentWebCulture.LCID.ToString());
        }

        internal static bool HasLocalizations(string str)
        {
            return (str.IndexOf(Prefix) >= 0);
        }

        /// <summary>
        /// Returns the input unchanged when it has no prefix, when the resource file cannot be
        /// loaded, or when the key is missing.
        /// </summary>
        public string Localize(string strInput)
        {
            if (!HasLocalizations(strInput))
            {
                return strInput;
            }

            string resourceFile;
            string resourceKey;
            // Splitting "$Resources:core,Title" on ':', ',' and ';' gives three parts, so file is
            // "core" and key is "Title"; "$Resources:Title" gives two parts and falls back to
            // "core".
            ExtractResourceFileAndKey(strInput, out resourceFile, out resourceKey);
            LocalizationResource lrsc = GetResource(resourceFile);
            if (lrsc != null && lrsc.ContainsKey(resourceKey))
            {
                return lrsc[resourceKey];
            }
            else
            {
                return strInput;
            }
        }

        // Use runtime variable to localize
        // e.g. "[%=System.Threading.Thread.CurrentThread.CurrentUICulture.LCID%]" ==> "1033"
        private string LocalizeCode(string strKey)
        {
            // The cache is rebuilt only when the web culture's LCID changes; a first LCID of zero
            // matches the field's default and skips the build, leaving the dictionary null.
            if (m_exportContext.CurrentWebCulture.LCID != m_currentLCID)
            {
                m_currentLCID = m_exportContext.CurrentWebCulture.LCID;
                InitDynamicCodeToValue();
            }

            string output;
            // An unknown key leaves output null, which the caller takes as "keep the original
            // text".
            m_dynamicCodeToValue.TryGetValue(strKey, out output);
            return output;
        }

        public string LocalizeCodeMultiple(string strXml)
        {
            int index = 0;
            int indexOfPrefix = strXml.IndexOf(DynamicCodePrefix, index);
            if (indexOfPrefix >= 0)
            {
                // If we have at least 1 localization, build up new string using
                // string builder.
                StringBuilder newXml = new StringBuilder(strXml.Length);
                while (indexOfPrefix >= 0)
                {
                    // If there is any content before localization take that too.
                    newXml.Append(strXml, index, indexOfPrefix - index);

                    // Move past the dynamic code prefix
                    indexOfPrefix += DynamicCodePrefixLen;

                    // Find index of the closing '%]'
                    int indexOfPosix = strXml.IndexOf(DynamicCodePosix, indexOfPrefix);
                    // If we didn't find it then point it to the end of the xml.
                    if (indexOfPosix < 0)
                    {
                        // An unterminated token runs to the end of the string, and no closing "%]"
                        // is added back for it.
                        indexOfPosix = strXml.Length;
                    }

                    // Get the key and lookup the dictionary for the actual value
                    string resourceKey = strXml.Substring(indexOfPrefix, indexOfPosix - indexOfPrefix);
                    string localizedValue = LocalizeCode(resourceKey);

                    // Insert the new value in place of Localization.
                    if (localizedValue != null)
                    {
                        newXml.Append(localizedValue);
                    }
                    else
                    {
                        // Unknown codes are written back as they were, so the text is unchanged
                        // apart from these lookups.
                        newXml.Append(DynamicCodePrefix);
                        newXml.Append(resourceKey);
                        if (indexOfPosix < strXml.Length)
                        {
                            newXml.Append(DynamicCodePosix);
                        }
                    }

                    // Advance past the '%]'
                    if (indexOfPosix < strXml.Length)
                    {
                        indexOfPosix += DynamicCodePosixLen;
                    }

                    // Update index and search for next Resource
                    index = indexOfPosix;
                    indexOfPrefix = strXml.IndexOf(DynamicCodePrefix, index);
                }

                // Add the end of the sub string.
                newXml.Append(strXml, index, (strXml.Length - index));
                return newXml.ToString();
            }
            return strXml;
        }

        // Note that for ASP.NET resource file ends with resx.
        public string LocalizeMultiple(string strXml)
        {
            int index = 0;
            int indexOfPrefix = strXml.IndexOf(Prefix, index);
            if (indexOfPrefix >= 0)
            {
                // If we have at least 1 localization, build up new string using
                // string builder.
                StringBuilder newXml = new StringBuilder(strXml.Length);
                // Each pass copies the text before the token, swaps the token, and resumes after
                // it, so the string is read once from left to right.
                while (indexOfPrefix >= 0)
                {
                    // If there is any content before localization take that too.
                    newXml.Append(strXml, index, indexOfPrefix - index);
                    // Find the index of the ';' past the $Resources prefix

                    // Move past $Resources prefix
                    int indexOfPosix = strXml.IndexOfAny(s_rgchInvalid, indexOfPrefix + CchPrefix);
                    // If we didn't find ';' then point it to the end of the xml.
                    if (indexOfPosix < 0)
                    {
                        indexOfPosix = strXml.Length;
                    }

                    // Get the key and lookup the RCS dictionary for the actual value
                    string resourceTag = strXml.Substring(indexOfPrefix, indexOfPosix - indexOfPrefix);
                    // This value is not read again, because the next search starts from index.
                    indexOfPrefix += CchPrefix;
                    string localizedValue = Localize(resourceTag);

                    // Insert the new value in place of Localization.
                    newXml.Append(localizedValue);
                    // Advance past the ';'

                    if (indexOfPosix < strXml.Length && strXml[indexOfPosix] == ';')
                    {
                        indexOfPosix++;
                    }
                    // Update index and search for next Resource
                    index = indexOfPosix;
                    indexOfPrefix = strXml.IndexOf(Prefix, index);
                }

                // Add the end of the sub string.
                newXml.Append(strXml, index, (strXml.Length - index));
                return newXml.ToString();
            }
            return strXml;
        }

        private LocalizationResource GetResource(string name)
        {
            // Failed loads are cached as null, so a missing file is only looked up and logged once
            // per name and culture.
            string cacheKey = name + "|" + m_exportContext.CurrentWebCulture.Name;
            if (!m_dictResource.ContainsKey(cacheKey))
            {
                LocalizationResource resource = new LocalizationResource();

                // if there is a resource with a language suffix
                // e.g. docappearance files
                string resFullPath = Path.Combine(m_resourceDir, name + "."
                    + m_exportContext.CurrentWebCulture.Name + ".resx");

                if (!File.Exists(resFullPath))
                {
                    DLLog.Warning("Not found resource file: {0}.", resFullPath);
                    resFullPath = Path.Combine(m_resourceDir, name + ".resx");
                    DLLog.Warning("Try to use default resource file: {0}", resFullPath);
                }

                if (resource.Load(resFullPath))
                {
                    m_dictResource[cacheKey] = resource;
                }
                else
                {
                    DLLog.Warning("Not found resource file: {0}.", resFullPath);
                    m_dictResource[cacheKey] = null;
                }
            }

            return m_dictResource[cacheKey];
        }

        private static void ExtractResourceFileAndKey(string strInput, out string resourceFile, out string resourceKey)
        {
            string[] parsedStrings = strInput.Split(m_rcSeperator,
                StringSplitOptions.RemoveEmptyEntries);

            if (parsedStrings.Length < 2)
            {
                resourceFile = m_defaultResourceFile;
                resourceKey = string.Empty;
            }
            else if (parsedStrings.Length == 2)
            {
                resourceFile = m_defaultResourceFile;
                resourceKey = parsedStrings[1];
            }
            else
            {
                // At least three parts remain here.
                resourceFile = parsedStrings[1];
                resourceKey = parsedStrings[2];
            }
        }

        private static string ExtractResourceKey(string strInput)
        {
            string[] parsedStrings = strInput.Split(m_rcSeperator,
                StringSplitOptions.RemoveEmptyEntries);

            return parsedStrings[parsedStrings.Length - 1];
        }
    }
}
