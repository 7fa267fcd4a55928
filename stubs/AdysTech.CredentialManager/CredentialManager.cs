// Stand-in for AdysTech.CredentialManager (the Windows credential store wrapper), which no package
// serves. The store is kept in memory for this process; a target never saved there is not found.
using System.Collections.Generic;

namespace AdysTech.CredentialManager
{
    public enum CredentialType
    {
        Generic = 1,
        Windows = 2
    }

    public interface ICredential
    {
        string TargetName { get; }
        string UserName { get; }
        string CredentialBlob { get; }
    }

    public static class CredentialManager
    {
        private static readonly Dictionary<(string, CredentialType), ICredential> Store = new Dictionary<(string, CredentialType), ICredential>();

        /// <summary>Returns null when no credential of that type is stored for the target.</summary>
        public static ICredential GetICredential(string target, CredentialType type = CredentialType.Generic)
        {
            lock (Store)
            {
                return Store.TryGetValue((target, type), out var credential) ? credential : null;
            }
        }
    }
}
