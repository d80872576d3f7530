// Stand-in for the maker's translation library gtc.Language (not to be had here).
// Its data format is this stand-in's own plain one: UTF-8 lines "sprache;schluessel;text".
// It is not the maker's .gxres format: nothing is decoded.
using System;
using System.Collections.Generic;
using System.Text;

namespace gtc.Language
{
    public enum eGtcLanguage
    {
        de,
        en,
        fr,
        it,
        es,
        nl
    }

    public class CL_gtcLanguageSettings
    {
        private readonly Dictionary<string, string> m_Texte = new Dictionary<string, string>();

        private eGtcLanguage m_Sprache = eGtcLanguage.de;

        public CL_gtcLanguageSettings()
        {
        }

        public CL_gtcLanguageSettings(byte[] daten, eGtcLanguage sprache)
        {
            m_Sprache = sprache;
            string[] zeilen = Encoding.UTF8.GetString(daten).Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string zeile in zeilen)
            {
                string[] teile = zeile.Split(new[] { ';' }, 3);
                if (teile.Length == 3)
                {
                    m_Texte[teile[0].Trim() + ";" + teile[1].Trim()] = teile[2];
                }
            }
        }

        public void SetLanguage(eGtcLanguage sprache)
        {
            m_Sprache = sprache;
        }

        /// <summary>
        /// Der Text der aktuellen Sprache, sonst ein Text, der mit "**ERR" beginnt.
        /// </summary>
        public string Translate(string key)
        {
            string text;
            if (m_Texte.TryGetValue(m_Sprache + ";" + key, out text))
            {
                return text;
            }

            return "**ERR " + key;
        }
    }

    public interface ITranslation
    {
        CL_gtcLanguageSettings Init(string name, byte[] daten, eGtcLanguage sprache);
    }

    public class Translation : ITranslation
    {
        public static readonly ITranslation Instance = new Translation();

        private Translation()
        {
        }

        public CL_gtcLanguageSettings Init(string name, byte[] daten, eGtcLanguage sprache)
        {
            return new CL_gtcLanguageSettings(daten, sprache);
        }
    }
}
