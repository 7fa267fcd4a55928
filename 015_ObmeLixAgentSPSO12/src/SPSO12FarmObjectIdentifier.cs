/*
 * Wraps a backslash-separated farm object path together with a flag that says whether it is a
 * GUID. The constructor rejects null and strips one trailing backslash. The static StartsWith
 * tests whether one path is the same as another or lies beneath it, and the backup prerequisite
 * check uses it to compare backup paths.
 */
using System;

namespace ObmeLix.Agent.SPSO12
{
    [Serializable]
    internal class SPSO12FarmObjectIdentifier : ISPSO12FarmObjectIdentifier
    {
        #region Constructors...
        internal SPSO12FarmObjectIdentifier(string path, bool isGUID)
        {
            SPSO12Log.Verbose("SPSO12FarmObjectIdentifier.SPSO12FarmObjectIdentifier() Entered");

            // Null is rejected before anything is stored. An empty path is accepted.
            if (path == null)
            {
                SPSO12Log.Debug("SPSO12FarmObjectIdentifier.SPSO12FarmObjectIdentifier() input parameter \"path\" Is null");
                throw new SPSO12InvalidParameterException("SPSO12FarmObjectIdentifier.SPSO12FarmObjectIdentifier", "path");
            }

            m_Path = path;

            // Truncate the path's end "\" if has.
            if (m_Path.EndsWith(@"\"))
            {
                m_Path = m_Path.Substring(0, m_Path.Length - 1);
                SPSO12Log.Debug("SPSO12FarmObjectIdentifier.SPSO12FarmObjectIdentifier() Truncate Ending \"\\\"");
            }

            m_IsGUID = isGUID;

            SPSO12Log.Debug("SPSO12FarmObjectIdentifier.SPSO12FarmObjectIdentifier() path: {0}, isGUID: {1}", m_Path, m_IsGUID);
            SPSO12Log.Verbose("SPSO12FarmObjectIdentifier.SPSO12FarmObjectIdentifier() Exited");
        }
        #endregion

        internal static readonly char PathSeparator = '\\';

        #region ISPSO12FarmObjectIdentifier Members
        public string Path
        {
            get { return m_Path; }
        }

        public bool IsGUID
        {
            get { return m_IsGUID; }
        }
        #endregion

        /// <summary>
        /// Both comparisons are case-sensitive. Appending the separator keeps the match on whole
        /// segments: child "Farm\App\Site" under parent "Farm\App" gives true, but child
        /// "Farm\AppX" gives false.
        /// </summary>
        internal static bool StartsWith(string child, string parent)
        {
            bool rVal = false;

            // "child" is null or "parent" is null, just return false
            if (child != null && parent != null)
            {
                // This path has the same path with the object, just return true
                if (child.Equals(parent) ||
                    child.StartsWith(parent + PathSeparator))
                {
                    rVal = true;
                }
            }

            return rVal;
        }

        #region Member Variables...
        private readonly string m_Path;
        private readonly bool m_IsGUID;
        #endregion
    }
}
