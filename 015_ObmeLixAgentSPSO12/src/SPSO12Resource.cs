namespace ObmeLix.Agent.SPSO12
{
    using System;
    using System.Resources;
    using System.Reflection;
    using System.Diagnostics;
    using System.Text;
    using System.Data.SqlClient;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// This is an implementation for managing SP plugin resource.
    /// </summary>
    internal static class SPSO12Resource
    {
        /// <summary>
        /// Null when the satellite assembly failed to load; every lookup then falls back to the
        /// caller's default.
        /// </summary>
        private static readonly ResourceManager ResourceManagerObject;

        private static readonly String MissedResourceString;

        /// <summary>
        /// It is used to initiate ResourceManager.
        /// Because ResourceManager may be not found when deploy.
        /// So we should initiate it at first, to ensure we can use it after loaded.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        static SPSO12Resource()
        {
            SPSO12Log.Verbose("SPSO12Resource::SPSO12Resource() Entered");

            // Assigned before the try so the readonly field has a defined value even if loading
            // throws partway.
            ResourceManagerObject = null;
            MissedResourceString = String.Empty;


            String assemblyName = "SPSO12Res";
            String resourceName = "StringTable";
            String errorFindResource = "Get \"" 
                + resourceName + "\" From Resouece Assembly \"" 
                + assemblyName + "\"" + "Failed";
            String succeedFindResource = "Get \"" 
                + resourceName + "\" From Resouece Assembly \"" 
                + assemblyName + "\"" + "Succeeded";

            Assembly currentAssembly = null;
            String exceptionMsg = null;

            try
            {
                // Assembly.Load throws when the resource assembly is not deployed; the catch turns
                // that into a logged fatal message instead of a type initialization failure that
                // would make the whole class unusable.
                currentAssembly = Assembly.Load(assemblyName);
                ResourceManagerObject = new ResourceManager(
                        resourceName, currentAssembly);
            }
            catch (Exception e)
            {
                ResourceManagerObject = null;
                exceptionMsg = e.Message;

                SPSO12Message spMsg = new SPSO12Message(e, SPSO12MessageSeverity.FATAL);
                SPSO12Log.Error((ISPSO12Message)spMsg, "SPSO12Resource::SPSO12Resource() Exception");
                SPSO12Log.Log(spMsg);
            }

            // The debug lines name the assembly and resource table so a missing deployment can be
            // traced from the log.
            if (ResourceManagerObject == null)
            {
                SPSO12Log.Debug(errorFindResource);
                if (exceptionMsg != null)
                {
                    SPSO12Log.Debug(exceptionMsg);
                }
            }
            else
            {
                SPSO12Log.Debug(succeedFindResource);
            }

            SPSO12Log.Verbose("SPSO12Resource::SPSO12Resource() Exited");
        }

        /// <summary>
        /// Get Locale and Resource-file-suffix from the environment  
        /// to determine which resource file are wanted to read. 
        /// </summary>
        /// <param name="resoueceId">The resourceId defined in SPSO12Res.resx.</param>
        /// <param name="defaultString">
        /// Default String.
        /// It would return when get resource failed.
        /// </param>
        /// <returns>
        /// Return resource string according current locale.
        /// Return defaultString when get resource string failed.
        /// </returns>
        internal static string GetResourceString(string resoueceId, string defaultString)
        {
            SPSO12Log.Verbose("SPSO12Resource::GetResourceString() Entered");

            String resourceString = null;
            if (ResourceManagerObject != null)
            {
                // GetString returns null for an unknown id, which drops through to the default
                // below just like a missing assembly.
                resourceString = ResourceManagerObject.GetString(resoueceId);
            }

            // A resource holding an empty string is not null, so it is returned as is rather than
            // replaced by the default.
            if (resourceString == null)
            {
                resourceString = defaultString;
            }

            SPSO12Log.Verbose("SPSO12Resource::GetResourceString() Exited");
            return resourceString;
        }
    }
}
