/*
 * Hosts a framework application as a Windows service or as a console process, and parses the
 * command line that installs, uninstalls, starts, stops, sends custom commands to, sets up or
 * debug-runs that service. The application object is created lazily by GetApplication from
 * configuration, cached under lockObject, and cleared through DestroyedApplication. DoRealRun
 * starts it, TestRunning polls it and performs restarts, and DoRealStop shuts it down together
 * with all jobs. A restart is requested by raising shouldRestart, which settings changes, custom
 * command 128 and a 'restart' console line all do; TestRunning consumes the flag unless DoRealStop
 * has set forceTerminate. Main dispatches on the first argument, and in debug mode it drives the
 * same DoRealRun, TestRunning and DoRealStop sequence from the console.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.IO;
using System.Reflection;
using System.ServiceProcess;
using System.Threading;
using EPO.Framework;
using EPO.Framework.Application;
using EPO.Framework.Console;
using EPO.Framework.Log;
using EPO.Framework.OperatingSystem;
using EPO.Framework.Settings;
using ApplicationException=System.ApplicationException;
using Environment=System.Environment;
using FrameworkApp=EPO.Framework.Configuration.Application;
using Console=System.Console;
using EPO.Framework.Objects;
using EPO.Framework.Threading;
using EPO.Framework.Configuration;
using SellaTia.Setup;

namespace SellaTia
{
    /// <summary>
    /// Static host for one application object at a time: all state lives in static fields, so every
    /// caller in the process shares the same cached and running application.
    /// </summary>
    public class App
    {
        #region private vars

        /// <summary>
        /// Set once 'Service - Stopped!' has been logged, so that TestRunning and DoRealStop, which
        /// can both reach the end of a run, log it only once; DoRealRun clears it for each new
        /// start.
        /// </summary>
        private static bool stoppedLogged = false;

        /// <summary>
        /// Guards cachedApplication, runningApplication and forceTerminate. C# locks are reentrant,
        /// so TestRunning may call DoRealRun and DestroyedApplication while already holding it.
        /// </summary>
        private static object lockObject = new object();
        /// <summary>
        /// Application object built lazily by GetApplication(true); it also answers the service
        /// name and description queries, so those properties may create it before any run.
        /// </summary>
        private static ApplicationBase cachedApplication = null;

        /// <summary>
        /// Restart request raised by the settings monitor, the console 'restart' line and custom
        /// command 128; TestRunning consumes it, and CreateApplication clears it whenever a new
        /// application object is made.
        /// </summary>
        private static bool shouldRestart = false;
        /// <summary>
        /// Created by the static initializer, so its constructor registers it with SettingsManager
        /// as soon as App is first used, before any application exists.
        /// </summary>
        private static readonly SettingsMonitorForServices settingsMonitorForServices = new SettingsMonitorForServices();

        /// <summary>
        /// Application that DoRealRun started successfully; TestRunning polls only this one, and
        /// null means nothing is running.
        /// </summary>
        private static ApplicationBase runningApplication = null;
        /// <summary>
        /// Raised by DoRealStop so that a pending restart request is no longer acted on by
        /// TestRunning; nothing in this class clears it again.
        /// </summary>
        private static bool forceTerminate = false;


        /// <summary>
        /// Forwards settings changes to the current service application and turns any change that
        /// application cannot absorb into a restart request.
        /// </summary>
        private class SettingsMonitorForServices : IHandleSettingsChange
        {
            /// <summary>
            /// Target of forwarded changes; null when the current application is not a
            /// ServiceApplication, because Attach receives the result of an 'as' cast.
            /// </summary>
            private ServiceApplication serviceApp = null;

            public SettingsMonitorForServices()
            {
                SettingsManager.AddSettingsChangeHandler(this);
            }

            public void Attach(ServiceApplication serviceApp)
            {
                lock (this)
                {
                    this.serviceApp = serviceApp;
                }
            }

            public void Detach()
            {
                lock (this)
                {
                    serviceApp = null;
                }
            }

            /// <summary>
            /// Copies the target under the lock but calls it outside the lock, so a slow handler
            /// does not block Attach or Detach. The application is called with handled set to true
            /// and clears it when it cannot apply the new settings in place; that case, or any
            /// exception, sets shouldRestart, which the next TestRunning call acts on.
            /// </summary>
            public void SettingsUpdate(SettingsVersion newSettings)
            {
                ServiceApplication serviceApp;
                lock (this)
                {
                    serviceApp = this.serviceApp;
                }

                if (serviceApp != null)
                {
                    try
                    {
                        bool handled = true;
                        serviceApp.SettingsHaveChanged(newSettings, ref handled);

                        if (!handled)
                        {
                            shouldRestart = true;
                        }
                    }
                    catch
                    {
                        // A failing handler is treated like an unhandled change: the exception is
                        // dropped and a full restart is requested instead.
                        shouldRestart = true;
                    }
                }
            }
        }

        /// <summary>
        /// Polls the process list until no process other than this one has the same name, for up to
        /// 30 seconds in 250 ms steps (at most 120 polls). The result is true when none is left or
        /// no name can be found, and false on timeout or when the job is asked to quit.
        /// </summary>
        private class WaitTillNoOtherProcessesLeftJob : BackgroundJob
        {
            protected override object  Run()
            {
                int timeOut = 30000;

                // The name is first taken from the process list entry with this process id;
                // EPOApp.ProcessName is the fallback when no entry matches.
                int currentProcessId = EPOApp.OSServices.CurrentProcessId;
                string processName = EPOApp.ProcessName;

                foreach (ProcessInfo pi in EPOApp.OSServices.GetAllProcesses())
                {
                    if (pi.Id == currentProcessId)
                    {
                        processName = pi.ProcessName;
                        break;
                    }
                }

                // Without any name to compare there is nothing to wait for, so success is reported
                // at once.
                if (processName == null)
                {
                    return true;
                }

                // On Windows the own name is lowercased here and each candidate is lowercased
                // before comparing, giving a case-insensitive match; elsewhere names are compared
                // exactly with object.Equals, which also copes with a null candidate name.
                bool toLower = !OSServices.IsWindows;
                if (!toLower)
                {
                    processName = processName.ToLower(System.Globalization.CultureInfo.InvariantCulture);
                }

                while (timeOut > 0)
                {
                    bool found = false;
                    foreach (ProcessInfo pi in EPOApp.OSServices.GetAllProcesses())
                    {
                        // The own process is skipped so that only other instances keep the wait
                        // going.
                        if (pi.Id != currentProcessId)
                        {
                            if (toLower)
                            {
                                if (object.Equals(pi.ProcessName, processName))
                                {
                                    found = true;
                                    break;
                                }
                            }
                            else
                            {
                                string localProcessName = pi.ProcessName;
                                if (localProcessName != null)
                                {
                                    localProcessName = localProcessName.ToLower(System.Globalization.CultureInfo.InvariantCulture);
                                    if (localProcessName == processName)
                                    {
                                        found = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    if (!found)
                    {
                        return true;
                    }

                    // WaitOne returns true when the job is asked to quit, which ends the wait
                    // early with a false result; otherwise it simply sleeps 250 ms before the next
                    // poll.
                    if (this.QuitWaitHandle.WaitOne(250, false))
                    {
                        break;
                    }
                    // The timeout counts only these sleeps, not the time spent listing processes.
                    timeOut -= 250;
                }

                return false;
            }
        }

        /// <summary>
        /// Console reader for debug mode: a line reading 'restart' in any case and with surrounding
        /// blanks raises shouldRestart and keeps reading, while any other line or the end of input
        /// (null from ReadLine) finishes the job, which Main takes as the signal to stop.
        /// </summary>
        private class WaitForReturnJob : BackgroundJob
        {
            protected override object  Run()
            {
                while (true)
                {
                    string command = Console.ReadLine();

                    if (command == null)
                    {
                        break;
                    }

                    if (command.ToLower().Trim() == "restart")
                    {
                        shouldRestart = true;
                    }
                    else
                    {
                        break;
                    }
                }

                return null;
            }
        }

        #endregion // private vars

        #region public string ServiceName

        /// <summary>
        /// Arguments and mode of the last successful DoRealRun, kept so that TestRunning can start
        /// a replacement with the same inputs after a restart.
        /// </summary>
        private static string[] startedWithArgs;
        private static bool startedInDebugMode;
        /// <summary>
        /// The name of the service
        /// </summary>
        public static string ServiceName
        {
            // Falls back to the short or long type name of the application class when the
            // application is not a ServiceApplication, and returns null when no application object
            // can be created. Reading this property creates the application if needed.
            get
            {
                ApplicationBase application = GetApplication(true);

                ServiceApplication sa = application as ServiceApplication;
                if (sa != null)
                {
                    return sa.ServiceName;
                }
                else
                {
                    using (LogHolder lh = new LogHolder(typeof(App)))
                    {
                        lh.LogD("Searching service name for non service application");

                        if (application == null)
                        {
                            lh.LogE("No application object found!!!");
                            return null;
                        }

                        string serviceName = ShortTypeNameAttribute.GetShortOrLongNameFor(application.GetType());
                        lh.LogD("Service name is {0}", serviceName);
                        return serviceName;
                    }
                }
            }
        }

        #endregion // public static string ServiceName

        #region public string ServiceDescription

        /// <summary>
        /// The description of the service
        /// </summary>
        public static string ServiceDescription
        {
            get
            {
                ApplicationBase application = GetApplication(true);

                ServiceApplication sa = application as ServiceApplication;
                if (sa != null)
                {
                    return sa.ServiceDescription;
                }
                else
                {
                    using (LogHolder lh = new LogHolder(typeof(App)))
                    {
                        lh.LogD("Searching service description for non service application");

                        if (application == null)
                        {
                            lh.LogE("No application object found!!!");
                            return null;
                        }

                        string description = null;
                        // For non-service applications only the first DescriptionAttribute
                        // declared directly on the type is used (inherit is false); when there is
                        // none, the service name is reused, so the result is null only when the
                        // application itself is missing.
                        foreach (System.ComponentModel.DescriptionAttribute da in application.GetType().GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false))
                        {
                            description = da.Description;
                            break;
                        }

                        if (description == null)
                        {
                            lh.LogD("Copying service name as description");
                            description = ServiceName;
                        }

                        lh.LogD("Service description is {0}", description);
                        return description;
                    }
                }
            }
        }

        #endregion // public static string ServiceDescription

        #region public string ServiceComment

        /// <summary>
        /// The comment associated with the service
        /// </summary>
        public static string ServiceComment
        {
            // Only service applications supply a comment; for any other application, or none at
            // all, the result is null.
            get
            {
                ApplicationBase application = GetApplication(true);

                ServiceApplication sa = application as ServiceApplication;
                if (sa != null)
                {
                    return sa.ServiceComment;
                }

                return null;
            }
        }

        #endregion // public static string ServiceComment

        #region public string[] ServicesDependedOn

        /// <summary>
        /// The services this service is depended on
        /// </summary>
        public static string[] ServicesDependedOn
        {
            get
            {
                ApplicationBase application = GetApplication(true);

                ServiceApplication sa = application as ServiceApplication;
                if (sa != null)
                {
                    return sa.DependsOnServices;
                }

                // Non-service applications depend on no services, so an empty array is returned
                // instead of null.
                return new string[0];
            }
        }

        #endregion // public static string[] ServicesDependedOn

        #region public bool StoppedLogged

        public static bool StoppedLogged
        {
            get
            {
                return stoppedLogged;
            }
            set
            {
                stoppedLogged = value;
            }
        }

        #endregion // public static bool StoppedLogged

        #region private ApplicationBase GetApplication(bool createIfNull)

        /// <summary>
        /// Single access point to the cached application, taken under lockObject so concurrent
        /// callers cannot build two. With createIfNull false it only reports what exists, which
        /// DoRealStop relies on to avoid creating an application just to stop it.
        /// </summary>
        private static ApplicationBase GetApplication(bool createIfNull)
        {
            lock (lockObject)
            {
                if (cachedApplication == null && createIfNull)
                {
                    cachedApplication = CreateApplication();
                }

                return cachedApplication;
            }
        }

        #endregion private static ApplicationBase GetApplication(bool createIfNull)

        #region private static ApplicationBase CreateApplication()

        /// <summary>
        /// Builds a new application object, first from the framework's configuration and, if that
        /// yields nothing, from the XML file next to this assembly. It returns null when both
        /// sources fail; exceptions are logged and rethrown.
        /// </summary>
        private static ApplicationBase CreateApplication()
        {
            using (LogHolder lh = new LogHolder(typeof(App)))
            {
                lh.LogD("Creating application class...");
                try
                {
                    // A new object starts with no pending restart and no attached settings target,
                    // so a request left over from the previous application is dropped.
                    shouldRestart = false;
                    settingsMonitorForServices.Detach();

                    lh.LogD("Retrieving application object...");
                    ApplicationBase application = FrameworkApp.CreateApplication();

                    // Attach receives null for non-service applications, which leaves the monitor
                    // detached.
                    settingsMonitorForServices.Attach(application as ServiceApplication);

                    if (application == null)
                    {
                        // The fallback configuration is the assembly path plus '.config'; for
                        // example an assembly at C:\Svc\SellaTia.exe is read from
                        // C:\Svc\SellaTia.exe.config.
                        string origConfigFile = typeof(App).Assembly.Location;
                        string configFile = typeof(App).Assembly.Location + ".config";

                        // The location may be a file URL; when UnWrapFileUrl returns a plain path
                        // it replaces the original, and a null result keeps the path as built.
                        string unwrappedFile = OSServices.Instance.UnWrapFileUrl(configFile);
                        if (unwrappedFile != null)
                        {
                            configFile = unwrappedFile;
                        }

                        if (File.Exists(configFile))
                        {
                            lh.LogI("No application object found in <app>.exe.config!!! trying {0}", configFile);

                            System.Xml.XmlDocument document = new System.Xml.XmlDocument();
                            document.Load(configFile);

                            // The application definition is expected at framework/application
                            // beneath the root element of that file.
                            System.Xml.XmlElement element = document.DocumentElement.SelectSingleNode("framework/application") as System.Xml.XmlElement;

                            // Derives the application name from the assembly path: a trailing
                            // '.exe' is removed and everything up to the last ':', '/' or '\' is
                            // cut off, so C:\Svc\SellaTia.exe becomes SellaTia.
                            string applicationName = origConfigFile;
                            if (applicationName.EndsWith(".exe"))
                            {
                                applicationName = applicationName.Substring(0, applicationName.Length - ".exe".Length);
                            }
                            int indexOfNameStart = applicationName.LastIndexOfAny(new char[] { ':', '/', '\\' });
                            if (indexOfNameStart >= 0)
                            {
                                applicationName = applicationName.Substring(indexOfNameStart + 1);
                            }

                            ApplicationConfiguration applicationConfiguration = ApplicationConfiguration.CreateFromXml(element, applicationName);
                            application = applicationConfiguration.CreateApplication();

                            settingsMonitorForServices.Attach(application as ServiceApplication);
                        }

                        // Still null when the config file is absent or describes no application;
                        // callers then receive null rather than an exception.
                        if (application == null)
                        {
                            lh.LogE("No application object found!!!");
                            return null;
                        }
                    }

                    lh.LogD("Retrieved application object");
                    return application;
                }
                catch (Exception e)
                {
                    // The log records the inner exception of a TargetInvocationException, but the
                    // bare throw rethrows the original caught exception unchanged to the caller;
                    // the same pattern recurs in the methods below.
                    if (e is TargetInvocationException && (e.InnerException != null))
                    {
                        e = ((TargetInvocationException)e).InnerException;
                    }

                    lh.LogE(e);
                    throw;
                }
            }
        }
        #endregion private static ApplicationBase CreateApplication()

        #region private static void DestroyedApplication(ApplicationBase application)

        /// <summary>
        /// Forgets an application that has ended: each cache slot is cleared only if it still
        /// refers to this very object, so a newer application stored by a restart is left in place.
        /// </summary>
        private static void DestroyedApplication(ApplicationBase application)
        {
            lock (lockObject)
            {
                if (application == cachedApplication)
                {
                    cachedApplication = null;
                }
                if (application == runningApplication)
                {
                    runningApplication = null;
                }
            }
        }

        #endregion // private static void DestroyedApplication(ApplicationBase application)

        #region public static void DoRealRun(bool debug, string[] args)

        /// <summary>
        /// Starts the cached application with the given arguments while holding lockObject. A
        /// previous application object must finish within 5 seconds or an exception is raised; an
        /// application that ends within 3 seconds of starting counts as a failed start and its
        /// result is fetched so its error surfaces; otherwise it becomes runningApplication.
        /// </summary>
        public static void DoRealRun(bool debug, string[] args)
        {
            // Reset so that the stop of this run gets logged again.
            StoppedLogged = false;

            using (LogHolder lh = new LogHolder(typeof(App)))
            {
                if (debug)
                {
                    EPOApp.LogI("Service - Starting in debug mode...");
                }
                else
                {
                    EPOApp.LogI("Service - Starting...");
                }

                lh.LogD("Creating application class...");
                try
                {
                    lock (lockObject)
                    {
                        ApplicationBase application = GetApplication(true);
                        if (application != null)
                        {
                            if (!application.Join(5000))
                            {
                                throw new System.ApplicationException(string.Format("Application {0} is still running", ShortTypeNameAttribute.GetShortOrLongNameFor(application.GetType())));
                            }
                        }

                        // Only non-debug runs change the working directory to the application
                        // root; a failure is logged and the start continues.
                        if (!debug)
                        {
                            string path = EPOApp.ApplicationRootPath;

                            lh.LogD("Changing to path {0}", path);
                            try
                            {
                                Environment.CurrentDirectory = path;
                            }
                            catch (Exception e)
                            {
                                if (e is TargetInvocationException && (e.InnerException != null))
                                {
                                    e = ((TargetInvocationException)e).InnerException;
                                }

                                lh.LogE("Unable to change to path {0}: {1}", path, e);
                            }
                        }

                        // keep a copy for the restarting part
                        object[] clonedArgs = new object[args.Length];
                        Array.Copy(args, clonedArgs, args.Length);

                        application.Start(args);

                        // Join(3000) returning true means the application has already finished
                        // after at most 3 seconds, so GetResult(true) is called to let the caller
                        // see why, and the method returns without recording it as running.
                        if (application.Join(3000))
                        {
                            lh.LogE("It quit on us imediately...");
                            application.GetResult(true); //force exception
                            return;
                        }

                        lh.LogD("We seem to be running...");
                        // Recorded only after the 3-second check passes; args is cloned so later
                        // changes to the caller's array do not affect a restart.
                        startedInDebugMode = debug;
                        startedWithArgs = (string[])args.Clone();
                        runningApplication = application;
                    }
                }
                catch (Exception e)
                {
                    if (e is TargetInvocationException && (e.InnerException != null))
                    {
                        e = ((TargetInvocationException)e).InnerException;
                    }

                    lh.LogE(e);
                    throw;
                }
            }
        }

        #endregion // public static void DoRealRun(bool debug, string[] args)

        #region public static void DoCustomCommand(int command)

        /// <summary>
        /// Handles a numeric custom command. Only 128 has a meaning here: it raises shouldRestart,
        /// and the next TestRunning call performs the restart. Any other number is logged and
        /// otherwise ignored.
        /// </summary>
        public static void DoCustomCommand(int command)
        {
            using (LogHolder lh = new LogHolder(typeof(App)))
            {
                lh.LogI("Received custom command {0}", command);

                switch (command)
                {
                    case 128:
                        {
                            lh.LogI("Command 128 -> force restart");
                            shouldRestart = true;
                        }
                        break;
                }
            }
        }

        #endregion // public static void DoCustomCommand(int command)

        #region public static bool TestRunning()

        /// <summary>
        /// Test if it is still running. If it terminated we return false. The Exception of a previously
        /// terminated application would have been returned by <see cref="EPO.Framework.Application.ApplicationBase.DoRun"/>.
        /// </summary>
        /// <returns>true if it is still running</returns>
        public static bool TestRunning()
        {
            using (LogHolder lh = new LogHolder(typeof(App)))
            {
                try
                {
                    // The whole check runs under lockObject, so a concurrent DoRealStop or
                    // DoRealRun waits until a restart has completed.
                    lock (lockObject)
                    {
                        ApplicationBase application = runningApplication;
                        if (application != null)
                        {
                            // A restart only happens while DoRealStop has not set forceTerminate,
                            // so a stop in progress is never turned into a restart.
                            if (shouldRestart && !forceTerminate)
                            {
                                lh.LogI("We should restart... shutting down existing service");
                                // A graceful quit comes first with a 30-second limit; after that
                                // the application is aborted and then joined without a limit.
                                application.AskToQuit();
                                if (!application.Join(30000))
                                {
                                    application.Abort();
                                    application.Join();
                                }
                                // Clearing both caches makes GetApplication(true) inside DoRealRun
                                // build a brand-new application object through CreateApplication
                                // instead of reusing the old one.
                                DestroyedApplication(application);
                                application = null;
                                runningApplication = null;

                                lh.LogI("Now restarting service...");
                                shouldRestart = false;
                                GC.Collect(GC.MaxGeneration);

                                // Runs with the arguments and mode of the last successful start;
                                // if the new application fails, DoRealRun throws and the catch
                                // below logs and rethrows it.
                                DoRealRun(startedInDebugMode, startedWithArgs);
                                application = runningApplication;
                            }
                        }

                        // Null here when nothing was started, or when a restarted application
                        // ended within its first 3 seconds without throwing.
                        if (application == null)
                        {
                            lh.LogI("The application is not running");
                            return false;
                        }
                        else if (!application.Join(0))
                        {
                            // Join(0) checks for completion without waiting, so an unfinished
                            // application is reported as still running.
                            return true;
                        }
                        else
                        {
                            // done
                            lh.LogI("The application was terminated...");
                            GC.Collect(GC.MaxGeneration);

                            try
                            {
                                // Results are compared by their text, so both the number 0 and the
                                // string '0' count as a normal exit and are logged at debug level;
                                // anything else, including null, is logged as an error.
                                object result = application.GetResult(true);
                                if (result != null)
                                {
                                    if (result.ToString() == "0")
                                    {
                                        lh.LogD("It returned {0}", result);
                                    }
                                    else
                                    {
                                        lh.LogE("It returned {0}", result);
                                    }
                                }
                                else
                                {
                                    lh.LogE("It returned null");
                                }
                            }
                            finally
                            {
                                // Cleared even when GetResult throws, so the next call reports the
                                // application as not running instead of retrieving the same
                                // failure again.
                                DestroyedApplication(application);
                            }

                            if (!StoppedLogged)
                            {
                                EPOApp.LogI("Service - Stopped!");
                                StoppedLogged = true;
                            }

                            return false;
                        }
                    }
                }
                catch (Exception e)
                {
                    lh.LogD("Testing if the application is still running...");

                    if (e is TargetInvocationException && (e.InnerException != null))
                    {
                        e = ((TargetInvocationException)e).InnerException;
                    }

                    lh.LogE(e);
                    throw;
                }
            }
        }

        #endregion public static bool TestRunning()

        #region public static int DoRealStop()

        /// <summary>
        /// Stops whatever application is cached and returns its exit code: 1 when there is no
        /// application, the result converted with Convert.ToInt32 when there is one (for example
        /// the string '3' gives 3), and 0 when the result is null.
        /// </summary>
        public static int DoRealStop()
        {
            using (LogHolder lh = new LogHolder(typeof(App)))
            {
                EPOApp.LogI("Service - Stopping...");

                lh.LogD("Stopping application object...");
                try
                {
                    // createIfNull is false so a stop never builds an application; forceTerminate
                    // is then raised under the lock to block any restart by TestRunning.
                    ApplicationBase application = GetApplication(false);
                    lock (lockObject)
                    {
                        forceTerminate = true;
                    }
                    if (application == null)
                    {
                        lh.LogI("Application object was already gone...");
                        return 1;
                    }
                    else
                    {
                        lh.LogD("Ask the application to quit...");
                        // The application, every background job and every listed job are asked to
                        // quit before waiting, so helpers shut down alongside it; the application
                        // then gets 25 seconds before it is aborted.
                        application.AskToQuit();
                        BackgroundJob.AskAllBackgroundJobsToQuit();
                        foreach (Job job in Job.GetAllJobs())
                        {
                            job.AskToQuit();
                        }

                        if (!application.Join(25000))
                        {
                            // no quit, simply abort
                            lh.LogE("It did not stop, abort the application...");
                            // After an abort the caches are cleared at once; GetResult below still
                            // reports the aborted application's outcome.
                            application.Abort();
                            DestroyedApplication(application);
                        }

                        try
                        {
                            object result = application.GetResult(true);
                            if (result != null)
                            {
                                if (result.ToString() == "0")
                                {
                                    lh.LogD("It returned {0}", result);
                                }
                                else
                                {
                                    lh.LogE("It returned {0}", result);
                                }

                                if (!StoppedLogged)
                                {
                                    EPOApp.LogI("Service - Stopped!");
                                    StoppedLogged = true;
                                }

                                // The finally block below still runs before this value is
                                // returned, aborting remaining jobs and clearing the caches.
                                return Convert.ToInt32(result);
                            }
                            else
                            {
                                lh.LogE("It returned null");
                            }
                        }
                        finally
                        {
                            // Jobs still alive after the quit request are aborted here, except
                            // application objects, which were already asked to quit and joined or
                            // aborted above.
                            foreach (Job job in Job.GetAllJobs())
                            {
                                if (job is ApplicationBase)
                                {
                                    // should have been terminated
                                    continue;
                                }

                                job.Abort();
                            }
                            BackgroundJob.AskAllBackgroundJobsToQuit();
                            DestroyedApplication(application);

                            if (!StoppedLogged)
                            {
                                EPOApp.LogI("Service - Stopped!");
                                StoppedLogged = true;
                            }
                        }

                        return 0;
                    }
                }
                catch (Exception e)
                {
                    if (e is TargetInvocationException && (e.InnerException != null))
                    {
                        e = ((TargetInvocationException)e).InnerException;
                    }

                    lh.LogE(e);
                    throw;
                }
            }
        }

        #endregion // public static int DoRealStop()

        #region private static TransactedInstaller CreateInstaller()

        /// <summary>
        /// Builds a transacted installer around ProjectInstaller, pointing it at this assembly
        /// through the '/assemblypath=&lt;location&gt;' context parameter and logging to a file
        /// next to it with the '.InstallLog' extension, so SellaTia.exe logs to
        /// SellaTia.InstallLog.
        /// </summary>
        private static TransactedInstaller CreateInstaller()
        {
            TransactedInstaller ti = new TransactedInstaller();
            ProjectInstaller pi = new ProjectInstaller();
            ti.Installers.Add(pi);

            string path = typeof(App).Assembly.Location;
            string arg = string.Format("/assemblypath={0}", path);
            string[] args = new string[1] { arg };
            string logfile = Path.ChangeExtension(path, ".InstallLog");

            // When the log file already exists, an empty line is appended up to 20 times, waiting
            // 100 ms after each IOException (about 2 seconds at most); any other exception ends
            // the attempts at once, and the installer is built either way.
            if (File.Exists(logfile))
            {
                for (int i = 0; i < 20; )
                {
                    try
                    {
                        // The counter is advanced inside the try so that each failed attempt also
                        // counts toward the limit of 20.
                        ++i;
                        using (StreamWriter sw = new StreamWriter(logfile, true)) // try to append
                        {
                            sw.WriteLine();
                        }
                        break;
                    }
                    catch (IOException)
                    {
                        System.Threading.Thread.Sleep(100);
                    }
                    catch (Exception)
                    {
                        break;
                    }
                }
            }

            InstallContext ctx = new InstallContext(logfile, args);
            ti.Context = ctx;

            return ti;
        }

        #endregion


        /// <summary>
        /// Normalizes a command-line switch: it uppercases and trims it and turns a leading '-'
        /// into '/', so ' -install' becomes '/INSTALL'; arguments without a leading sign keep no
        /// sign.
        /// </summary>
        private static string NiceUpperArg(string s)
        {
            s = s.ToUpper().Trim();
            if (s.StartsWith("-"))
            {
                s = "/" + s.Substring(1);
            }
            return s;
        }

        /// <summary>
        /// Installs the service
        /// </summary>
        /// <param name="soft"></param>
        private static void InstallService(bool soft)
        {
            // RunningMode is set before anything else; reading ServiceName next may create the
            // application object.
            ServiceApplication.RunningMode = ServiceRunningMode.Installing;
            using (UsingForeColor normal = new EPO.Framework.Console.UsingForeColor(ConsoleColor.Green))
            {
                Output.WriteLine("Installing service {0} on {1}...", ServiceName, Environment.MachineName);
            }

            try
            {
                // Install runs inside a transaction: on failure Rollback is attempted with the
                // same state table, its own exceptions are ignored, and the original install
                // exception is rethrown.
                using (TransactedInstaller trans = CreateInstaller())
                {
                    Hashtable serviceState = new Hashtable();

                    // Install using System.Configuration
                    try
                    {
                        trans.Install(serviceState);
                    }
                    catch
                    {
                        try
                        {
                            trans.Rollback(serviceState);
                        }
                        catch
                        {
                        }
                        throw;
                    }
                }
                EPOApp.LogI("Service - Installation completed");
            }
            catch (Exception e)
            {
                // The Win32 error may be the exception itself or its inner exception. In soft mode
                // error 1073, logged as the service already existing, ends the install quietly;
                // every other failure, and any failure without soft, is rethrown.
                System.ComponentModel.Win32Exception ex = e as System.ComponentModel.Win32Exception;
                if (ex == null)
                {
                    ex = e.InnerException as System.ComponentModel.Win32Exception;
                }
                if (soft)
                {
                    if ((ex != null) && (ex.NativeErrorCode == 1073))
                    {
                        EPOApp.LogI("Service - Installation stopped because the service already exists");
                        return;
                    }
                }

                throw;
            }
        }

        /// <summary>
        /// Uninstalls through the same transacted installer with no saved state. Error 1060,
        /// treated as 'not installed', counts as success; other failures roll back, ignoring
        /// rollback errors, and rethrow. Only the inner exception is checked for a Win32 error.
        /// </summary>
        private static void UnInstallService()
        {
            ServiceApplication.RunningMode = ServiceRunningMode.UnInstalling;
            using (UsingForeColor normal = new EPO.Framework.Console.UsingForeColor(ConsoleColor.Green))
            {
                Output.WriteLine("Uninstalling service {0} on {1}...", ServiceName, Environment.MachineName);
            }

            using (TransactedInstaller trans = CreateInstaller())
            {
                Hashtable serviceState = null;
                try
                {
                    trans.Uninstall(serviceState);
                }
                catch (Exception e)
                {
                    System.ComponentModel.Win32Exception ex = e.InnerException as System.ComponentModel.Win32Exception;
                    if (ex != null)
                    {
                        if (ex.NativeErrorCode == 1060)
                        {
                            // not installed
                            EPOApp.LogI("Service was not installed, so no uninstall needed");
                        }
                        else
                        {
                            try
                            {
                                trans.Rollback(serviceState);
                            }
                            catch
                            {
                            }
                            throw;
                        }
                    }
                    else
                    {
                        try
                        {
                            trans.Rollback(serviceState);
                        }
                        catch
                        {
                        }
                        throw;
                    }
                }
            }
            EPOApp.LogI("Service - Uninstall completed");
        }

        /// <summary>
        /// Stops a service through the service control manager and waits up to 2 minutes for it to
        /// report Stopped. A null, empty or '.' name means this application's own service name, and
        /// a null or empty machine means '.', the local machine, which the output shows under its
        /// real name.
        /// </summary>
        private static void StopService(string serviceName, string machine)
        {
            ServiceApplication.RunningMode = ServiceRunningMode.StoppingService;
            if (serviceName == null || serviceName == "" || serviceName == ".")
            {
                serviceName = App.ServiceName;
            }
            if (machine == null || machine == "")
            {
                machine = ".";
            }
            string realMachine = (machine == ".") ? Environment.MachineName : machine;
            using (UsingForeColor normal = new EPO.Framework.Console.UsingForeColor(ConsoleColor.Green))
            {
                Output.WriteLine("Stopping service {0} on {1}...", serviceName, realMachine);
            }
            try
            {
                // A fresh controller is used for the wait below; a wait that runs out throws, and
                // that exception is rethrown by the catch because it carries no Win32 inner
                // exception.
                using (ServiceController sc = new ServiceController(serviceName, machine))
                {
                    sc.Stop();
                }
                Output.WriteLine("Sent stop request to service {0} on {1}", serviceName, realMachine);
                Output.WriteLine("Waiting for the service to stop...");
                using (ServiceController sc = new ServiceController(serviceName, machine))
                {
                    sc.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromMinutes(2));
                }

                // string.Compare with true compares the machine names case-insensitively; the
                // process wait below runs only when they differ.
                if (string.Compare(realMachine, Environment.MachineName, true) != 0)
                {
                    // on a remote machine
                    try
                    {
                        Output.WriteLine("Service has stopped, now waiting till the process has exited...");
                        // The job gets 40 seconds after a 250 ms pause, and is asked to quit if it
                        // has not finished; its result and any exception from it are discarded by
                        // the empty catch.
                        WaitTillNoOtherProcessesLeftJob job = new WaitTillNoOtherProcessesLeftJob();
                        job.Start(new object[] { });
                        Thread.Sleep(250);
                        if (job.Join(40000))
                        {
                            job.GetResult(true);
                        }
                        else
                        {
                            job.AskToQuit();
                        }
                    }
                    catch
                    {
                    }
                }
            }
            catch (Exception e)
            {
                // Only the inner exception is checked for a Win32 error; 1060 (not installed) and
                // 1062 (not started) are logged and treated as already stopped, and anything else
                // is rethrown.
                System.ComponentModel.Win32Exception ex = e.InnerException as System.ComponentModel.Win32Exception;
                if ((ex != null) && (ex.NativeErrorCode == 1060))
                {
                    // not installed
                    EPOApp.LogI("Service was not installed, so no stop needed");
                }
                else if ((ex != null) && (ex.NativeErrorCode == 1062))
                {
                    // not started
                    EPOApp.LogI("Service was not started, so no stop needed");
                }
                else
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Sends one custom control code to the service, using the same name and machine defaults
        /// as StopService; failures are not caught here and reach the handler in Main.
        /// </summary>
        private static void CustomCommand(string serviceName, int customCommand, string machine)
        {
            ServiceApplication.RunningMode = ServiceRunningMode.CustomCommand;

            if (serviceName == null || serviceName == "" || serviceName == ".")
            {
                serviceName = App.ServiceName;
            }
            if (machine == null || machine == "")
            {
                machine = ".";
            }
            string realMachine = (machine == ".") ? Environment.MachineName : machine;
            using (UsingForeColor normal = new EPO.Framework.Console.UsingForeColor(ConsoleColor.Green))
            {
                Output.WriteLine("Sending service {0} on {1} custom command {2}...", serviceName, realMachine, customCommand);
            }
            using (ServiceController sc = new ServiceController(serviceName, machine))
            {
                sc.ExecuteCommand(customCommand);
            }
        }

        /// <summary>
        /// Starts a service and polls until it reports Running. Pending start or continue states
        /// are waited out in 1-second steps; any other state throws at once, and a null, empty or
        /// '.' name or machine takes the same defaults as StopService.
        /// </summary>
        private static void StartService(string serviceName, string machine)
        {
            ServiceApplication.RunningMode = ServiceRunningMode.StartingService;

            if (serviceName == null || serviceName == "" || serviceName == ".")
            {
                serviceName = App.ServiceName;
            }
            if (machine == null || machine == "")
            {
                machine = ".";
            }
            try
            {
                string realMachine = (machine == ".") ? Environment.MachineName : machine;
                using (UsingForeColor normal = new EPO.Framework.Console.UsingForeColor(ConsoleColor.Green))
                {
                    Output.WriteLine("Starting service {0} on {1}...", serviceName, realMachine);
                }
                using (ServiceController sc = new ServiceController(serviceName, machine))
                {
                    sc.Start();
                }
                Output.WriteLine("Sent start request to service {0} on {1}", serviceName, realMachine);
                Output.WriteLine("Waiting for the service to be running...");
                using (ServiceController sc = new ServiceController(serviceName, machine))
                {
                    // The counter is decreased before every poll, so a timed-out 1-second wait is
                    // swallowed while it is 0 or more and rethrown once it drops to -1, on the
                    // 121st poll, after roughly two minutes of pending states.
                    int waitForTemporaryStates = 120;
                    while (true)
                    {
                        --waitForTemporaryStates;
                        sc.Refresh();
                        if (sc.Status != ServiceControllerStatus.Running)
                        {
                            if ((sc.Status != ServiceControllerStatus.StartPending) && (sc.Status != ServiceControllerStatus.ContinuePending))
                            {
                                throw new ApplicationException(string.Format("Unable to start service {0} on {1}, it reports status {2}", serviceName, realMachine, sc.Status));
                            }

                            try
                            {
                                sc.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(1));
                                break;
                            }
                            catch
                            {
                                if (waitForTemporaryStates < 0)
                                {
                                    throw;
                                }
                            }
                        }
                        else
                        {
                            break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Error 1056, the already-started case, counts as success; the
                // ApplicationException for an unexpected state has no inner exception and is
                // therefore rethrown.
                System.ComponentModel.Win32Exception ex = e.InnerException as System.ComponentModel.Win32Exception;
                if ((ex != null) && (ex.NativeErrorCode == 1056))
                {
                    // already started
                    EPOApp.LogI("Service was already started, so no start needed");
                }
                else
                {
                    throw;
                }
            }
        }

        #region public static int Main(string[] args)

        /// <summary>
        /// Entry point for every mode: the first argument picks install, uninstall, start, stop,
        /// custom command, help, setup or debug run, and no argument or any unknown one runs as a
        /// real service. It returns 0 on success and 1 when an exception escapes, unless a nonzero
        /// code was already stored.
        /// </summary>
        [MTAThread]
        public static int Main(string[] args)
        {
            ServiceApplication.RunningMode = ServiceRunningMode.CustomCommand;

            #region Switch to right directory

            // Moves to the application root before anything else; a failure is only logged, and
            // errors from that logging are swallowed too, so startup does not stop here.
            string path = null;
            try
            {
                path = EPOApp.ApplicationRootPath;
                Directory.SetCurrentDirectory(path);
                EPOApp.LogD("Current directory is {0}", Directory.GetCurrentDirectory());
            }
            catch (Exception e)
            {
                try
                {
                    EPOApp.LogE("Unable to change the directory to {0}: {1}", path, e);
                    EPOApp.LogE("The current directory remains {0}", Directory.GetCurrentDirectory());
                }
                catch
                {
                }
            }

            #endregion Switch to right directory

            int returnValue = 0;
            int customCommand = 0;
            try
            {
                ServiceRunningMode runningMode;
                // Matching uses NiceUpperArg, so '-install', '/Install' and '/I' all choose
                // Installing, and 'S' and 'DEBUGMODE' also match without a sign; an empty argument
                // list or an unknown switch falls to default and runs as a service.
                switch (NiceUpperArg((args.Length > 0) ? args[0] : ""))
                {
                    case "S":
                    case "/S":
                    case "SETUP":
                    case "/SETUP":
                        {
                            runningMode = ServiceRunningMode.Setup;
                        }
                        break;
                    case "DEBUGMODE":
                    case "/DEBUGMODE":
                        {
                            runningMode = ServiceRunningMode.CommandLineRun;
                        }
                        break;
                    case "/I":
                    case "/INSTALL":
                        {
                            runningMode = ServiceRunningMode.Installing;
                        }
                        break;
                    case "/U":
                    case "/UNINSTALL":
                        {
                            runningMode = ServiceRunningMode.UnInstalling;
                        }
                        break;
                    case "/START":
                        {
                            runningMode = ServiceRunningMode.StartingService;
                        }
                        break;
                    case "/STOP":
                        {
                            runningMode = ServiceRunningMode.StoppingService;
                        }
                        break;
                    case "/CUSTOMCOMMAND":
                        {
                            runningMode = ServiceRunningMode.CustomCommand;
                            // The command number comes from the second argument; a missing or
                            // non-numeric one makes int.Parse throw, which the outer catch turns
                            // into exit code 1.
                            string arg = (args.Length > 1) ? args[1] : "";
                            customCommand = int.Parse(arg, System.Globalization.CultureInfo.InvariantCulture);
                        }
                        break;
                    case "/?":
                    case "/H":
                    case "/HELP":
                        {
                            // Help sets its own RunningMode and returns from inside this case, so
                            // the common RunningMode assignment below is skipped. Reading
                            // ServiceDescription and ServiceName may already create the
                            // application object, and a missing one ends with code 1.
                            ServiceApplication.RunningMode = ServiceRunningMode.Installing;
                            #region help...
                            if ((ServiceDescription != null) && (ServiceDescription != ""))
                            {
                                Output.Write("{0} [{1}]", ServiceDescription, ServiceName);
                            }
                            else
                            {
                                Output.Write(ServiceName);
                            }
                            ApplicationBase application = GetApplication(true);
                            if (application == null)
                            {
                                EPOApp.LogE("No application object found!!! Check your config file");
                                return 1;
                            }
                            Output.WriteLine(" version: {0}", application.GetType().Assembly.GetName().Version);
                            Output.WriteLine("Copyright (c) 2002-2014 Renletix");
                            Output.WriteLine();
                            string exe = EPOApp.ApplicationExec;
                            exe = System.IO.Path.GetFileNameWithoutExtension(exe);
                            Output.WriteLine("Usage:");
                            Output.WriteLine("   {0} -I[nstall] [-F[orce] | -S[oft]]", exe);
                            Output.WriteLine("   {0} -U[ninstall] [-F[orce]]", exe);
                            Output.WriteLine("   {0} -H[elp]", exe);
                            Output.WriteLine("   {0} -Start [<machine>]", exe);
                            Output.WriteLine("   {0} -Stop [<machine>]", exe);
                            Output.WriteLine("   {0} -CustomCommand <nr> [<machine>]", exe);
                            Output.WriteLine("   {0} -DebugMode", exe);
                            try
                            {
                                if (application.SupportsSetup)
                                {
                                    Output.WriteLine("   {0} -S[etup]", exe);
                                }
                            }
                            catch
                            {
                            }
                            Output.WriteLine();
                            Output.WriteLine("Service can also be started using NET START and NET STOP", ServiceName);
                            Output.WriteLine("   NET START {0}", ServiceName);
                            Output.WriteLine("   NET STOP {0}", ServiceName);
                            return 0;
                            #endregion help...
                        }
                    default:
                        {
                            runningMode = ServiceRunningMode.Service;
                        }
                        break;
                }
                // Every mode except help reaches this assignment.
                ServiceApplication.RunningMode = runningMode;

                EPOApp.LogD("Service - Main called!!!");

                bool runInDebugMode = false;
                switch (runningMode)
                {
                    // Setup asks the application to handle setup itself and shows SetupForm only
                    // when it does not; an application without setup support is debug-run instead,
                    // with RunningMode switched to CommandLineRun.
                    case ServiceRunningMode.Setup:
                        {
                            ApplicationBase application = GetApplication(true);
                            if (application.SupportsSetup)
                            {
                                bool handled = false;
                                application.DoCustomSetup(ref handled);
                                if (!handled)
                                {
                                    SetupForm.Run();
                                }
                            }
                            else
                            {
                                ServiceApplication.RunningMode = ServiceRunningMode.CommandLineRun;
                                runInDebugMode = true;
                            }
                        }
                        break;
                    case ServiceRunningMode.CommandLineRun:
                        {
                            runInDebugMode = true;
                        }
                        break;
                    case ServiceRunningMode.Installing:
                        {
                            // Only the second argument is checked: '/F' or '/FORCE' stops and
                            // uninstalls the existing service first, showing but ignoring failures
                            // of either step and pausing 1 second between them; '/S' or '/SOFT'
                            // makes an already existing service count as success.
                            string arg = (args.Length > 1) ? args[1] : "";
                            bool forceInstall = false;
                            bool soft = false;

                            if ((NiceUpperArg(arg) == "/FORCE") || (NiceUpperArg(arg) == "/F"))
                            {
                                forceInstall = true;
                            }
                            else if ((NiceUpperArg(arg) == "/SOFT") || (NiceUpperArg(arg) == "/S"))
                            {
                                soft = true;
                            }
                            if (forceInstall)
                            {
                                using (UsingForeColor normal = new EPO.Framework.Console.UsingForeColor(ConsoleColor.Green))
                                {
                                    Output.WriteLine("Forcing (re)installation of service {0}", ServiceName);
                                }
                                try
                                {
                                    App.StopService(null, null);
                                }
                                catch (Exception e)
                                {
                                    if (e is TargetInvocationException && (e.InnerException != null))
                                    {
                                        e = ((TargetInvocationException)e).InnerException;
                                    }

                                    Output.WriteLine("Unable to stop the service: {0}", e.Message);
                                }
                                Thread.Sleep(1000);
                                try
                                {
                                    App.UnInstallService();
                                }
                                catch (Exception e)
                                {
                                    if (e is TargetInvocationException && (e.InnerException != null))
                                    {
                                        e = ((TargetInvocationException)e).InnerException;
                                    }

                                    Output.WriteLine("Unable to uninstall the service: {0}", e.Message);
                                }
                            }
                            // Runs in every install case, after the forced stop and uninstall when
                            // those were requested.
                            App.InstallService(soft);
                        }
                        break;
                    case ServiceRunningMode.UnInstalling:
                        {
                            // For a forced uninstall the service is stopped first; a stop failure
                            // is shown but does not prevent the uninstall, and 3-second pauses
                            // follow the stop and the uninstall.
                            string arg = (args.Length > 1) ? args[1] : "";
                            bool forceUninstall = false;

                            if ((NiceUpperArg(arg) == "/FORCE") || (NiceUpperArg(arg) == "/F"))
                            {
                                forceUninstall = true;
                            }

                            if (forceUninstall)
                            {
                                using (UsingForeColor normal = new EPO.Framework.Console.UsingForeColor(ConsoleColor.Green))
                                {
                                    Output.WriteLine("Forcing uninstall of service {0}", ServiceName);
                                }
                                try
                                {
                                    App.StopService(null, null);
                                }
                                catch (Exception e)
                                {
                                    if (e is TargetInvocationException && (e.InnerException != null))
                                    {
                                        e = ((TargetInvocationException)e).InnerException;
                                    }

                                    Output.WriteLine("Unable to stop the service: {0}", e.Message);
                                }
                                Thread.Sleep(3000);
                            }
                            App.UnInstallService();
                            Thread.Sleep(3000);
                        }
                        break;
                    case ServiceRunningMode.CustomCommand:
                        {
                            // Arguments here are the command number at index 1 and an optional
                            // machine at index 2, defaulting to '.' for the local machine.
                            string m = (args.Length > 2) ? args[2] : ".";
                            CustomCommand(null, customCommand, m);
                        }
                        break;
                    case ServiceRunningMode.StartingService:
                        {
                            // The optional second argument names the machine; '.' means the local
                            // one.
                            string m = (args.Length > 1) ? args[1] : ".";
                            App.StartService(null, m);
                        }
                        break;
                    case ServiceRunningMode.StoppingService:
                        {
                            string m = (args.Length > 1) ? args[1] : ".";
                            App.StopService(null, m);
                        }
                        break;
                    // Service mode hands control to ServiceBase.Run, which blocks until the
                    // service control manager stops the service.
                    default:
                        {
                            ServiceBase[] ServicesToRun;
                            ServicesToRun = new ServiceBase[] { new Service() };
                            ServiceBase.Run(ServicesToRun);
                        }
                        break;
                }

                // Debug run, reached from DEBUGMODE or from setup when the application has no
                // setup support.
                if (runInDebugMode)
                {
                    ApplicationBase application = GetApplication(true);
                    if (application == null)
                    {
                        EPOApp.LogE("No application object found!!!");
                        return 1;
                    }

                    // Drops the mode switch and passes the rest on: for example 'DEBUGMODE a b'
                    // runs the application with 'a' and 'b'.
                    string[] debugArgs = new string[args.Length - 1];
                    Array.Copy(args, 1, debugArgs, 0, debugArgs.Length);

                    bool isServiceApplication = application is ServiceApplication;
                    if (isServiceApplication)
                    {
                        using (UsingForeColor normal = new EPO.Framework.Console.UsingForeColor(ConsoleColor.Green))
                        {
                            Output.WriteLine("Press return to terminate... (or 'restart' to restart)");
                        }
                    }

                    // Same start path as the service, with debug true so the working directory is
                    // left unchanged.
                    DoRealRun(true, debugArgs);

                    if (isServiceApplication)
                    {
                        // Service applications run until TestRunning reports the end or the
                        // console job finishes, checked every 100 ms; other applications go
                        // straight to DoRealStop after starting.
                        WaitForReturnJob waitJob = new WaitForReturnJob();
                        waitJob.Start(new object[] { });
                        // Each TestRunning call also performs any pending restart, including one
                        // typed as 'restart' at the console.
                        while (TestRunning())
                        {
                            if (waitJob.Join(100))
                            {
                                break;
                            }
                        }
                    }

                    // The stop result becomes the exit code, for example 1 when the application
                    // object is already gone.
                    returnValue = DoRealStop();
                }

                EPOApp.LogD("Service - Main finished!");
            }
            catch (Exception e)
            {
                if (e is TargetInvocationException && (e.InnerException != null))
                {
                    e = ((TargetInvocationException)e).InnerException;
                }

                // Exit code 1 signals failure unless a nonzero code was already stored.
                if (returnValue == 0)
                {
                    returnValue = 1;
                }
                Output.WriteLine(e);
                EPOApp.LogE("Service - Main exception: {0}", e);
            }

            return returnValue;
        }

        #endregion // public static int Main(string[] args)
    }
}
