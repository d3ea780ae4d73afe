/*
 * Converts objects of the type parameter to and from strings or streams in three modes. The string
 * overloads wrap the stream overloads through an in-memory buffer: Binary uses BinaryFormatter
 * plus Base64, XML uses XmlSerializer with UTF-8 text, and Plain uses XmlSerializer with UTF-16
 * little-endian text. Stream failures are logged through the shared static logger and rethrown.
 */
using System;
using System.IO;
using System.Text;

namespace ElmeRen.Core.Utilities
{
	public sealed class Serialization<objT>
	{
		/// <summary>
		/// The private constructor means the class is only used through its static members.
		/// </summary>
		private Serialization(){}

		public static string Serialize(objT entity, SerializationMode serializationMode)
		{
			//Create a memory file
			Stream mem = new MemoryStream();

			Serialization<objT>.Serialize(entity, ref mem, serializationMode);
			
			// ToArray copies the whole buffer whatever the stream position is, so the stream needs
			// no rewind after writing.
			byte[] memContent = ((MemoryStream)mem).ToArray();			

			switch (serializationMode)
			{
				case SerializationMode.Binary:
					return Convert.ToBase64String(memContent);
				case SerializationMode.XML:
					UTF8Encoding encoding = new UTF8Encoding() ;
					return encoding.GetString(memContent);
				case SerializationMode.Plain:
					return new UnicodeEncoding().GetString(memContent);
			}

			// This is reached only for a mode value not listed above.
			return string.Empty;
		}
		public static bool Serialize(objT entity,ref Stream stream, SerializationMode serializationMode)
		{
			try
			{
				switch (serializationMode)
				{
					case SerializationMode.Binary:
						System.Runtime.Serialization.IFormatter bformatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
						bformatter.Serialize(stream,entity);
						break;
					case SerializationMode.XML:
						System.Xml.Serialization.XmlSerializer xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(objT));
						xmlSerializer.Serialize(stream,entity);
						break;
					case SerializationMode.Plain:
						StreamWriter writer = new StreamWriter(stream, new UnicodeEncoding(false, false));
						new System.Xml.Serialization.XmlSerializer(typeof(objT)).Serialize(writer, entity);
						writer.Flush();
						break;
				}
			}
			catch (Exception e)
			{
				logger.Error(e);
				// A bare throw keeps the original stack trace, so the method returns true only on
				// success.
				throw;
			}

			return true;
		}

		public static objT Deserialize(string serializedData, SerializationMode serializationMode)
		{
			byte[] memContent = null;
			switch (serializationMode)
			{
				case SerializationMode.Binary:
					memContent = Convert.FromBase64String(serializedData);
					break;
				case SerializationMode.XML:
					UTF8Encoding encoding = new UTF8Encoding() ;
					memContent = encoding.GetBytes(serializedData);
					break;
				case SerializationMode.Plain:
					memContent = new UnicodeEncoding().GetBytes(serializedData);
					break;
			}
			// For an unlisted mode, memContent is still null here, and the MemoryStream
			// constructor throws.
			Stream mem = new MemoryStream(memContent);

			return Serialization<objT>.Deserialize(mem,serializationMode);
		}


		public static objT Deserialize(Stream stream, SerializationMode serializationMode)
		{
			object returnEntity=null;
			try
			{	
				switch (serializationMode)
				{
					case SerializationMode.Binary:
						System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bformatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
						returnEntity = (objT)bformatter.Deserialize(stream);
						break;
					case SerializationMode.XML:
					// Plain shares this path because the XML reader works out the text encoding
					// from the bytes themselves.
					case SerializationMode.Plain:
						System.Xml.Serialization.XmlSerializer xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(objT));
						returnEntity = (objT)xmlSerializer.Deserialize(stream);
						break;
				}//END switch SerializationMode
			}
				catch (Exception e)
			{
				logger.Error(e);
				throw;
			}
			return (objT)returnEntity;
		} // Deserialize

		//Member Variables
		private static readonly log4net.ILog logger = log4net.LogManager.GetLogger("Serialization");
	} //END of class Serialization
} //END of namespace ElmeRen.Core.Utilities
