/*
 * Captures and checks the settings for one restore request in the constructor, then exposes them
 * read-only through the ISPSO12RestoreOption properties. The constructor throws on null strings, a
 * malformed object id, an unknown restore method or a whole-farm restore. An out-of-range progress
 * interval is clamped instead of rejected. The shared folder path is normalized once, so every
 * later comparison sees a single form. All fields are readonly, so an instance never changes after
 * construction.
 */
using System;

namespace ObmeLix.Agent.SPSO12
{
    [Serializable]
    class SPSO12RestoreOption : ISPSO12RestoreOption
    {
        /// <summary>
        /// Parsed from the objectId string; input that Guid cannot parse never produces an
        /// instance.
        /// </summary>
        readonly Guid m_objectId;
        readonly String m_SharedFolderPath;
        readonly SPSO12RestoreMethod m_RestoreMethod;
        readonly bool m_IsVerbose;
        /// <summary>
        /// Always between 1 and 100 after construction, because of the clamp in the constructor.
        /// </summary>
        readonly int m_UpdateProgress;
        /// <summary>
        /// Always false after construction, because a true argument throws.
        /// </summary>
        readonly bool m_EntireFarmRestore;
        readonly string m_FarmAdministratorLoginName;
        /// <summary>
        /// Stored as given; only a fixed mask of it is written to the log.
        /// </summary>
        readonly string m_FarmAdministratorPassword;
        readonly bool m_ContinueRestoreIfFailure;
        readonly bool m_ConfigurationOnly;

        internal SPSO12RestoreOption(string objectId,
                                   string sharedFolderPath,
                                   SPSO12RestoreMethod restoreMethod,
                                   bool isVerbose,
                                   int updateProgress,
                                   bool entireFarmRestore,
                                   string farmAdministratorLoginName,
                                   string farmAdministratorPassword,
                                   bool continueRestoreIfFailure,
                                   bool ConfigurationOnly)
        {
            SPSO12Log.Verbose("SPSO12RestoreOption.SPSO12RestoreOption() Entered");

            // Null is checked before parsing so the caller gets SPSO12InvalidParameterException
            // naming objectId, not the exception the Guid constructor would raise for null.
            if (objectId == null)
            {
                SPSO12Log.Debug("SPSO12RestoreOption.SPSO12RestoreOption() input parameter \"objectId\" Is null");
                throw new SPSO12InvalidParameterException("SPSO12RestoreOption.SPSO12RestoreOption", "objectId");
            }
            else
            {
                SPSO12Log.Debug("SPSO12RestoreOption.SPSO12RestoreOption() objectId = {0}", objectId);
            }
            try
            {
                // The Guid string constructor accepts the standard forms, with or without hyphens
                // or braces, and throws FormatException for anything else; that exception is
                // logged below and passed on to the caller.
                m_objectId = new Guid(objectId);
            }
            catch (Exception e)
            {
                SPSO12Log.Debug("SPSO12RestoreOption.SPSO12RestoreOption() input parameter \"objectId\" Is not Guid");
                throw e;
            }
            SPSO12Log.Debug("SPSO12RestoreOption.SPSO12RestoreOption() m_objectId = {0}", m_objectId);

            if (sharedFolderPath == null)
            {
                SPSO12Log.Debug("SPSO12RestoreOption.SPSO12RestoreOption() input parameter \"sharedFolderPath\" Is null");
                throw new SPSO12InvalidParameterException("SPSO12RestoreOption.SPSO12RestoreOption", "sharedFolderPath");
            }
            // In case user input string end with "\", remove the ending "\"
            m_SharedFolderPath = sharedFolderPath;
            // Only one trailing backslash is removed: \\SRV\BAK\ becomes \\SRV\BAK, but C:\BAK\\
            // becomes C:\BAK\. An empty path passes through unchanged. The delimiter character
            // comes from WindowsAccountUtility.
            if (m_SharedFolderPath.EndsWith(WindowsAccountUtility.AccountDelimiter.ToString()))
            {
                m_SharedFolderPath = m_SharedFolderPath.Substring(0, m_SharedFolderPath.Length - 1);
            }
            // Change all letters to upper case. Prepare to compare with Path retrieved from Catalog DB
            // Only Windows paths ignore case; elsewhere (Mono) the path is kept as given.
            if (System.IO.Path.DirectorySeparatorChar == '\\')
                m_SharedFolderPath = m_SharedFolderPath.ToUpper();

            SPSO12Log.Debug("SPSO12RestoreOption.SPSO12RestoreOption() m_SharedFolderPath = {0}", m_SharedFolderPath);

            // Any other enum value, including an arbitrary integer cast to SPSO12RestoreMethod, is
            // refused.
            if (restoreMethod != SPSO12RestoreMethod.OverwriteRestore &&
                restoreMethod != SPSO12RestoreMethod.NewRestore)
            {
                SPSO12Log.Debug("SPSO12RestoreOption.SPSO12RestoreOption() invalid input parameter restoreMethod: {0}", restoreMethod);
                throw new SPSO12InvalidParameterException("SPSO12RestoreOption.SPSO12RestoreOption", "restoreMethod");
            }
            m_RestoreMethod = restoreMethod;
            SPSO12Log.Debug("SPSO12RestoreOption.SPSO12RestoreOption() m_RestoreMethod = {0}", m_RestoreMethod);

            m_IsVerbose = isVerbose;
            SPSO12Log.Debug("SPSO12RestoreOption.SPSO12RestoreOption() m_IsVerbose = {0}", m_IsVerbose);

            // Out-of-range values are logged and clamped, not rejected: 0 or -5 becomes 1, 150
            // becomes 100, and 1 to 100 pass unchanged.
            if (updateProgress <= 0 || updateProgress > 100)
            {
                SPSO12Log.Debug("SPSO12RestoreOption.SPSO12RestoreOption() invalid input parameter updateProgress: {0}", updateProgress);
                if (updateProgress <= 0)
                {
                    updateProgress = 1;
                }
                else if (updateProgress > 100)
                {
                    updateProgress = 100;
                }
            }
            m_UpdateProgress = updateProgress;
            SPSO12Log.Debug("SPSO12RestoreOption.SPSO12RestoreOption() m_UpdateProgress = {0}", m_UpdateProgress);

            // A whole-farm restore is refused outright, so only true can fail here and the value
            // stored below is always false.
            if (entireFarmRestore)
            {
                SPSO12Log.Debug("SPSO12RestoreOption.SPSO12RestoreOption() invalid input parameter entireFarmRestore: {0}", entireFarmRestore);
                throw new SPSO12InvalidParameterException("SPSO12RestoreOption.SPSO12RestoreOption", "entireFarmRestore");
            }
            m_EntireFarmRestore = entireFarmRestore;
            SPSO12Log.Debug("SPSO12RestoreOption.SPSO12RestoreOption() m_EntireFarmRestore = {0}", m_EntireFarmRestore);

            // Only null is refused by these checks; an empty login name or password is stored as
            // given.
            if (farmAdministratorLoginName == null)
            {
                SPSO12Log.Debug("SPSO12RestoreOption.SPSO12RestoreOption() input parameter \"farmAdministratorLoginName\" Is null");
                throw new SPSO12InvalidParameterException("SPSO12RestoreOption.SPSO12RestoreOption", "farmAdministratorLoginName");
            }
            m_FarmAdministratorLoginName = farmAdministratorLoginName;
            SPSO12Log.Debug("SPSO12RestoreOption.SPSO12RestoreOption() m_FarmAdministratorLoginName = {0}", m_FarmAdministratorLoginName);

            if (farmAdministratorPassword == null)
            {
                SPSO12Log.Debug("SPSO12RestoreOption.SPSO12RestoreOption() input parameter \"farmAdministratorPassword\" Is null");
                throw new SPSO12InvalidParameterException("SPSO12RestoreOption.SPSO12RestoreOption", "farmAdministratorPassword");
            }
            m_FarmAdministratorPassword = farmAdministratorPassword;
            // The password itself is never formatted into the log; the constant mask string is
            // logged in its place.
            SPSO12Log.Debug("SPSO12RestoreOption.SPSO12RestoreOption() m_FarmAdministratorPassword = {0}", "********");

            // The two remaining flags are stored without any check.
            m_ContinueRestoreIfFailure = continueRestoreIfFailure;
            SPSO12Log.Debug("SPSO12RestoreOption.SPSO12RestoreOption() m_ContinueRestoreIfFailure = {0}", m_ContinueRestoreIfFailure);

            m_ConfigurationOnly = ConfigurationOnly;
            SPSO12Log.Debug("SPSO12RestoreOption.SPSO12RestoreOption() m_ConfigurationOnly = {0}", m_ConfigurationOnly);

            SPSO12Log.Verbose("SPSO12RestoreOption.SPSO12RestoreOption() Exited");
        }

