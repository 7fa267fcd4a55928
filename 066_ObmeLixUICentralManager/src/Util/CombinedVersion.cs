/*
 * Pairs a major and a minor version number so they can be shown as one localized string and
 * sorted, first by major and then by minor number.
 */
using System;

namespace ObmeLix.UI.CentralManager.Util
{
    public class CombinedVersion : IComparable
    {
        public int MajorVersion;
        public int MinorVersion;
        public CombinedVersion(int majorVersion, int minorVersion)
        {
            MajorVersion = majorVersion;
            MinorVersion = minorVersion;
        }

        public override string ToString()
        {
            // A major number of zero or below yields an empty string, so 0.5 shows nothing, while
            // 2.1 goes through the resource format.
            if (MajorVersion > 0)
            {
                return String.Format(Resource.WPFCentralManager.BranchVersionFormat, MajorVersion, MinorVersion);
            }
            return String.Empty;
        }

        public int CompareTo(object obj)
        {
            try
            {
                // A null or non-CombinedVersion argument makes the cast yield null. The member
                // access then throws, and the catch returns 0, so such an object sorts as equal to
                // this one.
                CombinedVersion version = obj as CombinedVersion;
                if (MajorVersion == version.MajorVersion && MinorVersion == version.MinorVersion)
                {
                    return 0;
                }
                
                // For example, 2.1 against 2.0 returns 1, and 1.9 against 2.0 falls through to -1.
                if (MajorVersion > version.MajorVersion || (MajorVersion == version.MajorVersion && MinorVersion > version.MinorVersion))
                {
                    return 1;
                }

                return -1;
            }
            catch
            {
                return 0;
            }
        }
    }
}
