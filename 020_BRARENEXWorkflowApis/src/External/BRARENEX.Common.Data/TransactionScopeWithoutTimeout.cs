using System;
using System.Transactions;

namespace BRARENEX.Common.Data
{
    /// <summary>
    /// A transaction scope that never times out; completed by Complete(), rolled back otherwise.
    /// </summary>
    public partial class TransactionScopeWithoutTimeout : IDisposable
    {
        private readonly TransactionScope _scope = new TransactionScope(TransactionScopeOption.Required, TransactionManager.MaximumTimeout);

        public void Complete()
        {
            _scope.Complete();
        }

        public void Dispose()
        {
            _scope.Dispose();
        }
    }
}
