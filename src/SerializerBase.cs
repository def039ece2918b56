/*
 * Converts a type T to and from XML with XmlSerializer. Subclasses inherit static Deserialize and
 * Serialize methods bound to their own type, which is how the session and account classes are read
 * and written.
 */
namespace TumblrPlugin
{
    using System.IO;
    using System.Text;
    using System.Xml;
    using System.Xml.Serialization;

    public abstract class SerializerBase<T>
    {
        public static T Deserialize(XmlDocument xmlDocument)
        {
            XmlNodeReader xmlNodeReader = new XmlNodeReader(xmlDocument.DocumentElement);
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));

            return (T)xmlSerializer.Deserialize(xmlNodeReader);
        }

        public static string Serialize(T obj)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
            StringBuilder stringBuilder = new StringBuilder();
            // The string carries an XML declaration naming UTF-16, because that is the encoding
            // StringWriter reports; XmlDocument.LoadXml accepts it.
            StringWriter writer = new StringWriter(stringBuilder);

            xmlSerializer.Serialize(writer, obj);

            return stringBuilder.ToString();
        }
    }
}
