/*
 * Holds the settings for one farm backup run, checking and normalizing them once in the
 * constructor so that later readers see only accepted values. A null or non-GUID farm object
 * identifier, an empty shared folder path, or a backup method other than full or differential
 * stops construction with an SPSO12InvalidParameterException. Out-of-range thread and progress
 * counts are clamped instead, and each accepted value is logged at debug level. After construction
 * only the backup method and the purge flag can change, through their setters. The class is marked
 * serializable, so the runtime object behind the identifier field must be serializable too.
 */
using System;
using System.IO;

namespace ObmeLix.Agent.SPSO12
{
    [Serializable]
    internal class SPSO12BackupOption : ISPSO12BackupOption
    {
        /// <summary>
        /// Set only after the null and IsGUID checks pass, so a constructed instance always holds a
        /// non-null, GUID-based identifier.
        /// </summary>
        private readonly ISPSO12FarmObjectIdentifier m_FarmObjectIdentifier;
        /// <summary>
        /// Never null or empty once stored, and it has at most one trailing backslash removed.
        /// </summary>
        private readonly string m_SharedFolderPath;
        private SPSO12BackupMethod m_BackupMethod;
        /// <summary>
        /// Always between 1 and 10 after construction.
        /// </summary>
        private readonly int m_BackupThreads;
        private readonly bool m_IsVerbose;
        /// <summary>
        /// Always between 1 and 100 after construction.
        /// </summary>
        private readonly int m_UpdateProgress;
        private bool m_PurgeDataAfterBackup;
        private readonly bool m_ConfigurationOnly;

