// Stand-in for the Windows PowerShell engine (System.Management.Automation) with the PowerShell v1
// hosting surface MonadTasks (025) uses: RunspaceConfiguration, RunspaceInvoke, snap-ins and the
// PSHost classes. PowerShellStandard.Library has no v1 runspace types and no engine behind its
// methods, and there is no PowerShell engine for .NET Framework under Mono. The stand-in runs no
// script: a runspace keeps, in order, every script it is handed (RunspaceInvoke.History) and
// answers with no objects and no errors.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Reflection;
using System.Security;
using System.Management.Automation.Host;

namespace System.Management.Automation
{
    public class RuntimeException : SystemException
    {
        public RuntimeException() { }
        public RuntimeException(string message) : base(message) { }
    }

    public class PSSnapInException : RuntimeException
    {
        public PSSnapInException(string message) : base(message) { }
    }

    public class PSSnapInInfo
    {
        public PSSnapInInfo(string name, string description)
        {
            Name = name;
            Description = description;
        }

        public string Name { get; private set; }
        public string Description { get; private set; }
    }

    public class PSMemberInfo
    {
        internal PSMemberInfo(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }
        public object Value { get; set; }
    }

    public class PSMemberInfoCollection<T> where T : PSMemberInfo
    {
        private readonly Func<string, T> lookup;

        internal PSMemberInfoCollection(Func<string, T> lookup)
        {
            this.lookup = lookup;
        }

        public T this[string name] { get { return lookup(name); } }
    }

    /// <summary>An object with its properties as members.</summary>
    public class PSObject
    {
        public PSObject(object obj)
        {
            BaseObject = obj;
            // Only public properties, looked up by reflection on each access, are members here;
            // PowerShell's PSObject also exposes methods and other adapted members.
            Members = new PSMemberInfoCollection<PSMemberInfo>(name =>
            {
                PropertyInfo property = obj.GetType().GetProperty(name);
                return property == null ? null : new PSMemberInfo(name, property.GetValue(obj, null));
            });
        }

        public object BaseObject { get; private set; }
        public PSMemberInfoCollection<PSMemberInfo> Members { get; private set; }

        public override string ToString()
        {
            return Convert.ToString(BaseObject, CultureInfo.CurrentCulture);
        }
    }

    [Flags]
    public enum PSCredentialTypes { Generic = 1, Domain = 2, Default = 3 }

    [Flags]
    public enum PSCredentialUIOptions { None = 0, ValidateUserNameSyntax = 1, AlwaysPrompt = 2, ReadOnlyUserName = 3, Default = 1 }

    public sealed class PSCredential
    {
        /// <summary>
        /// No argument check here; PowerShell's PSCredential rejects a null user name or password.
        /// </summary>
        public PSCredential(string userName, SecureString password)
        {
            UserName = userName;
            Password = password;
        }

        public string UserName { get; private set; }
        public SecureString Password { get; private set; }
    }

    public class ProgressRecord
    {
        /// <summary>
        /// Arguments are not checked and PercentComplete starts at 0; PowerShell's ProgressRecord
        /// rejects a negative activity id or an empty activity or status, and starts
        /// PercentComplete at -1.
        /// </summary>
        public ProgressRecord(int activityId, string activity, string statusDescription)
        {
            ActivityId = activityId;
            Activity = activity;
            StatusDescription = statusDescription;
        }

        public int ActivityId { get; private set; }
        public string Activity { get; set; }
        public string StatusDescription { get; set; }
        public int PercentComplete { get; set; }
    }
}

namespace System.Management.Automation.Host
{
    public class FieldDescription
    {
        public FieldDescription(string name) { Name = name; }
        public string Name { get; private set; }
    }

    public class ChoiceDescription
    {
        public ChoiceDescription(string label) { Label = label; }
        public string Label { get; private set; }
    }

    public abstract class PSHostRawUserInterface
    {
    }

    public abstract class PSHostUserInterface
    {
        public abstract PSHostRawUserInterface RawUI { get; }
        public abstract string ReadLine();
        public abstract SecureString ReadLineAsSecureString();
        public abstract void Write(string value);
        public abstract void Write(ConsoleColor foregroundColor, ConsoleColor backgroundColor, string value);
        public abstract void WriteLine(string value);
        public abstract void WriteErrorLine(string value);
        public abstract void WriteDebugLine(string message);
        public abstract void WriteProgress(long sourceId, ProgressRecord record);
        public abstract void WriteVerboseLine(string message);
        public abstract void WriteWarningLine(string message);
        public abstract Dictionary<string, PSObject> Prompt(string caption, string message, Collection<FieldDescription> descriptions);
        public abstract PSCredential PromptForCredential(string caption, string message, string userName, string targetName);
        public abstract PSCredential PromptForCredential(string caption, string message, string userName, string targetName, PSCredentialTypes allowedCredentialTypes, PSCredentialUIOptions options);
        public abstract int PromptForChoice(string caption, string message, Collection<ChoiceDescription> choices, int defaultChoice);
    }

