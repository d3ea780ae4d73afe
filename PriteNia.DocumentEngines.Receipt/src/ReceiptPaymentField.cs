using PriteNia.DocumentEngines;


namespace PriteNia.DocumentEngines.Receipt {
	/// <summary>
	/// Represents a payment field for receipt result.
	/// </summary>
	public class ReceiptPaymentField: TextField, IReceiptPaymentField	{
		/// <summary>
		/// Creates empty 'ReceiptPaymentField' object.
		/// </summary>
		public ReceiptPaymentField() {
		}

		/// <summary>
		/// Creates new 'ReceiptPaymentField' object with a given parameters.
		/// </summary>
		/// <param name="text">Text field value.</param>
		/// <param name="confidence">Text field confidence.</param>
		public ReceiptPaymentField( string text, float confidence ): base( text, confidence ) {
		}
	}
}
