using gtc.Language;
using System.Drawing;

namespace DortaRio
{
    public delegate void GtcLanguageUmstellen_delegate(eGtcLanguage GtcLanguageNeu);

    /// <summary>
    /// Ein Land der Länderliste mit seiner Sprache und seinen Flaggen.
    /// Ein neues Land ist de-DE, damit eine fehlende Land.xml mit de-DE angelegt wird.
    /// </summary>
    public class Sprache
    {
        /// <summary>
        /// Ein Eintrag je Ländercode, "-" als "_" geschrieben
        /// </summary>
        public enum DortaRio
        {
            de_DE,
            en_GB,
            fr_FR,
            it_IT,
            es_ES,
            nl_NL
        }

        public string Code { get; set; } = "de-DE";

        public string SprachCode { get; set; } = "de";

        public string Land { get; set; } = "DE";

        public eGtcLanguage GtcLanguage { get; set; }

        public Image Bild_32 { get; set; }

        public Image Bild_48 { get; set; }

        public Image Bild_64 { get; set; }

        public GtcLanguageUmstellen_delegate GtcLanguageUmstellen { get; set; }
    }
}
