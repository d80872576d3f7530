using System.Xml.Serialization;
using System.IO;
 
namespace TALVARO.Basisklassen
{
    /// <summary>
    /// Behälter,der beim Schliessen des Programmes serialisiert wird.
    /// Er nimmt alle benötigten Parameter auf, um beim nächsten Laden des Programmes
    /// wieder gestartet werden zu können.
    /// ACHTUNG: Da das Programm noch läuft, können andere User Änderungen durchführen.
    /// Parameter,welche beim nächsten Programmstart nicht mehr richtig sind,können nicht berücksichtigt werden.
    /// </summary>
    public class DataUserConfig
    {
        /// <summary>
        /// Both objects are written as child elements by XmlSerializer; either one comes back null
        /// if the file lacks it.
        /// </summary>
        public Baustelle    baustelle   { get; set; }
        public Explorer     explorer    { get; set; }
        public  DataUserConfig(Baustelle bau, Explorer explo)
        {
            baustelle   = bau;
            explorer    = explo;
        } 
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor; removing this one or those in
        /// Baustelle and Explorer breaks serialization.
        /// </summary>
        public DataUserConfig() { }
    }


    public class Baustelle
    {
        public string Config_previousBaustelle { get; set; }

        public Baustelle(string configprevBau)
        {
            Config_previousBaustelle = configprevBau;
        }
        public Baustelle() { }
    }

    public class Explorer
    {
        public string Config_previousExplorerPath { get; set; }
        public Explorer(string configprevExplorer)
        {
            Config_previousExplorerPath = configprevExplorer;
        }
        public Explorer() { }
    }

    /// <summary>
    /// Es wird versucht,eine mögliches Fensterposition des letzten Programmdurchlaufs
    /// und die vorher gewähle Baustelle zu ermitteln
    /// HINWEIS: bei Fensterposition nicht möglich,Baustelle nicht mehr vorhanden
    /// </summary>
    public static class SerializeUserConfig
    {
        
        //Hier wird das Serialisierungsobjekt übergeben

        /// <summary>
        /// Serialize to xml
        /// </summary>
        /// <param name="usCo"></param>
        public static void SerializeToXML(DataUserConfig usCo, string path)
        {
            // StreamWriter replaces any existing file at path, so the previous configuration is
            // overwritten.
            XmlSerializer writer = new System.Xml.Serialization.XmlSerializer(typeof(DataUserConfig));
            StreamWriter file = new StreamWriter(path);
            writer.Serialize(file, usCo);
            file.Close();
        }
       /// <summary>
       /// Deserialize from xml
       /// </summary>
       /// <param name="path"></param>
       /// <returns></returns>

        public static DataUserConfig DeSerializeFromXML(string path)
        {
            // The file must hold a DataUserConfig root as written by SerializeToXML; any other
            // content makes Deserialize throw.
            System.Xml.Serialization.XmlSerializer reader = new XmlSerializer(typeof(DataUserConfig));
            // using closes the file also when Deserialize throws.
            using (StreamReader file = new StreamReader(path))
            {
                DataUserConfig usCoList;
                usCoList = (DataUserConfig)reader.Deserialize(file);
                file.Close();
                return usCoList;
            }
        }
    }
}
