/*
 * Holds fixed tables for the countries. LaenderListe says whether a code is offered, FlaggenListe
 * names its flag resource, and GtcLanguageMatrix gives the country each gtc language switches to.
 */
using gtc.Language;
using System.Collections.Generic;

namespace DortaRio
{
    /// <summary>
    /// All three tables hold the same six codes. nl-NL is false both in LaenderListe and in
    /// GtcLanguageMatrix, and the tests show what follows: it gets no tile or flag, setting it as
    /// Code gives de-DE, and switching to nl keeps the current country.
    /// </summary>
    public static class Konstante
    {
        /// <summary>
        /// Ländercode und ob das Land angeboten wird
        /// </summary>
        public static readonly Dictionary<string, bool> LaenderListe = new Dictionary<string, bool>
        {
            { "de-DE", true },
            { "en-GB", true },
            { "fr-FR", true },
            { "it-IT", true },
            { "es-ES", true },
            { "nl-NL", false }
        };

        /// <summary>
        /// Ländercode und Name des Flaggenbildes in den Resourcen
        /// </summary>
        public static readonly Dictionary<string, string> FlaggenListe = new Dictionary<string, string>
        {
            { "de-DE", "Flagge_Deutschland" },
            { "en-GB", "Flagge_Grossbritannien" },
            { "fr-FR", "Flagge_Frankreich" },
            { "it-IT", "Flagge_Italien" },
            { "es-ES", "Flagge_Spanien" },
            { "nl-NL", "Flagge_Niederlande" }
        };

        /// <summary>
        /// Sprache und das Land, auf das sie umgestellt wird
        /// </summary>
        public static readonly Dictionary<eGtcLanguage, GtcLanguageEintrag> GtcLanguageMatrix = new Dictionary<eGtcLanguage, GtcLanguageEintrag>
        {
            { eGtcLanguage.de, new GtcLanguageEintrag("de-DE", true) },
            { eGtcLanguage.en, new GtcLanguageEintrag("en-GB", true) },
            { eGtcLanguage.fr, new GtcLanguageEintrag("fr-FR", true) },
            { eGtcLanguage.it, new GtcLanguageEintrag("it-IT", true) },
            { eGtcLanguage.es, new GtcLanguageEintrag("es-ES", true) },
            { eGtcLanguage.nl, new GtcLanguageEintrag("nl-NL", false) }
        };
    }

    /// <summary>
    /// One value of GtcLanguageMatrix: the country code a language maps to and whether that country
    /// may be switched to; both properties stay settable after construction.
    /// </summary>
    public class GtcLanguageEintrag
    {
        public string LaenderCode { get; set; }

        public bool IstAktiv { get; set; }

        /// <summary>
        /// Stores both arguments as given, with no check that the code appears in LaenderListe or
        /// FlaggenListe.
        /// </summary>
        public GtcLanguageEintrag(string laenderCode, bool istAktiv)
        {
            LaenderCode = laenderCode;
            IstAktiv = istAktiv;
        }
    }
}
