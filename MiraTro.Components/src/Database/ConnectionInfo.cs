/*
 * Tracks nested transaction depth on one connection. Only the outermost start begins a real
 * transaction and keeps its rollback callback. Inner starts share that transaction, and a commit
 * reaches the database only when the depth returns to zero.
 */
using System.Data;

namespace MiraTro.Components.Database {
    internal class ConnectionInfo {
        private int transactionCount;
        private TransactionRollbackDelegate methodCalledOnRollback;

        public IDbConnection SqlConnection { get; set; }
        public IDbTransaction CurrentTransaction { get; set; }

        public void CommitTransaction() {
            if (transactionCount <= 0) return;

            transactionCount--;

            // Inner commits only decrement the depth; for example, depth 2 goes to 1 with no
            // database call.
            if (transactionCount != 0 || CurrentTransaction == null) return;

            CurrentTransaction.Commit();
            CurrentTransaction = null;
            methodCalledOnRollback = null;
        }

        public bool RollbackTransaction() {
            // A rollback at any depth rolls back the whole transaction and ends its own level, so
            // the outer levels still have to call Commit or Rollback to unwind theirs.
            if (transactionCount <= 0) return false;

            transactionCount--;
            if (CurrentTransaction != null) {
                CurrentTransaction.Rollback();
                CurrentTransaction = null;

                if (methodCalledOnRollback != null) {
                    methodCalledOnRollback();
                    methodCalledOnRollback = null;
                }

                return true;
            }

            // This is reached when an inner rollback has already ended the transaction. The
            // remaining depth is cleared so later starts begin afresh.
            transactionCount = 0;
            return false;
        }

        public IDbTransaction StartTransaction(TransactionRollbackDelegate rollbackDelegate) {
            transactionCount++;
            // A nested start returns the existing transaction and ignores its own rollback
            // delegate.
            if (transactionCount > 1) {
                return CurrentTransaction;
            }

            CurrentTransaction = SqlConnection.BeginTransaction();
            methodCalledOnRollback = rollbackDelegate;

            return CurrentTransaction;
        }

        public bool IsTransactionInProgress {
            get { return transactionCount > 0; }
        }
    }
}
