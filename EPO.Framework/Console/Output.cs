using System;

namespace EPO.Framework.Console
{
    /// <summary>
    /// Text written to the user on the console (as opposed to the log).
    /// </summary>
    public static class Output
    {
        private static readonly object lockObject = new object();

        /// <summary>
        /// The writer the output goes to.
        /// </summary>
        public static System.IO.TextWriter Out
        {
            get { return System.Console.Out; }
        }

        public static void Write(string format, params object[] args)
        {
            lock (lockObject)
            {
                System.Console.Out.Write(Format(format, args));
                System.Console.Out.Flush();
            }
        }

        public static void WriteLine(string format, params object[] args)
        {
            lock (lockObject)
            {
                System.Console.Out.WriteLine(Format(format, args));
                System.Console.Out.Flush();
            }
        }

        public static void WriteLine(object value)
        {
            WriteLine("{0}", value);
        }

        public static void WriteLine()
        {
            WriteLine("");
        }

        private static string Format(string format, object[] args)
        {
            return (args == null || args.Length == 0) ? format : string.Format(format, args);
        }
    }

    /// <summary>
    /// Sets the console's text colour for the lifetime of the object and restores the previous one
    /// when disposed.
    /// </summary>
    public sealed class UsingForeColor : IDisposable
    {
        private readonly ConsoleColor previous;

        public UsingForeColor(ConsoleColor color)
        {
            previous = System.Console.ForegroundColor;
            System.Console.ForegroundColor = color;
        }

        public void Dispose()
        {
            System.Console.ForegroundColor = previous;
        }
    }
}
