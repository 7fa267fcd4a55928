using System;
using EPO.Framework.Actions;

namespace EPO.Interfaces.Server
{
    /// <summary>
    /// An action whose work (<see cref="RealExecute"/>) runs on the EPO server: <see cref="Run"/>
    /// sends it there when this program is logged in to one, and runs it here otherwise (as the
    /// server itself does).
    /// </summary>
    [Serializable]
    public abstract class ServerBoundAction<T> : EPOAction
    {
        public virtual T Run()
        {
            return (T)Execute();
        }

        public override object ExecuteAction()
        {
            return RealExecute();
        }

        public abstract T RealExecute();
    }
}
