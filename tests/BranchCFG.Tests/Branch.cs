extern alias branchcfg;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using branchcfg::BranchCFG;
using CentralRemoting.Tests;
using Microsoft.Win32;
using Xunit;

namespace BranchCFG.Tests
{
    /// <summary>
    /// The running CentralService, and this process set up as the product's primary server the way
    /// its installer leaves it: Mono's registry (a folder of its own) with the product's HOME (this
    /// folder, where the native stand-ins are), database type and ODBC source. The ODBC server is
    /// 127.0.0.1, where no SQL Server is to be had: each connection fails after Config.xml's 1 s.
    /// </summary>
    public sealed class Branch : IDisposable
    {
        public readonly Services Central = new Services();

        public Branch()
        {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Central.Folder, "branch-registry"));
            string product = @"HKEY_LOCAL_MACHINE\SOFTWARE\EvbeRex\CA PellaRa Backup\Base\";
            Registry.SetValue(product + "Path", "HOME", AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/'));
            Registry.SetValue(product + "Database", "DatabaseType", "1");
            string odbc = @"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\ODBC\ODBC.INI\ASNT_EXP";
            Registry.SetValue(odbc, "Server", "127.0.0.1");
            Registry.SetValue(odbc, "Database", "asdb");
            Registry.SetValue(odbc, "Driver", "SQL Server");
            Registry.SetValue(odbc, "Trusted_Connection", "No");

            // The program started as its users start it (its Main, which also makes it this
            // process's entry assembly), before any Config.xml exists; its offer is declined.
            File.Delete(MainForm.ConfigurationFile);
            using (User user = new User(DialogResult.No))
            {
                AppDomain.CurrentDomain.ExecuteAssembly(typeof(MainForm).Assembly.Location);
                FirstStartMessages = user.Messages;
            }
        }

        public readonly List<string> FirstStartMessages;

        /// <summary>Config.xml of a registered branch as CentralInstallConfig writes it.</summary>
        public void WriteConfig(int syncFlag = 0)
        {
            File.WriteAllText(MainForm.ConfigurationFile, string.Format(@"<Configuration><ASDB><Timeout>1</Timeout></ASDB>
<BranchSite><BranchOfficeID>Branch01</BranchOfficeID><Comments /><Contact>Ann</Contact><Email /><Description>First branch</Description><Location>Here</Location><SQLServerBCPFilePath /></BranchSite>
<CentralManager><CentralAddress>127.0.0.1</CentralAddress><Password>{0}</Password><Port>{1}</Port><Protocol>tcp</Protocol><BranchUUID>{2}</BranchUUID></CentralManager>
<Sync><SyncFlag>{3}</SyncFlag></Sync></Configuration>",
                Common.Utilities.Security.Encrypt("secret"), Central.Port, Common.Utilities.Security.Encrypt("5c5e3ad5-0d3b-4f0c-a1d6-4b7b6f4f6a11"), syncFlag));
        }

        public string ConfigXml()
        {
            return File.ReadAllText(MainForm.ConfigurationFile);
        }

        /// <summary>
        /// A main form as its Load leaves it once the database has answered (which needs SQL
        /// Server): the product checked, Config.xml loaded and the database settings refreshed, the
        /// two dialogs sharing its configuration. The client channel is the one of Services.
        /// </summary>
        public static MainForm OpenMainForm()
        {
            MainForm form = new MainForm();
            Assert.True((bool)Call(form, "TestPellaRa"));
            Call(form, "LoadConfig");
            Configuration cfg = Config(form);
            cfg.RefreshPellaRaDBInfo();
            Form[] wiz = Get<Form[]>(form, "wiz");
            BranchInfo branch = new BranchInfo { Config = cfg };
            CentralSiteInfo central = new CentralSiteInfo { Config = cfg };
            branch.ChangeModule();
            central.ChangeModule();
            wiz[0] = branch;
            wiz[1] = central;
            return form;
        }

        public static Configuration Config(MainForm form)
        {
            return Get<Configuration>(form, "m_cfg");
        }

        public static object Call(object target, string method, params object[] args)
        {
            MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
            return m.Invoke(target, args);
        }

        public static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        /// <summary>The program's text for a key of its Resources.</summary>
        public static string R(string key)
        {
            return new ResourceManager("BranchCFG.Resources", typeof(MainForm).Assembly).GetString(key);
        }

        public void Dispose()
        {
            File.Delete(MainForm.ConfigurationFile);
            Central.Dispose();
        }
    }

    [CollectionDefinition("Branch")]
    public class BranchCollection : ICollectionFixture<Branch>
    {
    }

    /// <summary>
    /// Answers the program's dialogs as a person would: a timer on the test's thread (it ticks in
    /// every modal loop) reads each message box and answers it with the next of the given answers
    /// (OK when none is left); every other open form is handed to Dialog.
    /// </summary>
    public sealed class User : IDisposable
    {
        public readonly List<string> Messages = new List<string>();
        public Action<Form> Dialog;
        private readonly Queue<DialogResult> answers;
        private readonly Timer timer = new Timer { Interval = 200 };

        public User(params DialogResult[] answers)
        {
            this.answers = new Queue<DialogResult>(answers);
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToArray())
                {
                    FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    if (text != null)
                    {
                        Messages.Add((string)text.GetValue(form));
                        form.DialogResult = this.answers.Count > 0 ? this.answers.Dequeue() : DialogResult.OK;
                    }
                    else if (Dialog != null)
                    {
                        Dialog(form);
                    }
                }
            };
            timer.Start();
        }

        /// <summary>
        /// Once a T is open: types the values into its named boxes and clicks OK; when a message
        /// comes while it is still open (a refusal), clicks Cancel.
        /// </summary>
        public void Enter<T>(params string[] nameValues) where T : Form
        {
            bool entered = false;
            Dialog = form =>
            {
                if (!(form is T)) return;
                if (!entered)
                    Fill(form, "btnOK", nameValues);
                else if (Messages.Count > 0)
                    Fill(form, "btnCancel");
                entered = true;
            };
        }

        /// <summary>
        /// Types into the named boxes of a dialog and clicks its named button (once this tick is
        /// over, so that the timer answers what the click opens).
        /// </summary>
        public static void Fill(Form form, string button, params string[] nameValues)
        {
            for (int i = 0; i < nameValues.Length; i += 2)
            {
                form.Controls.Find(nameValues[i], true)[0].Text = nameValues[i + 1];
            }
            form.BeginInvoke((MethodInvoker)((Button)form.Controls.Find(button, true)[0]).PerformClick);
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
