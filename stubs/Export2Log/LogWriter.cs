// Stand-in for the Export2Log logging library, which is not in the code base: a LogWriter appends
// lines to the file its properties name.
using System;
using System.IO;

namespace Export2Log
{
    public class LogWriter
    {
        private readonly string fileName;

        private LogWriter(string fileName)
        {
            this.fileName = fileName;
        }

        /// <summary>
        /// A writer for the log the properties name: "File=&lt;path&gt;" (parts separated by ";").
        /// </summary>
        public static LogWriter Create(string logProperties)
        {
            foreach (string part in logProperties.Split(';'))
            {
                if (part.Trim().StartsWith("File=", StringComparison.OrdinalIgnoreCase))
                {
                    return new LogWriter(part.Trim().Substring(5));
                }
            }
            throw new ArgumentException("No File= in log properties: " + logProperties);
        }

        public void Write(string text)
        {
            File.AppendAllText(fileName, string.Format("{0:yyyy-MM-dd HH:mm:ss} {1}{2}", DateTime.Now, text, Environment.NewLine));
        }
    }
}
