/*
 * Loads one string table from a separate resource assembly when the type is first used and answers
 * lookups by id from it. If the load fails, the error is logged and the manager stays null, and
 * every lookup then returns the caller's default string. SPSO12LocalizedMessage calls
 * GetResourceString with its debug text as that default, so messages still have text when no
 * resources are present.
 */
using System;
using System.Text;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;

namespace ObmeLix.Agent.SPSO12
{
    internal static class SPSO12Resource
    {
        static private readonly ResourceManager ResourceManagerObject;
        static private readonly string MissedResourceString;

        /// <summary>
        /// Runs once, before the first use of GetResourceString.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        static SPSO12Resource()
        {
            SPSO12Log.Verbose("SPSO12Resource::SPSO12Resource() Entered");
            ResourceManagerObject = null;
            MissedResourceString = String.Empty;

            // The assembly is loaded by its short name, and "StringTable" is the name of the
            // resource table inside it.
            string resourceAssemblyName = "SPSO12Res";
            string resourceTable = "StringTable";

            string failedString = "Get \"" + resourceTable + "\" From Resouece Assembly \"" + resourceAssemblyName + "\"Failed";
            string succeedString = "Get \"" + resourceTable + "\" From Resouece Assembly \"" + resourceAssemblyName + "\"Succeeded";

            Assembly resourceAssembly = null;
            String exceptionMessage = null;

            // Assembly.Load throws when the assembly cannot be found; the failure is caught so the
            // type still initializes and lookups fall back to defaults.
            try
            {
                resourceAssembly = Assembly.Load(resourceAssemblyName);
                ResourceManagerObject = new ResourceManager(resourceTable, resourceAssembly);
            }
            catch (Exception ex)
            {
                // A null manager is the signal that GetResourceString checks before each lookup.
                ResourceManagerObject = null;
                exceptionMessage = ex.Message;

                SPSO12Message message = new SPSO12Message(ex, SPSO12MessageSeverity.Error);
                SPSO12Log.Error(message, "SPSO12Resource::SPSO12Resource() Exception");
                SPSO12Log.Log(message);
            }

            if (ResourceManagerObject == null)
            {
                SPSO12Log.Debug(failedString);

                if (exceptionMessage != null)
                {
                    SPSO12Log.Debug(exceptionMessage);
                }
            }
            else
            {
                SPSO12Log.Debug(succeedString);
            }

            SPSO12Log.Verbose("SPSO12Resource::SPSO12Resource() Exited");
        }

        internal static String GetResourceString(String resoueceId, String defaultString)
        {
            SPSO12Log.Verbose("SPSO12Resource::GetResourceString() Entered");
            String retString = null;

            // ResourceManager.GetString returns null for an id that is not in the table, so the
            // fallback below covers both a missing id and a missing table.
            if (ResourceManagerObject != null)
            {
                retString = ResourceManagerObject.GetString(resoueceId);
            }

            if (retString == null)
            {
                // The default is returned as given, so a null default gives a null result.
                retString = defaultString;
            }

            SPSO12Log.Verbose("SPSO12Resource::GetResourceString() Exited");
            return retString;
        }
    }
}
