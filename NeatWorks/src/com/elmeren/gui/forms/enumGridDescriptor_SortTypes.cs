/*
 * Selects whether grid descriptors are sorted by visible name or by order.
 */
namespace com.elmeren.gui.forms 
{
	public enum enumGridDescriptor_SortTypes 
	{
		BY_VISIBLENAME,		
		BY_ORDER	
	}
}
