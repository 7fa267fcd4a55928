using System.ComponentModel;
using EPO.Framework.Objects;
using EPO.Framework.Settings;
using EPO.Framework.Threading;

namespace EPO.Framework.Application
{
    /// <summary>
    /// An application the host program runs: a job built from the framework/application section of
    /// the configuration, whose Run is the program's work.
    /// </summary>
    public abstract class ApplicationBase : Job
    {
        /// <summary>
        /// Whether the application can be set up interactively (the host's /Setup).
        /// </summary>
        public virtual bool SupportsSetup
        {
            get { return false; }
        }

        /// <summary>
        /// Runs the application's own setup; leaving handled false lets the host show its generic
        /// setup form.
        /// </summary>
        public virtual void DoCustomSetup(ref bool handled)
        {
        }
    }

    /// <summary>
    /// An application that runs without a service: started, does its work and ends.
    /// </summary>
    public abstract class ConsoleApplication : ApplicationBase
    {
    }

    /// <summary>
    /// How the host program was started.
    /// </summary>
    public enum ServiceRunningMode
    {
        Service,
        CommandLineRun,
        Setup,
        Installing,
        UnInstalling,
        StartingService,
        StoppingService,
        CustomCommand
    }

    /// <summary>
    /// An application that runs as a (Windows) service until it is asked to quit.
    /// </summary>
    public abstract class ServiceApplication : ApplicationBase
    {
        private static ServiceRunningMode runningMode = ServiceRunningMode.Service;

        public static ServiceRunningMode RunningMode
        {
            get { return runningMode; }
            set { runningMode = value; }
        }

        /// <summary>
        /// The service's name: the application's short type name.
        /// </summary>
        public virtual string ServiceName
        {
            get { return ShortTypeNameAttribute.GetShortOrLongNameFor(GetType()); }
        }

        /// <summary>
        /// The application's Description attribute, else the service name.
        /// </summary>
        public virtual string ServiceDescription
        {
            get
            {
                foreach (DescriptionAttribute da in GetType().GetCustomAttributes(typeof(DescriptionAttribute), true))
                {
                    return da.Description;
                }
                return ServiceName;
            }
        }

        public virtual string ServiceComment
        {
            get { return null; }
        }

        public virtual string[] DependsOnServices
        {
            get { return new string[0]; }
        }

        /// <summary>
        /// Called when the settings have changed, with handled set; an application that cannot take
        /// the change while running sets it false to be restarted.
        /// </summary>
        public virtual void SettingsHaveChanged(SettingsVersion newSettings, ref bool handled)
        {
        }
    }
}
