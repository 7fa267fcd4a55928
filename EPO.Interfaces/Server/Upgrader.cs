using System.Collections.Generic;

namespace EPO.Interfaces.Server
{
    /// <summary>
    /// One step of a module's database install or upgrade; <see cref="Revision"/> is the module
    /// revision reached once it has run.
    /// </summary>
    public abstract class UpgradeStep
    {
        private readonly int revision;

        protected UpgradeStep(int revision)
        {
            this.revision = revision;
        }

        public int Revision
        {
            get { return revision; }
        }

        public abstract void Upgrade();
    }

    /// <summary>
    /// The install and upgrade steps of a module's database part. A module not yet installed runs
    /// its install steps; an installed one runs the upgrade steps above its stored revision.
    /// Modules run in ascending <see cref="InstallOrder"/>.
    /// </summary>
    public abstract class Upgrader
    {
        public abstract ICollection<UpgradeStep> GetInstallSteps();

        public abstract ICollection<UpgradeStep> GetUpgradeSteps();

        public abstract string ModuleName { get; }

        public virtual int InstallOrder
        {
            get { return 0; }
        }
    }
}
