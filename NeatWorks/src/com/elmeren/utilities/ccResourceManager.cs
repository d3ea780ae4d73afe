/*
 * Reads strings from a type's component resources and passes each one through
 * ccTokenManager.DeTokenize before returning it.
 */
using System.ComponentModel;

namespace com.elmeren.utilities
{
	/// <summary>
	/// Summary description for ccResourceManager.
	/// </summary>
	class ccResourceManager: ComponentResourceManager
	{
		private ComponentResourceManager objComponentResourceManager;
		public ccResourceManager()
		{
		}

		public ccResourceManager(System.Type t)
		{
			// Only this constructor creates the inner manager that GetString reads from.
			this.objComponentResourceManager = new ComponentResourceManager(t);
		}

		public override string GetString(string strResourceKey)
		{
			string strOriginalValue = this.objComponentResourceManager.GetString(strResourceKey);
			return ccTokenManager.DeTokenize(strOriginalValue);
		}
	}
}
