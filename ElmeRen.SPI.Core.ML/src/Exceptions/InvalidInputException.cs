using System;

namespace ElmeRen.SPI.Core.ML.Exceptions
{
	/// <summary>
	/// This exception is thrown when the given parameters are not within the acceptable limits.
	/// </summary>
	public class InvalidInputException : ApplicationException
	{
		/// <summary>
		/// No message is carried, so only the throw site shows which value was out of range.
		/// </summary>
		public InvalidInputException() : base()
		{

		}
	}
}
