/*
 * Tests, without any WPF, that a Homogenbereich record and the user config survive a write and
 * read through XML files, and that records are matched by identifier and own name. The constructor
 * creates a temporary folder for each test instance. Dispose removes it with every file the test
 * wrote there. The Datensatz helper fills each list with at least one entry, so a round trip
 * checks every list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using OBMENO_HobA_Assistent.Konstrukte;
using TALVARO;
using TALVARO.Basisklassen;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Only the classes of TALVARO.exe that need no WPF: the rules that saving, loading and
    /// deleting a Homogenbereich rest on.
    /// </summary>
    public class TalvaroTests : IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits without hyphens, so each test instance gets its own
        /// folder name.
        /// </summary>
        private readonly string m_Ordner = Path.Combine(Path.GetTempPath(), "TalvaroTests_" + Guid.NewGuid().ToString("N"));

        public TalvaroTests()
        {
            Directory.CreateDirectory(m_Ordner);
        }

        public void Dispose()
        {
            // The recursive flag also deletes the XML files inside; without it, Delete throws on a
            // folder that is not empty.
            Directory.Delete(m_Ordner, true);
        }

        private static SerializationNHBA Datensatz(string identifikator, string eigeneBezeichnung)
        {
            SerializationNHBA datensatz = new SerializationNHBA("Baustelle A", "2026-12-14--10-00-00_123456", identifikator,
                new List<Bezeichnung> { new Bezeichnung("Boden lösen", eigeneBezeichnung) },
                new List<Einheit> { new Einheit("m³", "12.50", "€", "Lösen + laden") },
                new List<Umrechnungsfaktoren> { new Umrechnungsfaktoren("2.4", "to", "verdichtet") },
                new List<Merkmal> { new Merkmal("Ton"), new Merkmal("Kies") },
                new List<Impath> { new Impath("a.jpg") });
            // Set after construction so that the round trip shows this property is read back.
            datensatz.Ursprungsbaustelle = "Baustelle A";
            return datensatz;
        }

        [Fact]
        public void Homogenbereich_wird_mit_seinen_Listen_aber_ohne_Baustelle_und_Ordner_gespeichert()
        {
            string datei = Path.Combine(m_Ordner, "hb.xml");

            NLocSerialize.SerializeToXML(Datensatz("123456", "HB 1"), datei);
            SerializationNHBA gelesen = NLocSerialize.DeSerializeFromXML(datei);

            Assert.Equal("123456", gelesen.Identifikator);
            Assert.Equal("Baustelle A", gelesen.Ursprungsbaustelle);
            // Both stay null after reading, so the test expects them to be left out of the saved
            // XML.
            Assert.Null(gelesen.CurrentBaustelle);
            Assert.Null(gelesen.FolderName);
            Assert.Equal("Boden lösen|HB 1", gelesen.Bez.Single().LV + "|" + gelesen.Bez.Single().Own);
            Assert.Equal("m³|12.50|€|Lösen + laden", string.Join("|", gelesen.Ein.Select(x => x.Un + "|" + x.Unprice + "|" + x.Uncurrency + "|" + x.Rema)));
            Assert.Equal("2.4|to|verdichtet", string.Join("|", gelesen.Calc.Select(x => x.Umz + "|" + x.Ume + "|" + x.Umt)));
            Assert.Equal(new[] { "Ton", "Kies" }, gelesen.Merk.Select(x => x.Feature));
            Assert.Equal("a.jpg", gelesen.Bild.Single().Imipath);
        }

        [Fact]
        public void UserConfig_haelt_Baustelle_und_Explorerpfad()
        {
            string datei = Path.Combine(m_Ordner, "UserConfig.xml");

            // The trailing backslash in the path must also come back unchanged.
            SerializeUserConfig.SerializeToXML(new DataUserConfig(new Baustelle("Baustelle A"), new Explorer(@"C:\Bilder\")), datei);
            DataUserConfig gelesen = SerializeUserConfig.DeSerializeFromXML(datei);

            Assert.Equal("Baustelle A", gelesen.baustelle.Config_previousBaustelle);
            Assert.Equal(@"C:\Bilder\", gelesen.explorer.Config_previousExplorerPath);
        }

        [Fact]
        public void EqualsOverride_erkennt_denselben_Datensatz_nach_Identifikator_und_eigener_Bezeichnung()
        {
            string datei = Path.Combine(m_Ordner, "hb.xml");
            NLocSerialize.SerializeToXML(Datensatz("123456", "HB 1"), datei);
            EqualsOverride vergleich = new EqualsOverride(Datensatz("123456", "HB 1"));

            // Compares against a copy loaded from disk, so equality must still hold after a save
            // and load.
            Assert.True(vergleich.Equals(NLocSerialize.DeSerializeFromXML(datei)));
            // Each of these differs in only one field, identifier or own name, so both fields must
            // count.
            Assert.False(vergleich.Equals(Datensatz("654321", "HB 1")));
            Assert.False(vergleich.Equals(Datensatz("123456", "HB 2")));
        }
    }
}
