// Stand-in for the maker's utility library obmeno.Util (not to be had here).
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

namespace obmeno.Util
{
    public static class Cl_XmlSerDeser<T>
    {
        public static void SerializeXmlFile(string path, T obj)
        {
            XmlSerializer writer = new XmlSerializer(typeof(T));
            using (StreamWriter file = new StreamWriter(path))
            {
                writer.Serialize(file, obj);
            }
        }

        public static T DeserializeXMLFile(string path)
        {
            XmlSerializer reader = new XmlSerializer(typeof(T));
            using (StreamReader file = new StreamReader(path))
            {
                return (T)reader.Deserialize(file);
            }
        }
    }

    public interface IHash
    {
        string GetHashAsString(long wert);
    }

    /// <summary>
    /// Der Rest des Wertes geteilt durch 10^stellen, mit so vielen Ziffern geschrieben.
    /// </summary>
    public class Hash_Divisionsrest : IHash
    {
        private readonly int m_Stellen;

        public Hash_Divisionsrest(int stellen)
        {
            m_Stellen = stellen;
        }

        public string GetHashAsString(long wert)
        {
            long teiler = 1;
            for (int i = 0; i < m_Stellen; i++)
            {
                teiler *= 10;
            }

            return (wert % teiler).ToString("D" + m_Stellen);
        }
    }

    public class CheckTextInput
    {
        private static readonly Regex Geraetenamen = new Regex(@"^(CON|PRN|AUX|NUL|COM[1-9]|LPT[1-9])(\..*)?$", RegexOptions.IgnoreCase);

        public string TextValidCharsWindowsFilename
        {
            get
            {
                return "Nicht erlaubt sind die Zeichen \\ / : * ? \" < > | und Steuerzeichen, "
                    + "ein Punkt oder Leerzeichen am Ende sowie die Namen CON, PRN, AUX, NUL, COM1 bis COM9 und LPT1 bis LPT9.";
            }
        }

        public bool IsValidWindowsFilename(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return false;
            }

            if (name.Any(c => c < 32 || "\\/:*?\"<>|".IndexOf(c) >= 0))
            {
                return false;
            }

            if (name.EndsWith(".") || name.EndsWith(" "))
            {
                return false;
            }

            return !Geraetenamen.IsMatch(name);
        }
    }
}
