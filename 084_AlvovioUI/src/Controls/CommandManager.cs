using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using Alvovio.UI.UsageAnalysis;

namespace Alvovio.UI.Controls
{
    /// <summary>
    /// Holds the commands of an application by name, hands each trigger the Executor for its
    /// kind (toolbar buttons, sidebar items, anything with a Click event), lets the
    /// authorization decide on each command added, records each command run for the usage
    /// analysis, and runs the commands' update handlers when the application is idle.
    /// </summary>
    public class CommandManager
    {
        private readonly Executor defaultExecutor = new Executor();
        private readonly ToolbarCommandExecutor toolbarExecutor = new ToolbarCommandExecutor();
        private readonly DorvoTraCommandExecutor sidebarExecutor = new DorvoTraCommandExecutor();

        public CommandManager(ICommandAuthorization authorization)
        {
            Commands = new CommandCollection(this, authorization);
            Application.Idle += delegate { ProcessUpdates(); };
        }

        public CommandCollection Commands { get; private set; }

        public Executor GetExecutor(object trigger)
        {
            if (trigger is ToolBarButton)
            {
                return toolbarExecutor;
            }
            if (trigger is DorvoTra)
            {
                return sidebarExecutor;
            }
            return defaultExecutor;
        }

        public void ProcessUpdates()
        {
            foreach (Command command in Commands)
            {
                command.ProcessUpdates();
            }
        }

        /// <summary>The commands by their unique Name.</summary>
        public class CommandCollection : KeyedCollection<string, Command>
        {
            private readonly CommandManager manager;
            private readonly ICommandAuthorization authorization;

            internal CommandCollection(CommandManager manager, ICommandAuthorization authorization)
            {
                this.manager = manager;
                this.authorization = authorization;
            }

            protected override string GetKeyForItem(Command item)
            {
                return item.Name;
            }

            protected override void InsertItem(int index, Command item)
            {
                base.InsertItem(index, item);
                if (item.Manager != manager)
                {
                    item.Manager = manager;
                    item.OnExecute += delegate(Command cmd) { Analyzer.Instance.RecordAction(cmd.Name); };
                    if (authorization != null)
                    {
                        authorization.Authorize(item);
                    }
                }
            }
        }
    }
}
