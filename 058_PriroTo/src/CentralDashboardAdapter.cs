/*
 * Routes calls into the dashboard entry point, which runs inside a separate application domain
 * rooted at the dashboard folder. The domain is created lazily on first use and kept in a static
 * field. Each invocation creates a fresh entry-point object in that domain and calls a method
 * chosen by name through the entry-point interface. Shutdown unloads the domain, and any later
 * call silently builds a new one, so Release belongs before Shutdown. Most wrappers log failures
 * and return a fallback, while the license check logs and rethrows.
 */
using System;
using System.Reflection;
using ObmeLix.UI.Dashboard.Common;
using ObmeLix.UI.Dashboard.IEntryPoint;

namespace PriroTo
{
    class CentralDashboardAdapter
    {
        /// <summary>
        /// Shared by every call; null means no domain exists yet or Shutdown has unloaded it.
        /// </summary>
        private static AppDomain dashDomain = null;
        /// <summary>
        /// Result of the last successful InitializeServiceManager call; a failed call leaves the
        /// previous value in place.
        /// </summary>
        private static bool initialized = false;
                              
        private static AppDomain GetDashDomain()
        {
            if (dashDomain == null)
            {
                AppDomainSetup setup = new AppDomainSetup();
                setup.ApplicationBase = Util.GetCentralDashboardDir();
                dashDomain = AppDomain.CreateDomain("GlobalDashboard", null, setup);
            }

            return dashDomain;
        }

        /// <summary>
        /// The method is looked up on the interface type and invoked on the unwrapped proxy, so an
        /// unknown name makes GetMethod return null and the call throw.
        /// </summary>
        public static object InvokeDashEntryPoint(string methodName)
        {
            object instance = GetDashDomain().CreateInstanceAndUnwrap("Dashboard.EntryPoint", "ObmeLix.UI.Dashboard.EntryPoint.DashboardEntryPoint");

            return typeof(IDashboardEntryPoint).GetMethod(methodName).Invoke(instance, null);
        }

        public static object InvokeDashEntryPoint(string methodName, Object[] parameters)
        {
            object instance = GetDashDomain().CreateInstanceAndUnwrap("Dashboard.EntryPoint", "ObmeLix.UI.Dashboard.EntryPoint.DashboardEntryPoint");

            return typeof(IDashboardEntryPoint).GetMethod(methodName).Invoke(instance, parameters);
        }

        public static void Release()
        {
            try
            {
                InvokeDashEntryPoint("Release");
            }
            catch (Exception exception)
            {
                ExceptionLogger.LogException(exception);
            }
        }

        public static void Shutdown()
        {
            Exception error = null;

            if (dashDomain != null)
            {
                try
                {
                    AppDomain.Unload(dashDomain);
                }
                catch (Exception exception)
                {
                    error = exception;
                    ExceptionLogger.LogException(error);
                }

                dashDomain = null;
            }
        }

        public static bool InitializeServiceManager(string primaryServer, string username)
        {
            Object[] parameters = null;
            Exception ex = null;

            try
            {
                parameters = new Object[]{primaryServer, username};

                // The return value is unboxed directly, so a non-bool result throws and is logged
                // like any other failure.
                initialized = (bool)InvokeDashEntryPoint("InitializeServiceManager", parameters);
            }
            catch (Exception exception)
            {
                ex = exception;
                ExceptionLogger.LogException(ex);
            }


            return initialized;
        }

        public static bool IsServiceOn()
        {
            return initialized;
        }

        public static int CheckLicense(string primaryServer)
        {
            int version;

            try
            {              
                Object[] parameters = new Object[]{primaryServer};

                version = (int)InvokeDashEntryPoint("CheckLicense",parameters);
            }
            catch (Exception exception)
            {              
                ExceptionLogger.LogException(exception);
                throw;
            }


            return version;
        }

        public static bool CheckDatabase()
        {
            bool result;

            try
            {
                result = (bool)InvokeDashEntryPoint("CheckDatabase");

            }
            catch (Exception exception)
            {
                ExceptionLogger.LogException(exception);
                result = false;
            }

            return result;
        }
    }
}
