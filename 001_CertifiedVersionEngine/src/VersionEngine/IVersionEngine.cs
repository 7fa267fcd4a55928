/*
 * Declares how to load operating system and database server versions and their workflows.
 */
using CertifiedVersionEngine.DataModel;
using CertifiedVersionEngine.DataModel.Enums;

namespace CertifiedVersionEngine.VersionEngine
{
    public interface IVersionEngine
    {
        public OperatingSystem LoadOperatingSystemVersion();

        public OperatingSystemWorkflow LoadOperatingSystemWorkflow();

        public DatabaseServerWorkflow LoadDatabaseServerWorkflow(string databaseServerWorkflow);

        /// <summary>
        /// Needs the workflow object returned by LoadDatabaseServerWorkflow, plus a version string,
        /// so that call comes first.
        /// </summary>
        public Database LoadDatabaseServerVersion(DatabaseServerWorkflow databaseServerWorkflow, string version);
    }
}
