using System;

namespace EPO.Interfaces.Security
{
    /// <summary>
    /// How a client may log in: LowSecurity allows a login the server does not authenticate
    /// further, Windows logs in as the client's Windows identity (no password).
    /// </summary>
    [Flags]
    public enum EPOLoginFlags
    {
        LowSecurity = 1,
        Windows = 2
    }

    /// <summary>
    /// The credentials a client logs in with.
    /// </summary>
    [Serializable]
    public class UserPasswordHolder
    {
        private readonly string userName;
        private readonly string password;
        private readonly EPOLoginFlags flags;

        public UserPasswordHolder(string userName, string password, EPOLoginFlags flags)
        {
            this.userName = userName;
            this.password = password;
            this.flags = flags;
        }

        public string UserName
        {
            get { return userName; }
        }

        public string Password
        {
            get { return password; }
        }

        public EPOLoginFlags Flags
        {
            get { return flags; }
        }
    }
}
