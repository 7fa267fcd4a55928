/*
 * Runs an external program to completion and records its exit code and the text it wrote to each
 * redirected stream. The file/arg constructor builds a hidden, non-shell start info with both
 * streams redirected; the other constructor uses the caller's start info as given. Exec attaches
 * line handlers that append into StringBuilders, starts the process, begins asynchronous reading
 * and blocks until exit, after which the properties expose the results. Before any Exec call,
 * ExitCode is 0, IsSucceed is true and both output properties return empty strings.
 */
using System.Diagnostics;
using System.Text;

namespace ObmeLix.Agent.SPSO12
{
    public class CmdLineProcess
    {
        public CmdLineProcess(string file, string arg)
        {
            m_psi = CreateDefaultStartInfo(file, arg);
        }

        public CmdLineProcess(ProcessStartInfo psi)
        {
            m_psi = psi;
        }

        /// <summary>
        /// Runs synchronously, so the returned instance already holds the exit code and output.
        /// </summary>
        public static CmdLineProcess Exec(string file, string arg)
        {
            CmdLineProcess cmdLineProcess = new CmdLineProcess(file, arg);
            cmdLineProcess.Exec();

            return cmdLineProcess;
        }

        public int Exec()
        {
            // Resetting first keeps a second run on the same instance from mixing in text or an
            // exit code from the previous run.
            m_exitCode = 0;
            m_stdOutput = null;
            m_stdError = null;

            Process p = new Process();

            p.StartInfo = m_psi;

            if (m_psi.RedirectStandardOutput)
            {
                m_stdOutput = new StringBuilder(StdOutBufSize);
                p.OutputDataReceived += new DataReceivedEventHandler(OutputDataReceivedHandler);
            }

            if (m_psi.RedirectStandardError)
            {
                m_stdError = new StringBuilder(StdOutBufSize);
                p.ErrorDataReceived += new DataReceivedEventHandler(ErrorDataReceivedHandler);
            }
            
           

            p.Start();

            // BeginErrorReadLine and BeginOutputReadLine are valid only after Start and only on
            // redirected streams, hence the same flags guard them.
            if (m_psi.RedirectStandardError)
            {
                p.BeginErrorReadLine();
            }

            if (m_psi.RedirectStandardOutput)
            {
                p.BeginOutputReadLine();
            }
           

            // The parameterless WaitForExit also waits for the asynchronous handlers to drain, so
            // both builders are complete when ExitCode is read.
            p.WaitForExit();  

            m_exitCode = p.ExitCode;

            return m_exitCode;
        }

        public int ExitCode
        {
            get { return m_exitCode; }
        }

        public bool IsSucceed
        {
            get { return (0 == m_exitCode); }
        }

        public string StandardOutput
        {
            get 
            {
                if (m_stdOutput == null)
                    return string.Empty;

                return m_stdOutput.ToString(); 
            }            
        }

        public string StandardError
        {
            get 
            {
                if (m_stdError == null)
                    return string.Empty;

                return m_stdError.ToString();
            }
        }

        public ProcessStartInfo StartInfo
        {
            get { return m_psi; }
        }



        private static ProcessStartInfo CreateDefaultStartInfo(string file, string arg)
        {
            ProcessStartInfo psi = new ProcessStartInfo();

            psi.FileName = file;
            psi.Arguments = arg;
            psi.WindowStyle = ProcessWindowStyle.Hidden;
            // Redirecting standard streams requires UseShellExecute to be false.
            psi.UseShellExecute = false;
            psi.RedirectStandardError = true;
            psi.RedirectStandardOutput = true;

            return psi;
        }

        private void ErrorDataReceivedHandler(object sender, DataReceivedEventArgs args)
        {
            // At end of stream the event fires with null Data, and AppendLine(null) adds only a
            // line break, so collected text ends with one extra empty line.
            m_stdError.AppendLine(args.Data);
        }

        private void OutputDataReceivedHandler(object sender, DataReceivedEventArgs args)
        {
            m_stdOutput.AppendLine(args.Data);
        }

        private const int StdOutBufSize = 256;

        private StringBuilder m_stdOutput;

        private StringBuilder m_stdError;      

        private int m_exitCode;

        private ProcessStartInfo m_psi;
    }
}
