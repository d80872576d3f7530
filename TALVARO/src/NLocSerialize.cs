/*
 * Writes a SerializationNHBA to an XML file with XmlSerializer and reads one back. Both methods
 * build the serializer for the same type, so a file written by one loads with the other.
 */
using System.IO;
using System.Xml.Serialization;

namespace TALVARO
{
    /// <summary>
    /// Schreibt und liest einen Homogenbereich als XML-Datei.
    /// </summary>
    public static class NLocSerialize
    {
        /// <summary>
        /// Serialize to xml
        /// </summary>
        public static void SerializeToXML(SerializationNHBA nhba, string path)
        {
            XmlSerializer writer = new XmlSerializer(typeof(SerializationNHBA));
            // StreamWriter with only a path replaces an existing file and writes UTF-8.
            StreamWriter file = new StreamWriter(path);
            writer.Serialize(file, nhba);
            file.Close();
        }

        /// <summary>
        /// Deserialize from xml
        /// </summary>
        public static SerializationNHBA DeSerializeFromXML(string path)
        {
            XmlSerializer reader = new XmlSerializer(typeof(SerializationNHBA));
            using (StreamReader file = new StreamReader(path))
            {
                // The cast holds because the serializer was built for SerializationNHBA; XML that
                // does not fit makes Deserialize throw InvalidOperationException.
                SerializationNHBA nhba = (SerializationNHBA)reader.Deserialize(file);
                file.Close();
                return nhba;
            }
        }
    }
}
