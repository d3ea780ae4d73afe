 
/*
 * Parameterless void callback signature, named for a transaction rollback.
 */
namespace MiraTro.Components.Database 
{ 
	public delegate void TransactionRollbackDelegate(); 
} 