        internal SPSO12BackupOption(ISPSO12FarmObjectIdentifier farmObjectIdentifier,
                    string sharedFolderPath,
                    SPSO12BackupMethod backupMethod,
                    int backupThreads,
                    bool isVerbose,
                    int updateProgress,
                    bool purgeDataAfterBackup,
                    bool ConfigurationOnly)
        {
            SPSO12Log.Verbose(
                "SPSO12BackupOption.SPSO12BackupOption() Entered");

            // farmObjectIdentifier
            if (farmObjectIdentifier == null)
            {
                SPSO12Log.Debug("SPSO12BackupOption.SPSO12BackupOption() input parameter \"farmObjectIdentifier\" Is null");

                throw new SPSO12InvalidParameterException(
                    "SPSO12BackupOption.SPSO12BackupOption",
                    "farmObjectIdentifier");
            }

            // A non-null identifier is still rejected when it is not GUID-based, so only the GUID
            // form of a farm object reaches the backup.
            if (!farmObjectIdentifier.IsGUID)
            {
                SPSO12Log.Debug("SPSO12BackupOption.SPSO12BackupOption() input parameter \"farmObjectIdentifier\" farmObjectIdentifier.IsGUID = {0}", farmObjectIdentifier.IsGUID);

                throw new SPSO12InvalidParameterException(
                    "SPSO12BackupOption.SPSO12BackupOption",
                    "farmObjectIdentifier.IsGUID");
            }

            m_FarmObjectIdentifier = farmObjectIdentifier;

            SPSO12Log.Debug("SPSO12BackupOption.SPSO12BackupOption() m_FarmObjectIdentifier.Path = {0}, m_FarmObjectIdentifier.IsGUID = {1}", this.m_FarmObjectIdentifier.Path, this.m_FarmObjectIdentifier.IsGUID);

            // sharedFolderPath
            if (String.IsNullOrEmpty(sharedFolderPath))
            {
                SPSO12Log.Debug("SPSO12BackupOption.SPSO12BackupOption() input parameter \"sharedFolderPath\" Is null or Empty");

                throw new SPSO12InvalidParameterException(
                    "SPSO12BackupOption.SPSO12BackupOption",
                    "sharedFolderPath");
            }

            m_SharedFolderPath = sharedFolderPath;

            // Only one trailing backslash is removed. For example, "D:\Backup\" becomes
            // "D:\Backup", but "D:\Backup\\" keeps one trailing backslash.
            if (m_SharedFolderPath.EndsWith("\\"))
            {
                m_SharedFolderPath = m_SharedFolderPath.Substring(0, m_SharedFolderPath.Length - 1);
            }

            // The stored path is upper-cased, so any later comparison against it must upper-case
            // the other side too or matching paths will differ. ToUpper uses the current culture.
            // Only Windows paths ignore case; elsewhere (Mono) the path is kept as given.
            if (Path.DirectorySeparatorChar == '\\')
                m_SharedFolderPath = m_SharedFolderPath.ToUpper();
            SPSO12Log.Debug("SPSO12BackupOption.SPSO12BackupOption() m_SharedFolderPath = {0}", m_SharedFolderPath);

            // backupMethod
            if (backupMethod != SPSO12BackupMethod.FullBackup && backupMethod != SPSO12BackupMethod.DifferentialBackup)
            {
                SPSO12Log.Debug("SPSO12BackupOption.SPSO12BackupOption() invalid input parameter backupMethod: {0}", backupMethod);

                throw new SPSO12InvalidParameterException(
                    "SPSO12BackupOption.SPSO12BackupOption",
                    "backupMethod");
            }

            m_BackupMethod = backupMethod;

            SPSO12Log.Debug("SPSO12BackupOption.SPSO12BackupOption() m_BackupMethod = {0}", m_BackupMethod);

            // backupThreads
            if (backupThreads <= 0 || backupThreads > 10)
            {
                SPSO12Log.Debug("SPSO12BackupOption.SPSO12BackupOption() invalid input parameter backupThreads: {0}", backupThreads);

                if (backupThreads <= 0)
                {
                    backupThreads = 1;
                }
                else if (backupThreads > 10)
                {
                    backupThreads = 10;
                }
            }

            m_BackupThreads = backupThreads;

            SPSO12Log.Debug("SPSO12BackupOption.SPSO12BackupOption() m_BackupThreads = {0}", m_BackupThreads);

            // isVerbose
            m_IsVerbose = isVerbose;

            SPSO12Log.Debug("SPSO12BackupOption.SPSO12BackupOption() m_IsVerbose = {0}", m_IsVerbose);

            // updateProgress
            if (updateProgress <= 0 || updateProgress > 100)
            {
                SPSO12Log.Debug("SPSO12BackupOption.SPSO12BackupOption() invalid input parameter updateProgress: {0}", updateProgress);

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

            SPSO12Log.Debug("SPSO12BackupOption.SPSO12BackupOption() m_UpdateProgress = {0}", m_UpdateProgress);


            // purgeDataAfterBackup
            m_PurgeDataAfterBackup = purgeDataAfterBackup;

            SPSO12Log.Debug("SPSO12BackupOption.SPSO12BackupOption() m_PurgeDataAfterBackup = {0}", m_PurgeDataAfterBackup);

            // ConfigurationOnly
            m_ConfigurationOnly = ConfigurationOnly;
            SPSO12Log.Debug("SPSO12BackupOption.SPSO12BackupOption() m_ConfigurationOnly = {0}", m_ConfigurationOnly);

            SPSO12Log.Verbose(
                "SPSO12BackupOption.SPSO12BackupOption() Exited");
        }

        // interface ISPSO12BackupOption
        public ISPSO12FarmObjectIdentifier FarmObjectIdentifier
        {
            get
            {
                return m_FarmObjectIdentifier;
            }
        }

        public string SharedFolderPath
        {
            get
            {
                return m_SharedFolderPath;
            }
        }

        public SPSO12BackupMethod BackupMethod
        {
            get
            {
                return m_BackupMethod;
            }
            // Assigns the value without the constructor's check, so this can store a backup method
            // that construction would have rejected.
            set
            {
                m_BackupMethod = value;
            }
        }

        public int BackupThreads
        {
            get
            {
                return m_BackupThreads;
            }
        }

        public bool IsVerbose
        {
            get
            {
                return m_IsVerbose;
            }
        }

        public int UpdateProgress
        {
            get
            {
                return m_UpdateProgress;
            }
        }

        public bool PurgeDataAfterBackup
        {
            get
            {
                return m_PurgeDataAfterBackup;
            }
            // Unlike the other flags, this one can be changed after construction, so a reader can
            // see a value different from the one passed in and logged by the constructor.
            set
            {
                m_PurgeDataAfterBackup = value;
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
