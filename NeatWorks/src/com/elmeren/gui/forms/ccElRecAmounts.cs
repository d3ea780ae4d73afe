// this class provides storage for the amounts on a receipt when 
// possibly more than one amount occurs on the same receipt

namespace com.elmeren.gui.forms
{
	/// <summary>
	/// Each list is created empty with its field, so readers never find null, but the lists are
	/// public and may be replaced.
	/// </summary>
	class ccElRecAmounts
	{
      /// <summary>
      /// ArrayList is untyped, so element types are not checked when added.
      /// </summary>
      public System.Collections.ArrayList olstAmount = new System.Collections.ArrayList();
		public System.Collections.ArrayList olstGST = new System.Collections.ArrayList();
      public System.Collections.ArrayList olstPST = new System.Collections.ArrayList();
      public System.Collections.ArrayList olstSalesTax = new System.Collections.ArrayList();
	}
}
