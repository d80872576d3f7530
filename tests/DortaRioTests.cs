/*
 * xUnit tests drive the DortaRio dialogs from their Shown events and check Land.xml, the country
 * rules and the translation lookup against the tables in Konstante. Each test starts with Basis
 * deleted, and the tests run one after another, because they share that folder and open modal
 * forms. Clicks go through the protected OnClick, so PictureBox flags can be clicked as well as
 * tiles.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using DortaRio;
using gtc.Language;
using obmeno.Util;
using Xunit;

// The tests open forms and share the parameter folder.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class DortaRioTests
    {
        // Under Mono on Linux this is a folder in the current directory.
        private const string Basis = "C:\\obmeno-pilot-data\\";

        /// <summary>
        /// xUnit builds a new instance for each test, so this deletion runs before every test and
        /// removes whatever earlier tests wrote below Basis.
        /// </summary>
        public DortaRioTests()
        {
            if (Directory.Exists(Basis))
            {
                Directory.Delete(Basis, true);
            }
        }

        private static void Klick(Control control)
        {
            // OnClick is protected on Control, so reflection calls it with empty event args; this
            // raises Click for any control type.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
        }

        [Fact]
        public void Laenderauswahl_zeigt_die_angebotenen_Laender_und_OK_uebernimmt_die_Wahl()
        {
            FRM_Sprache dialog = new FRM_Sprache();
            Control[] kacheln = null;
            // ShowDialog blocks until the dialog closes, so the clicks run in Shown and BTN_OK
            // ends the modal loop.
            dialog.Shown += (s, e) =>
            {
                kacheln = dialog.Controls.Find("PNL_Daten", true)[0].Controls.Cast<Control>().ToArray();
                Klick(kacheln.Single(k => k.Name == "en-GB"));
                ((Button)dialog.Controls.Find("BTN_OK", true)[0]).PerformClick();
            };

            Assert.Equal(DialogResult.OK, dialog.ShowDialog());

            // The five offered codes appear in LaenderListe order; nl-NL is false there and gets
            // no tile.
            Assert.Equal(new[] { "de-DE", "en-GB", "fr-FR", "it-IT", "es-ES" }, kacheln.Select(k => k.Name));
            // The chosen tile is marked with the colour 255, 204, 0 and the others are not.
            Assert.Equal(Color.FromArgb(255, 204, 0), kacheln.Single(k => k.Name == "en-GB").BackColor);
            Assert.NotEqual(Color.FromArgb(255, 204, 0), kacheln.Single(k => k.Name == "de-DE").BackColor);
            Assert.Equal("en-GB", dialog.Code);
            Assert.Equal(eGtcLanguage.en, dialog.aktuellesLand.GtcLanguage);

            // The inactive nl-NL has no tile, and a click must still select.
            dialog = new FRM_Sprache();
            // With the inactive nl_NL preset, no tile matches the current country, and a click
            // must still select without throwing.
            dialog.OBMENOCode = Sprache.DortaRio.nl_NL;
            Exception fehler = null;
            dialog.Shown += (s, e) =>
            {
                try
                {
                    Klick(dialog.Controls.Find("fr-FR", true)[0]);
                }
                catch (Exception ex)
                {
                    // The exception is kept so it can be checked after ShowDialog returns, and OK
                    // is still clicked so the dialog closes.
                    fehler = ex;
                }
                ((Button)dialog.Controls.Find("BTN_OK", true)[0]).PerformClick();
            };

            dialog.ShowDialog();

            Assert.Null(fehler);
            Assert.Equal("fr-FR", dialog.Code);
        }

        [Fact]
        public void Flaggenliste_zeigt_das_aktuelle_Land_zuerst_und_ein_Klick_waehlt_ein_Land()
        {
            FRM_Sprache sprache = new FRM_Sprache();
            // Setting Code before building the list puts fr-FR first.
            sprache.Code = "fr-FR";
            FRM_Flaggen flaggen = new FRM_Flaggen(sprache, true, new Point(100, 100), FRM_Flaggen.Bildformate.mittel);
            PictureBox[] bilder = null;
            flaggen.Shown += (s, e) =>
            {
                bilder = flaggen.Controls.Find("PNL_Flaggen", true)[0].Controls.Cast<PictureBox>().ToArray();
                Klick(bilder.Single(b => b.Name == "it-IT"));
            };

            // Shown clicks no button, so ShowDialog only returns because the flag click closes the
            // list.
            flaggen.ShowDialog();

            // Five flags: only the active countries, without nl-NL.
            Assert.Equal(5, bilder.Length);
            Assert.Equal("fr-FR", bilder[0].Name);
            Assert.Equal(new Rectangle(0, 0, 48, 42), bilder[0].Bounds);
            Assert.Equal(new Size(48, 42), bilder[0].Image.Size);
            // The first flag is at y 0 and the third at y 96, so flags sit in one column 48 px
            // apart, leaving 6 px under each 42 px image.
            Assert.Equal(new Point(0, 96), bilder[2].Location);
            Assert.Equal("it-IT", flaggen.neueLaendereinstellung.Code);
            Assert.False(flaggen.Visible);
        }

        [Fact]
        public void LandXml_wird_angelegt_gelesen_und_ein_unbekannter_Code_ersetzt()
        {
            FRM_Sprache sprache = new FRM_Sprache();
            // A fresh ParameterVerzeichnis gets a new Land.xml with de-DE.
            sprache.ParameterVerzeichnis = "Kunde";
            string kundenDatei = Path.Combine(sprache.ParameterVerzeichnis, "Land.xml");
            Assert.Equal("de-DE", Cl_XmlSerDeser<LandXML>.DeserializeXMLFile(kundenDatei).Code);

            sprache = new FRM_Sprache();
            string landDatei = Path.Combine(sprache.ParameterVerzeichnis, "Land.xml");
            sprache.Code = "fr-FR";
            // SchreibenCode stores the current code, so a new dialog reads fr-FR back.
            sprache.SchreibenCode();
            Assert.Equal("fr-FR", new FRM_Sprache().Code);

            // An unknown code in the file gives de-DE on load, and the file is rewritten with
            // de-DE.
            Cl_XmlSerDeser<LandXML>.SerializeXmlFile(landDatei, new LandXML { Code = "xx-XX" });
            Assert.Equal("de-DE", new FRM_Sprache().Code);
            Assert.Equal("de-DE", Cl_XmlSerDeser<LandXML>.DeserializeXMLFile(landDatei).Code);

            // An inactive code in the file is handled like an unknown one.
            Cl_XmlSerDeser<LandXML>.SerializeXmlFile(landDatei, new LandXML { Code = "nl-NL" });
            sprache = new FRM_Sprache();
            Assert.Equal("de-DE", sprache.Code);
            Assert.Equal("de-DE", sprache.aktuellesLand.Code);
            Assert.Equal("de-DE", Cl_XmlSerDeser<LandXML>.DeserializeXMLFile(landDatei).Code);
        }

        [Fact]
        public void Regeln_fuer_Code_OBMENOCode_und_GtcLanguageUmstellen()
        {
            FRM_Sprache sprache = new FRM_Sprache();
            // nl is inactive, so switching to it keeps de-DE.
            sprache.aktuellesLand.GtcLanguageUmstellen(eGtcLanguage.nl);
            Assert.Equal("de-DE", sprache.Code);

            // Mono's input language has no culture, which LaenderListe does not hold.
            Assert.Equal("de-DE", new FRM_Sprache(true).aktuellesLand.Code);

            sprache = new FRM_Sprache();
            sprache.aktuellesLand.GtcLanguageUmstellen(eGtcLanguage.it);
            Assert.Equal("it-IT", sprache.Code);
            sprache.aktuellesLand.GtcLanguageUmstellen(eGtcLanguage.fr);
            Assert.Equal("fr-FR", sprache.Code);

            // Unknown and inactive codes both fall back to de-DE instead of keeping the earlier
            // fr-FR.
            sprache.Code = "xx-XX";
            Assert.Equal("de-DE", sprache.Code);
            sprache.Code = "nl-NL";
            Assert.Equal("de-DE", sprache.Code);

            // The enum name is written with a hyphen instead of the underscore, and Land and
            // GtcLanguage follow the new code.
            sprache.OBMENOCode = Sprache.DortaRio.es_ES;
            Assert.Equal("es-ES", sprache.Code);
            Assert.Equal("ES", sprache.aktuellesLand.Land);
            Assert.Equal(eGtcLanguage.es, sprache.aktuellesLand.GtcLanguage);
            sprache.aktuellesLand.GtcLanguageUmstellen(eGtcLanguage.en);
            Assert.Equal("en-GB", sprache.Code);
        }

        private static byte[] Texte()
        {
            // Two lines of "sprache;schluessel;text"; the tests show that | in a text becomes CRLF
            // in the translation.
            return Encoding.UTF8.GetBytes("de;LBL_Datei;Datei {0} von {1}|weiter\nen;LBL_Datei;File {0} of {1}|next\n");
        }

        [Fact]
        public void Uebersetzung_aus_dem_ResourceStream()
        {
            FRM_Sprache sprache = new FRM_Sprache();
            sprache.Entwicklung = false;
            sprache.ResourceStream = new MemoryStream(Texte());

            // {0} and {1} come from the array and the third argument is added at the end: "Datei
            // {0} von {1}|weiter" gives "Datei 3 von 7", CRLF, "weiter!".
            Assert.Equal("Datei 3 von 7\r\nweiter!", sprache.UebersetzeText("", "LBL_Datei", "!", "", new[] { "3", "7" }));
            Assert.True(sprache.TextVorhanden("LBL_Datei"));
            Assert.False(sprache.TextVorhanden("LBL_Fehlt"));
            // With Entwicklung false, a missing key returns the given default text.
            Assert.Equal("Vorgabe", sprache.UebersetzeText("LBL_Fehlt", "Vorgabe"));

            sprache.Entwicklung = true;
            // With Entwicklung true, a missing key returns the **ERR text of Translate instead of
            // the default.
            Assert.StartsWith("**ERR", sprache.UebersetzeText("LBL_Fehlt", "Vorgabe"));

            // Changing Code also changes the language used for lookup.
            sprache.Code = "en-GB";
            Assert.Equal("File 3 of 7\r\nnext", sprache.UebersetzeText("", "LBL_Datei", "", "", new[] { "3", "7" }));
        }

        [Fact]
        public void Uebersetzung_aus_der_Datei_des_DLLName()
        {
            FRM_Sprache sprache = new FRM_Sprache();
            File.WriteAllBytes(Path.Combine(sprache.ParameterVerzeichnis, "gtcOBMENO_Resources_Auftrag.gxres"), Texte());
            // The .gxres file named after DLLName is not read before DLLName is set.
            Assert.False(sprache.TextVorhanden("LBL_Datei"));

            sprache.DLLName = "Auftrag";

            Assert.Equal("Datei 1 von 2\r\nweiter", sprache.UebersetzeText("", "LBL_Datei", "", "", new[] { "1", "2" }));
        }
    }
}
