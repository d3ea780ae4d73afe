/*
 * Stores a payment type next to the text and confidence handed to the base field. Without
 * arguments it starts as Unknown, with empty text and zero confidence.
 */
namespace PriteNia.DocumentEngines.Receipt.Neat
{
	public class NeatReceiptPaymentTypeField : ReceiptPaymentField, INeatReceiptPaymentTypeField
	{
		#region Private members

		private NeatReceiptPaymentType m_payment;

		#endregion


		#region Constuctors

		public NeatReceiptPaymentTypeField()
			: this(NeatReceiptPaymentType.Unknown, string.Empty, 0.0f) { }

		public NeatReceiptPaymentTypeField(NeatReceiptPaymentType payment, string text, float confidence)
			: base(text, confidence)
		{
			m_payment = payment;
		}

		#endregion

		#region Interface properties

		/// <summary>
		/// The setter changes only the type, so it can be reassigned after construction while the
		/// base text stays as it was.
		/// </summary>
		public NeatReceiptPaymentType Type
		{
			get { return m_payment; }
			set { m_payment = value; }
		}

		#endregion
	}
}
