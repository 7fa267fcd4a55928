/*
 * Holds a launcher name that is set once through the internal constructor and read back through
 * LauncherName. The value is stored as given, including null.
 */
namespace ObmeLix.Agent.SPSO12
{
    internal class SPSO12ServiceInfo
    {
        private readonly string m_LauncherName;

        internal SPSO12ServiceInfo(string launcherName)
        {
            SPSO12Log.Verbose("SPSO12ServiceInfo.SPSO12ServiceInfo() Entered");

            m_LauncherName = launcherName;

            SPSO12Log.Verbose("SPSO12ServiceInfo.SPSO12ServiceInfo() Exited");
        }

        internal string LauncherName
        {
            get { return m_LauncherName; }
        }
    }
}
