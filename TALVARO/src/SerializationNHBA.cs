/*
 * Gathers an identifier, an origin name and lists of Bezeichnung, Einheit, Umrechnungsfaktoren,
 * Merkmal and Impath into one object for XML serialization; the parameterless constructor lets
 * XmlSerializer rebuild it.
 */
using System.Collections.Generic;

namespace TALVARO
{
    public class SerializationNHBA
    {
        /// <summary>
        /// XmlIgnore keeps these two out of the XML, so after deserialization they are null until
        /// set again.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]        
        public string CurrentBaustelle { get; set; }

        [System.Xml.Serialization.XmlIgnore()]
        public string FolderName { get; set; }
        public string Identifikator { get; set; }
        /// <summary>
        /// Not assigned by the full constructor, so it must be set separately.
        /// </summary>
        public string Ursprungsbaustelle { get; set; }
        public List<Bezeichnung> Bez { get; set; }
        public List<Einheit> Ein { get; set; }
        public List<Umrechnungsfaktoren> Calc { get; set; }
        public List<Merkmal> Merk { get; set; }
        public List<Impath> Bild { get; set; }

        public SerializationNHBA(string currentBaustelle, string folderName, string identifikator, List<Bezeichnung> bez, List<Einheit> ein, List<Umrechnungsfaktoren> calc, List<Merkmal> merk, List<Impath> bild)
        {
            CurrentBaustelle = currentBaustelle;
            FolderName = folderName;
            Identifikator = identifikator;
            Bez = bez;
            Ein = ein;
            Calc = calc;
            Merk = merk;
            Bild = bild;
        }

        public SerializationNHBA()
        {
        }
    }

}