    public abstract class PSHost
    {
        public abstract CultureInfo CurrentCulture { get; }
        public abstract CultureInfo CurrentUICulture { get; }
        public abstract Guid InstanceId { get; }
        public abstract string Name { get; }
        public abstract PSHostUserInterface UI { get; }
        public abstract Version Version { get; }
        public abstract void EnterNestedPrompt();
        public abstract void ExitNestedPrompt();
        public abstract void NotifyBeginApplication();
        public abstract void NotifyEndApplication();
        public abstract void SetShouldExit(int exitCode);
    }
}

namespace System.Management.Automation.Runspaces
{
    /// <summary>The snap-ins a runspace is made with.</summary>
    public class RunspaceConfiguration
    {
        private readonly List<string> snapIns = new List<string>();

        public static RunspaceConfiguration Create()
        {
            return new RunspaceConfiguration();
        }

        public ICollection<string> SnapIns { get { return snapIns; } }

        /// <summary>
        /// Any name is added here, duplicates included, and the returned info has an empty
        /// description; PowerShell loads only snap-ins registered on the computer and fails for
        /// others.
        /// </summary>
        public PSSnapInInfo AddPSSnapIn(string name, out PSSnapInException warning)
        {
            warning = null;
            snapIns.Add(name);
            return new PSSnapInInfo(name, "");
        }

        public PSSnapInInfo RemovePSSnapIn(string name, out PSSnapInException warning)
        {
            warning = null;
            if (!snapIns.Remove(name))
                throw new PSSnapInException("Snap-in " + name + " is not loaded.");
            return new PSSnapInInfo(name, "");
        }
    }

    public enum RunspaceState { BeforeOpen, Opened, Closed }

    public class Runspace : IDisposable
    {
        internal Runspace(PSHost host, RunspaceConfiguration configuration)
        {
            Host = host;
            RunspaceConfiguration = configuration;
        }

        public PSHost Host { get; private set; }
        public RunspaceConfiguration RunspaceConfiguration { get; private set; }
        public RunspaceState RunspaceStateInfo { get; private set; }

        public void Open()
        {
            RunspaceStateInfo = RunspaceState.Opened;
        }

        public void Close()
        {
            RunspaceStateInfo = RunspaceState.Closed;
        }

        public void Dispose()
        {
            Close();
        }
    }

    public static class RunspaceFactory
    {
        public static Runspace CreateRunspace()
        {
            return new Runspace(null, RunspaceConfiguration.Create());
        }

        public static Runspace CreateRunspace(RunspaceConfiguration runspaceConfiguration)
        {
            return new Runspace(null, runspaceConfiguration);
        }

        public static Runspace CreateRunspace(PSHost host, RunspaceConfiguration runspaceConfiguration)
        {
            return new Runspace(host, runspaceConfiguration);
        }
    }

    public class RunspaceInvoke : IDisposable
    {
        private static readonly List<string> history = new List<string>();
        private readonly Runspace runspace;

        public RunspaceInvoke(Runspace runspace)
        {
            this.runspace = runspace;
        }

        /// <summary>Every script handed to any runspace of this process, in order.</summary>
        public static IList<string> History
        {
            get { lock (history) return history.ToArray(); }
        }

        public Collection<PSObject> Invoke(string script)
        {
            IList errors;
            return Invoke(script, null, out errors);
        }

        /// <summary>
        /// Unlike PowerShell, which runs the script and returns its output objects and errors, this
        /// stub only records the script in History, ignores the input, and always returns an empty
        /// collection and an empty error list.
        /// </summary>
        public Collection<PSObject> Invoke(string script, IEnumerable input, out IList errors)
        {
            if (runspace.RunspaceStateInfo != RunspaceState.Opened)
                throw new RuntimeException("The runspace is not open.");
            lock (history)
                history.Add(script);
            errors = new List<object>();
            return new Collection<PSObject>();
        }

        public void Dispose()
        {
        }
    }
}
