#region Namespaces
using System;
using System.IO;
using System.Text;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;
using log4net;
#endregion

namespace PeltaBex.SynoNix.MigrationWizard.Legacy.MiraTro.Components.Config
{
  /// <summary>
  /// Encapsulates serialization and deserialization services
  /// </summary>
  /// <remarks>
  /// Applicable to all entities. Entities serialized using Binary Serialization or
  /// XMLSerialization.
  /// </remarks>
  public sealed class Serialization<objT>
	{
		#region "CTORs" region
		/// <summary>
		/// Default constructor.
		/// </summary>
		private Serialization()
		{
			//No implementation provided
		}
		#endregion // End of "CTORs" region

		#region Public methods region

		#region Serialize methods
		/// <summary>
		/// Serialize a passed entity to string
		/// </summary>
		/// <remarks>
		/// Supports Binary Serialization and XML Serialization of an entity.
		/// </remarks>
		/// <param name="entity">Entity to be serialized</param>
		/// <param name="serializationMode">Mode to serialize the entity in</param>
		/// <returns>String object containing the serialized entity</returns>
		public static string Serialize(objT entity, SerializationMode serializationMode)
		{
			// First serialize the entity to a stream
			Stream sourceStream = new MemoryStream();
			// The ref overload may not replace the stream here, so the cast to MemoryStream below
			// holds.
			Serialize(entity, ref sourceStream, serializationMode);

			// Convert the serialized stream data into a byte array
			byte[] serializedData = ((MemoryStream)sourceStream).ToArray();

			// Based on the serialization mode convert the byte[] (representing
			// a XML Serialized object or Binary Serialized object) to a string
			switch (serializationMode)
			{
				case SerializationMode.Binary:
          // Binary output is arbitrary bytes, so it is Base64-encoded to survive as text;
          // Deserialize reverses this.
          return Convert.ToBase64String(serializedData);

				case SerializationMode.XML:
					return new UTF8Encoding().GetString(serializedData);

				// An unknown mode yields an empty string rather than an exception.
				default:
					return string.Empty;
			} // switch
		} // Serialize()

		/// <summary>
		/// Serialize a passed entity to a passed stream
		/// </summary>
		/// <remarks>
		/// Supports Binary Serialization and XML Serialization of an entity.
		/// </remarks>
		/// <param name="entity">Entity to be serialized</param>
		/// <param name="stream">Stream to serialize the entity to</param>
		/// <param name="serializationMode">Mode to serialize the entity in</param>
		/// <returns>Boolean value denoting Success (true) or Failure (false)</returns>
		public static bool Serialize(objT entity, ref Stream stream, SerializationMode serializationMode)
		{
			// Errors are logged and rethrown, so callers always see the failure; true is returned
			// only on success.
			try
			{
				// An unrecognised mode writes nothing and still returns true.
				switch (serializationMode)
				{
					case SerializationMode.Binary:
						System.Runtime.Serialization.IFormatter formatter = new BinaryFormatter();
						formatter.Serialize(stream, entity);
						break;

					case SerializationMode.XML:
						XmlSerializer serializer = new XmlSerializer(typeof(objT));
						serializer.Serialize(stream, entity);
						break;
				} // switch

			} // try
			catch (Exception e)
			{
				logger.Error(e);
				throw;
			}

			return true;

		} // Serialize()
		#endregion

		#region Deserialize methods
		/// <summary>
		/// Deserialize a string into an entity
		/// </summary>
		/// <remarks>
		/// Supports Binary Serialization and XML Serialization of an entity.
		/// </remarks>
		/// <param name="serializedData">String object containing serialized data</param>
		/// <param name="serializationMode">Mode to deserialize the entity from</param>
		/// <returns>Entity of type objT</returns>
		public static objT Deserialize(string serializedData, SerializationMode serializationMode)
		{
			byte[] byteArray = null;
			
			
      Stream stream;

			// An unrecognised mode leaves byteArray null, and the MemoryStream constructor then
			// throws ArgumentNullException.
			switch(serializationMode)
			{
				case SerializationMode.Binary:
          byteArray = Convert.FromBase64String(serializedData);
          break;

				case SerializationMode.XML:
					// Must match the UTF-8 decoding used in Serialize so a round trip gives the
					// same XML.
					byteArray = new UTF8Encoding().GetBytes(serializedData);
					break;
			} // switch

			// Convert the byte array to a Stream
			stream = new MemoryStream(byteArray);

			return Deserialize(stream, serializationMode);
		} // Deserialize()

		/// <summary>
		/// Deserialize a passed stream into an entity
		/// </summary>
		/// <remarks>
		/// Supports Binary Serialization and XML Serialization of an entity.
		/// </remarks>
		/// <param name="stream">Stream to deserialize the entity from</param>
		/// <param name="serializationMode">Mode to deserialize the entity from</param>
		/// <returns>Entity of type objT</returns>
		public static objT Deserialize(Stream stream, SerializationMode serializationMode)
		{
			object entity = null;
			try
			{
				switch (serializationMode)
				{
					case SerializationMode.Binary:
						BinaryFormatter binaryFormatter = new BinaryFormatter();
						// The cast checks the type here, so a stream holding another type fails
						// inside the try and is logged.
						entity = (objT)binaryFormatter.Deserialize(stream);
						break;

					case SerializationMode.XML:
						XmlSerializer xmlSerializer = new XmlSerializer(typeof(objT));
						entity = (objT)xmlSerializer.Deserialize(stream);
						break;
				} // switch
			} // try
			catch(Exception e)
			{
				logger.Error(e);
				throw;
			}

			// An unrecognised mode leaves entity null, which returns null for reference types and
			// throws for value types.
			return (objT)entity;

		} // Deserialize()
		#endregion

		#endregion //End of "Public methods" region

    private static readonly ILog logger = LogManager.GetLogger("Serialization");

	} // class
} //namespace
