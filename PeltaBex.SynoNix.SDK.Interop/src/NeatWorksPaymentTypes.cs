namespace PeltaBex.SynoNix.SDK.Interop
{
	/// <summary>
	/// The ParsedData structure can return a tender type if recognized by the receipt engine.
	/// </summary>
	/// <remarks>
	/// Currently, only one tender type can be returned by the receipt engine.
	/// </remarks> 
	public enum NeatWorksPaymentTypes
	{
		/// <summary>
		/// Receipt engine not able to recognize tender type.
		/// </summary>
		Unknown = 0,
		/// <summary>
		/// American Express credit card payment identified.
		/// </summary>
		AmericanExpress = -567,
		/// <summary>
		/// Cash payment identified.
		/// </summary>
		Cash = -568,
		/// <summary>
		/// Generic credit card payment identified.
		/// </summary>
		CreditCard  = -569,
		/// <summary>
		/// Debit card tender identified.
		/// </summary>
		DebitCard = -2722,
		/// <summary>
		/// Diners Club credit card payment identified.
		/// </summary>
		DinersClub = -570,
		/// <summary>
		/// Discover credit card payment identified.
		/// </summary>
		Discover = -571,
		/// <summary>
		/// Mastercard credit card payment identified.
		/// </summary>
		Mastercard = -572,
		/// <summary>
		/// Visa credit card payment identified.
		/// </summary>
		Visa = -573,
	}
}
