namespace ElmeRen.Core.Utilities
{
	/// <summary>
	/// Chooses how Serialization writes an entity: XML text (UTF-8), binary (Base64 as text),
	/// or plain XML text in UTF-16, as the config file stores it.
	/// </summary>
	public enum SerializationMode
	{
		XML,
		Binary,
		Plain
	}
}
