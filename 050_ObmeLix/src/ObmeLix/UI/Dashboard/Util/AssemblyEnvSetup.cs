/*
 * Adds the parent of the running assembly's folder to the Path variable of the current process,
 * unless that folder is already listed. Native libraries placed there can then be found through
 * the Windows search path by later loads in the same process.
 */
using System.IO;
using System;
using System.Reflection;

namespace ObmeLix.UI.Dashboard.Util
{
    public class AssemblyEnvSetup
    {
        public static void InsertDllSearchPathes()
        {
            string pathEnvVariable = "Path";
            string currentExecutingModulePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // Taking GetDirectoryName of the assembly's folder yields its parent, so an assembly
            // in Dashboard\bin adds the Dashboard folder.
            string dashboardDirPath = Path.GetDirectoryName(currentExecutingModulePath);
            string pathEnvString = Environment.GetEnvironmentVariable(pathEnvVariable);

            string[] pathEnvStringArr = pathEnvString.Split(new char[] { ';' });
            bool alreadyExistInEnvironment = false;
            foreach (string item in pathEnvStringArr)
            {
                // The comparison is exact and case-sensitive after trimming. An entry that differs
                // only in letter case or a trailing backslash counts as missing, and the folder is
                // appended again.
                if (item.Trim() == dashboardDirPath)
                {
                    alreadyExistInEnvironment = true;
                    break;
                }
            }

            if (!alreadyExistInEnvironment)
            {
                // A separator is inserted only when the existing value is non-blank and lacks a
                // trailing one. The new entry is then always followed by its own ";".
                if (pathEnvString.Trim() != string.Empty && !pathEnvString.EndsWith(";"))
                {
                    pathEnvString += ";";
                }

                pathEnvString = pathEnvString + dashboardDirPath + ";";

                // This overload sets the variable for the current process only, so it neither
                // persists nor affects other processes.
                Environment.SetEnvironmentVariable(pathEnvVariable, pathEnvString);
            }
        }
    }
}
