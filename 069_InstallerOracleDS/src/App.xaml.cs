using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Security.Permissions;
using System.Threading;
using System.Windows;

namespace InstallerOracleDS
{
    public partial class App : Application
    {
        public App()
        {
            // We do this here so we will call it after the static constructor is called, but before any of the
            // framework's methods are called (such as call to OnStartup).
            SetupCultureInfo();

            // Resolves a missing assembly from an embedded resource. For example, a request for
            // "Ninject, Version=..." looks up "InstallerOracleDS.DllIncludes.Ninject.dll", because
            // the version and culture are dropped from the name.
            AppDomain.CurrentDomain.AssemblyResolve += delegate(object sender, ResolveEventArgs args)
            {
                var resourceName = Application.Current.GetType().Namespace + ".DllIncludes." +
                                   new AssemblyName(args.Name).Name + ".dll";
                return LoadAssembly(resourceName);
            };
        }

        private void SetupCultureInfo()
        {
            // Note that we do this, instead of our normal switch statement, because we need to setup the culture
            // info before running other static constructors (such as MainWindowStrings).
            var cmdLineArgs = Environment.GetCommandLineArgs();
            // Element 0 is the executable path, so "-l" and its value need at least two more
            // entries.
            if (cmdLineArgs.Length > 2)
            {
                string locale = null;
                for (var si = 1; si < cmdLineArgs.Length; si++)
                {
                    // The flag match ignores case. Only the first "-l" counts, and a trailing "-l"
                    // with no value is ignored.
                    if ("-l".Equals(cmdLineArgs[si].ToLower()) && si + 1 < cmdLineArgs.Length)
                    {
                        locale = cmdLineArgs[si + 1];
                        break;
                    }
                }

                // Find the specified locale.
                if (locale != null)
                {
                    var cultures = new List<string>();
                    foreach (CultureInfo ci in CultureInfo.GetCultures(CultureTypes.AllCultures))
                        cultures.Add(ci.Name);

                    // An unrecognised locale name leaves the default culture in place instead of
                    // letting the CultureInfo constructor throw.
                    if (cultures.Contains(locale))
                    {
                        Thread.CurrentThread.CurrentCulture = new CultureInfo(locale);
                        Thread.CurrentThread.CurrentUICulture = new CultureInfo(locale);
                    }
                }
            }
        }

        static Assembly LoadAssembly(string resourceName)
        {
    
            using (var assemblyStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName))
            {
                Console.WriteLine(resourceName);
                if (assemblyStream != null)
                {
                    var assemblyData = new Byte[assemblyStream.Length];
                    assemblyStream.Read(assemblyData, 0, assemblyData.Length);
                    return Assembly.Load(assemblyData);
                }
            }
            // Returning null tells the runtime that this handler cannot supply the assembly, so
            // the normal load failure follows.
            return null;
        }
    }
}
