/*
 * Binds the text field parser base to receipt payment field types, adding only that constraint and
 * a parameterless constructor.
 */
using PriteNia.DocumentEngines;

namespace PriteNia.DocumentEngines.Receipt
{
	/// <summary>
	/// Receipt payment information parser binding.
	/// </summary>
	public abstract class ReceiptPaymentParserBase<TField> : TextFieldParserBase<TField>, IReceiptPaymentParserBase<TField> where TField : IReceiptPaymentField
	{

		#region Constructors

		public ReceiptPaymentParserBase() { }

		#endregion
	}
}