        /// <summary>
        /// Get the GUID of this Object
        /// </summary>
        public Guid ObjectId
        {
            get
            {
                return m_objectId;
            }
        }

        /// <summary>
        /// Returns the normalized path, without a trailing backslash and upper-cased where the
        /// directory separator is a backslash, not the caller's original string.
        /// </summary>
        public String SharedFolderPath
        {
            get
            {
                return m_SharedFolderPath;
            }
        }

        public SPSO12RestoreMethod RestoreMethod
        {
            get
            {
                return m_RestoreMethod;
            }
        }

        public bool IsVerbose
        {
            get
            {
                return m_IsVerbose;
            }
        }

        /// <summary>
        /// Reports the clamped value, so readers can rely on it lying between 1 and 100.
        /// </summary>
        public int UpdateProgress
        {
            get
            {
                return m_UpdateProgress;
            }
        }

        /// <summary>
        /// Always false, since the constructor refuses true.
        /// </summary>
        public bool EntireFarmRestore
        {
            get
            {
                return m_EntireFarmRestore;
            }
        }

        public String FarmAdministratorLoginName
        {
            get
            {
                return m_FarmAdministratorLoginName;
            }
        }

        public String FarmAdministratorPassword
        {
            get
            {
                return m_FarmAdministratorPassword;
            }
        }

        public bool ContinueRestoreIfFailure
        {
            get
            {
                return m_ContinueRestoreIfFailure;
            }
        }

        public bool ConfigurationOnly
        {
            get
            {
                return m_ConfigurationOnly;
            }
        }

    }
}
