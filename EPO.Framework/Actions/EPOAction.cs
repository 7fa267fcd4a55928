using System;

namespace EPO.Framework.Actions
{
    /// <summary>
    /// Runs actions on behalf of others: the EPO server hands one to a client that logs in (as a
    /// server plugin), so that the client's actions run on the server.
    /// </summary>
    public interface IExecuteActions
    {
        object Execute(EPOAction action);
    }

    /// <summary>
    /// A unit of work that is built (often from XML) in one place and run where the work can be
    /// done: <see cref="Execute"/> hands it to the registered <see cref="IExecuteActions"/> plugin
    /// when there is one (the server this program is logged in to), else runs it here.
    /// </summary>
    [Serializable]
    public abstract class EPOAction
    {
        public object Execute()
        {
            IExecuteActions executor = EPOApp.FindPlugin(typeof(IExecuteActions)) as IExecuteActions;
            if (executor != null)
            {
                return executor.Execute(this);
            }
            return ExecuteAction();
        }

        /// <summary>
        /// The action's work, run where the action has arrived.
        /// </summary>
        public abstract object ExecuteAction();
    }
}
