/*
 * Runs console applications in-process for tests and creates scratch folders for them. Console.Out
 * and Console.In are process-wide and get swapped here, so the assembly turns off parallel test
 * runs.
 */
using System;
using System.IO;
using EPO.Framework.Application;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EPOTools.Tests
{
    /// <summary>
    /// Runs a console application as its host does (Start with the arguments, join, result =
    /// exit code), with the console captured.
    /// </summary>
    internal static class ToolRunner
    {
        public static int Run(ConsoleApplication app, out string output, params string[] args)
        {
            return RunWithInput(app, "", out output, args);
        }

        public static int RunWithInput(ConsoleApplication app, string input, out string output, params string[] args)
        {
            // Output goes to a StringWriter, and input is read from the given text, which is empty
            // when called through Run.
            StringWriter writer = new StringWriter();
            TextWriter oldOut = Console.Out;
            TextReader oldIn = Console.In;
            Console.SetOut(writer);
            Console.SetIn(new StringReader(input));
            try
            {
                app.Start(args);
                app.Join();
                // GetResult(true) is converted to an int exit code.
                return Convert.ToInt32(app.GetResult(true));
            }
            finally
            {
                // Restored in finally so that a throwing application does not leave the console
                // redirected. The output is also collected there, so it is set even when Start or
                // Join throws.
                Console.SetOut(oldOut);
                Console.SetIn(oldIn);
                output = writer.ToString();
            }
        }

        public static string NewFolder()
        {
            // A new GUID in "N" form (32 hex digits, no hyphens) under the temp folder; nothing
            // here deletes it.
            string dir = Path.Combine(Path.GetTempPath(), "EPOTools.Tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }
    }
}
