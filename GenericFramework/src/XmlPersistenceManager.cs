/*
 * Static helpers that tie a file or string to one serializer. The four public methods open an
 * XmlReader or XmlWriter. The private Read and Write then pick DataContractSerializer for
 * XmlDataContract and XmlSerializer otherwise, each built from typeof(T).
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;

namespace GenericFramework
{
    /// <summary>
    /// Xml is the default for every public method.
    /// </summary>
    public enum SerializerType
    {
        Xml,
        XmlDataContract
    }

    /// <summary>
    /// Reads and writes objects as XML files or strings, with XmlSerializer or, for DataContract
    /// types (and their KnownType subclasses), DataContractSerializer.
    /// </summary>
    public static class XmlPersistenceManager
    {
        public static T LoadFromFile<T>(string path, SerializerType serializerType = SerializerType.Xml)
        {
            // The reader is disposed once the deserialized object has been returned.
            using (var reader = XmlReader.Create(path))
            {
                return Read<T>(reader, serializerType);
            }
        }

        public static void SaveToFile<T>(string path, T value, SerializerType serializerType = SerializerType.Xml, bool indent = false)
        {
            // XmlWriter.Create creates or overwrites the file. With indent false, elements are
            // written without line breaks between them.
            using (var writer = XmlWriter.Create(path, new XmlWriterSettings { Indent = indent }))
            {
                Write(writer, value, serializerType);
            }
        }

        public static string WriteToString<T>(T value, SerializerType serializerType = SerializerType.Xml)
        {
            var builder = new System.Text.StringBuilder();
            // Disposing the writer flushes its buffer into builder, so the text has to be read
            // after the using block ends.
            using (var writer = XmlWriter.Create(builder))
            {
                Write(writer, value, serializerType);
            }
            return builder.ToString();
        }

        public static T ReadFromString<T>(string xml, SerializerType serializerType = SerializerType.Xml)
        {
            using (var reader = XmlReader.Create(new StringReader(xml)))
            {
                return Read<T>(reader, serializerType);
            }
        }

        private static void Write<T>(XmlWriter writer, T value, SerializerType serializerType)
        {
            if (serializerType == SerializerType.XmlDataContract)
            {
                // Both branches build the serializer from typeof(T), not from the runtime type of
                // value.
                new DataContractSerializer(typeof(T)).WriteObject(writer, value);
            }
            else
            {
                new XmlSerializer(typeof(T)).Serialize(writer, value);
            }
        }

        private static T Read<T>(XmlReader reader, SerializerType serializerType)
        {
            if (serializerType == SerializerType.XmlDataContract)
            {
                return (T)new DataContractSerializer(typeof(T)).ReadObject(reader);
            }
            // Any serializerType other than XmlDataContract falls through to XmlSerializer.
            return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
        }
    }
}
