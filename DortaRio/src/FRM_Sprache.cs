/*
 * Lets the user pick a country from a grid of flag tiles, and resolves UI texts in the matching
 * language. A country code such as "de-DE" is read from Land.xml in a parameter directory and
 * checked against Konstante.LaenderListe. The Code setter then builds m_aktuellesLand and switches
 * the language of the translator Uebersetzung. ResourceLaden rebuilds that translator from a
 * resource file, using whatever language m_aktuellesLand holds at that moment, so it has to run
 * after the code is settled. The UebersetzeText and UebersetzeObjekt families all end in the same
 * lookup: prefix, key and suffix key are joined, looked up, and replaced by a default text when
 * missing. The GtcLanguageUmstellen delegate on each Sprache points back to GtcLanguageIntern, so
 * a language change raised there runs through the Code setter again.
 */
using gtc.Language;
using obmeno.Util;
using OBMENO_Controls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace DortaRio
{
    public partial class FRM_Sprache : Form
    {
        #region Felder

        /// <summary>
        /// True only between MouseDown and MouseUp on the header label; MouseMove moves the form
        /// only while it is set.
        /// </summary>
        Boolean FensterBewegen = false;
        /// <summary>
        /// Maps each country code to its tile panel built in Load. Auswahl_Click looks tiles up
        /// here by the clicked control's Name.
        /// </summary>
        Dictionary<string, Panel> PanelListe = new Dictionary<string, Panel>();

        /// <summary>
        /// Cursor offset inside the header label at MouseDown. It is subtracted from the screen
        /// cursor position while dragging, so the grabbed point stays under the cursor.
        /// </summary>
        Point MausPosition;

        /// <summary>
        /// Tile highlight; the same RGB as the buttons' ActiveBackColor. FarbeInaktiv resets the
        /// previously chosen tile.
        /// </summary>
        Color FarbeAktiv = Color.FromArgb(255, 204, 0);
        Color FarbeInaktiv = SystemColors.Control;

        /// <summary>
        /// Every lookup goes through this instance. It is replaced by translation.Init whenever a
        /// resource file or stream is loaded, while the Code and OBMENOCode setters only switch the
        /// language of whichever instance is current.
        /// </summary>
        CL_gtcLanguageSettings Uebersetzung = new CL_gtcLanguageSettings();

        /// <summary>
        /// When false, UebersetzeText returns DefaultText without asking Uebersetzung, and
        /// UebersetzeObjekt returns false without touching the element.
        /// </summary>
        Boolean ResourcesVorhanden = true;

        /// <summary>
        /// File name looked up inside m_ParameterVerzeichnis by ResourceLaden; the DLLName setter
        /// replaces it with a variant carrying the given name.
        /// </summary>
        String ResourceName = "gtcOBMENO_Resources.gxres";

        ITranslation translation = Translation.Instance;

        string Ausgewaehlt = String.Empty;

        /// <summary>
        /// When true, a missing translation keeps its "**ERR" marker instead of falling back to the
        /// default text, so gaps are visible on screen.
        /// </summary>
        private bool m_Entwicklung = false;

        /// <summary>
        /// Expected form is two language letters, a dash, then the region, because einLand splits
        /// it at fixed positions 0-1 and from 3.
        /// </summary>
        private string m_Code = "de-DE";

        /// <summary>
        /// Only the OBMENOCode setter writes this field; the Code setter leaves it, so it reflects
        /// the last OBMENOCode assignment.
        /// </summary>
        private Sprache.DortaRio m_OBMENOCode = Sprache.DortaRio.de_DE;

        /// <summary>
        /// Directory holding Land.xml and the resource file. LesenCode replaces it with a path
        /// under the fixed base directory.
        /// </summary>
        private string m_ParameterVerzeichnis = string.Empty;

        private Sprache m_aktuellesLand = new Sprache();

        private string m_DLLName = "";

        private System.IO.MemoryStream m_ResourceStream = null;

        /// <summary>
        /// Shown code reads it only inside the constructor, so setting it afterwards through the
        /// property changes no behaviour.
        /// </summary>
        private Boolean m_ausSystem = false;

        #endregion Felder

        #region Eigenschaften

        public bool Entwicklung
        {
            set
            {
                this.m_Entwicklung = value;
            }
        }

        public string Code
        {
            get
            {
                return this.m_Code;
            }

            // Unknown codes and codes marked false in LaenderListe both fall back to "de-DE". For
            // example, "xx-YY" ends as "de-DE". The setter neither reloads resources nor writes
            // Land.xml.
            set
            {
                this.m_Code = value;
                if (Konstante.LaenderListe.ContainsKey(this.m_Code) == false)
                {
                    this.m_Code = "de-DE";
                }

                if (Konstante.LaenderListe[this.m_Code] == false)
                {
                    this.m_Code = "de-DE";
                }

                // einLand returns a new Sprache, so the delegate has to be attached again, or
                // language switches raised from the new instance would go nowhere.
                this.m_aktuellesLand = einLand(m_Code);
                this.m_aktuellesLand.GtcLanguageUmstellen = new GtcLanguageUmstellen_delegate(this.GtcLanguageIntern);
                // Only the language of the current translator changes; the loaded resource content
                // stays the same.
                Uebersetzung.SetLanguage(this.m_aktuellesLand.GtcLanguage);
            }
        }

        public Sprache.DortaRio OBMENOCode
        {
            get
            {
                return this.m_OBMENOCode;
            }

            // Derives the code from the enum name, e.g. de_DE gives "de-DE". Unlike the Code
            // setter it skips the LaenderListe check and hands the code straight to einLand.
            set
            {
                this.m_OBMENOCode = value;
                this.m_Code = this.m_OBMENOCode.ToString().Replace("_", "-");
                this.m_aktuellesLand = einLand(m_Code);
                this.m_aktuellesLand.GtcLanguageUmstellen = new GtcLanguageUmstellen_delegate(this.GtcLanguageIntern);
                Uebersetzung.SetLanguage(this.m_aktuellesLand.GtcLanguage);
            }
        }

        public string ParameterVerzeichnis
        {
            get
            {
                return this.m_ParameterVerzeichnis;
            }

            // Strips the base directory prefix, so LesenCode receives a relative name and combines
            // it with the base again. For example, base plus "abc" becomes "abc", and LesenCode
            // then reads base\abc\Land.xml. The resource file is not reloaded here.
            set
            {
                this.m_ParameterVerzeichnis = value;
                if (this.m_ParameterVerzeichnis.StartsWith("C:\\obmeno-pilot-data\\"))
                {
                    this.m_ParameterVerzeichnis = this.m_ParameterVerzeichnis.Substring("C:\\obmeno-pilot-data\\".Length);
                }

                // LesenCode already assigns Code internally; assigning its result again runs the
                // setter a second time with the same value.
                this.Code = this.LesenCode(this.m_ParameterVerzeichnis);
            }
        }

        public Sprache aktuellesLand
        {
            get
            {
                return this.m_aktuellesLand;
            }

            // Unlike Code, this takes the instance as given: no delegate is attached and
            // SetLanguage is not called. ResourceLaden rebuilds the translator with its language
            // only if the resource file exists.
            set
            {
                this.m_aktuellesLand = value;
                this.ResourceLaden();
            }
        }

        public string DLLName
        {
            // A non-empty value inserts "_" plus the value before the extension of the resource
            // file name and reloads from m_ParameterVerzeichnis. An empty or null value keeps the
            // current name and loads nothing.
            set
            {
                this.m_DLLName = value;
                if (string.IsNullOrEmpty(this.m_DLLName) == false)
                {
                    this.ResourceName = "gtcOBMENO_Resources_" + this.m_DLLName + ".gxres";
                    this.ResourceLaden();
                }
            }
        }

        public MemoryStream ResourceStream
        {
            // ToArray copies the whole buffer regardless of the stream position, and a null stream
            // throws there. The translator is built with the current country's language and
            // m_DLLName.
            set
            {
                this.m_ResourceStream = value;
                this.Uebersetzung = translation.Init(this.m_DLLName, this.m_ResourceStream.ToArray(), this.m_aktuellesLand.GtcLanguage);
                this.ResourcesVorhanden = true;
            }
        }

        public bool ausSystem
        {
            set
            {
                this.m_ausSystem = value;
            }
        }

        #endregion Eigenschaften

        #region Konstruktor

        public FRM_Sprache()
        {
            InitializeComponent();
            // LesenCode receives this rooted path, and Path.Combine returns a rooted second
            // argument unchanged, so the result is the base directory itself. Its Land.xml is read
            // or created, and Code is set from it.
            this.m_ParameterVerzeichnis = "C:\\obmeno-pilot-data\\";
            // LesenCode already sets Code and with it m_aktuellesLand, and this call replaces that
            // instance again, so the delegate is attached below.
            this.m_aktuellesLand = einLand(this.LesenCode(this.m_ParameterVerzeichnis));

            // Development mode is switched on when the lower-cased Windows user name contains any
            // of the fixed names below; the match is by substring, not equality.
            string benutzerName = System.Environment.UserName.ToLower();
            if (benutzerName.Contains("entwickler_eins") == true ||
                benutzerName.Contains("entwickler_zwei") == true ||
                benutzerName.Contains("entwickler_drei") == true)
            {
                this.m_Entwicklung = true;
            }
            else
            {
                this.m_Entwicklung = false;
            }

            // Attached to the final m_aktuellesLand instance, since the assignment above replaced
            // the one that LesenCode had prepared.
            m_aktuellesLand.GtcLanguageUmstellen = new GtcLanguageUmstellen_delegate(this.GtcLanguageIntern);
            // Runs last so that the translator built from the resource file uses the language that
            // was just determined.
            this.ResourceLaden();
        }

        /// <summary>
        /// Unlike the parameterless constructor, this one never calls LesenCode or the Code setter.
        /// The translator's language comes only from ResourceLaden, and only if the resource file
        /// exists in the base directory.
        /// </summary>
        public FRM_Sprache(bool ausSystem)
        {
            InitializeComponent();
            this.m_ParameterVerzeichnis = "C:\\obmeno-pilot-data\\";
            this.m_ausSystem =  ausSystem;
            if (this.m_ausSystem)
            {
                // Without ausSystem, m_aktuellesLand stays the empty Sprache from the field
                // initializer and Land.xml is not read. An input language missing from
                // LaenderListe falls back to de-DE.
                string systemCode = SystemLesen();
                // Only presence in LaenderListe is checked here, so a listed code marked false is
                // still accepted, unlike in the Code setter.
                this.m_aktuellesLand = einLand(Konstante.LaenderListe.ContainsKey(systemCode) ? systemCode : "de-DE");
            }

            string benutzerName = System.Environment.UserName.ToLower();
            if (benutzerName.Contains("entwickler_eins") == true ||
                benutzerName.Contains("entwickler_zwei") == true ||
                benutzerName.Contains("entwickler_drei") == true)
            {
                this.m_Entwicklung = true;
            }
            else
            {
                this.m_Entwicklung = false;
            }

            m_aktuellesLand.GtcLanguageUmstellen = new GtcLanguageUmstellen_delegate(this.GtcLanguageIntern);
            this.ResourceLaden();
        }

        #endregion Konstruktor

        #region Methoden

        #region public Methoden

        /// <summary>
        /// True only if the code is listed and its flag is true; a listed code with the value false
        /// gives false.
        /// </summary>
        public bool Landverfuegbar(string Land)
        {
            return Konstante.LaenderListe.ContainsKey(Land) && Konstante.LaenderListe[Land];
        }

        /// <summary>
        /// "fr-CH" gives SprachCode "fr" and Land "CH". Three flag images are fetched from the
        /// project resources under FlaggenListe[Code] with the suffixes _64, _48 and _32. A missing
        /// image resource leaves the matching picture null.
        /// </summary>
        public static Sprache einLand(string Code)
        {
            Sprache temp = new Sprache();
            temp.Code = Code;
            temp.SprachCode = Code.Substring(0, 2);
            temp.Land = Code.Substring(3);

            var rm64 = DortaRio.Properties.Resources.ResourceManager.GetObject(Konstante.FlaggenListe[Code] + "_64");
            temp.Bild_64 = (Image)rm64;
            var rm48 = DortaRio.Properties.Resources.ResourceManager.GetObject(Konstante.FlaggenListe[Code] + "_48");
            temp.Bild_48 = (Image)rm48;
            var rm32 = DortaRio.Properties.Resources.ResourceManager.GetObject(Konstante.FlaggenListe[Code] + "_32");
            temp.Bild_32 = (Image)rm32;

            // Case-insensitive parse of the two language letters; letters that name no
            // eGtcLanguage member make Enum.Parse throw.
            temp.GtcLanguage = (gtc.Language.eGtcLanguage)Enum.Parse(typeof(gtc.Language.eGtcLanguage), temp.SprachCode, true);

            return temp;
        }

        /// <summary>
        /// Nur die verfügbaren Sprachen werden in einer Liste aufgenommen
        /// </summary>
        public Dictionary<string, Sprache> verfuegbareSprachen(bool Windows)
        {
            Dictionary<string, Sprache> Rueckgabe = new Dictionary<string, Sprache>();
            Sprache Eintrag = new Sprache();
            // nur verfügbare Sprachen aufnehmen
            if (Windows)
            {
                // Only presence in LaenderListe is checked, so installed languages that are listed
                // but marked false are included, unlike in the other branch.
                foreach (InputLanguage inputLanguage in InputLanguage.InstalledInputLanguages)
                {
                    // Two layouts of one culture give a single entry.
                    if (Konstante.LaenderListe.ContainsKey(inputLanguage.Culture.IetfLanguageTag) == true &&
                        Rueckgabe.ContainsKey(inputLanguage.Culture.IetfLanguageTag) == false)
                    {
                        Eintrag = einLand(inputLanguage.Culture.IetfLanguageTag);
                        Rueckgabe.Add(Eintrag.Code, Eintrag);
                    }
                }
            }
            else
            {
                // Every code marked true in LaenderListe, whatever is installed in Windows; Load
                // uses this branch for the tiles.
                foreach (KeyValuePair<string, bool> temp in Konstante.LaenderListe)
                {
                    if (temp.Value == true)
                    {
                        Eintrag = einLand(temp.Key);
                        Rueckgabe.Add(Eintrag.Code, Eintrag);
                    }
                }
            }

            return Rueckgabe;
        }

        /// <summary>
        /// Lesen des Ländercodes aus einem XML File: wird das XML nicht gefunden, wird das vorgegebene angelegt.
        /// Zusätzlich erfolgt ein intern setzen der verschiedenen Sprachen
        /// </summary>
        public string LesenCode(string ParameterDatei)
        {
            // A missing Land.xml is first created by SchreibenCode from m_aktuellesLand.Code;
            // because m_ParameterVerzeichnis was just set, that write targets the file read next.
            // Side effects: m_ParameterVerzeichnis, m_aktuellesLand and the translator language
            // all change.
            if (string.IsNullOrEmpty(ParameterDatei) == false)
            {
                this.m_ParameterVerzeichnis = Path.Combine("C:\\obmeno-pilot-data\\", ParameterDatei);
                if (File.Exists(Path.Combine(this.m_ParameterVerzeichnis, "Land.xml")) == false)
                {
                    this.SchreibenCode();
                }

                var temp = Cl_XmlSerDeser<LandXML>.DeserializeXMLFile(Path.Combine(this.m_ParameterVerzeichnis, "Land.xml"));
                // An unknown or inactive code is replaced by de-DE.
                if (this.Landverfuegbar(temp.Code) == false)
                {
                    // Set before SchreibenCode so the file is rewritten with "de-DE" and the next
                    // read finds a valid code.
                    this.m_aktuellesLand = einLand("de-DE");
                    this.SchreibenCode();
                    temp.Code = "de-DE";
                }

                // Goes through the setter, which rebuilds m_aktuellesLand, attaches the delegate
                // and switches the translator language.
                this.Code = temp.Code;

                return temp.Code;
            }
            else
            {
                // An empty or null name reads and writes Land.xml directly in the base directory.
                this.m_ParameterVerzeichnis = "C:\\obmeno-pilot-data\\";
                if (File.Exists(Path.Combine(this.m_ParameterVerzeichnis, "Land.xml")) == false)
                {
                    this.SchreibenCode();
                }

                var temp = Cl_XmlSerDeser<LandXML>.DeserializeXMLFile(Path.Combine(this.m_ParameterVerzeichnis, "Land.xml"));
                if (this.Landverfuegbar(temp.Code) == false)
                {
                    this.m_aktuellesLand = einLand("de-DE");
                    this.SchreibenCode();
                    temp.Code = "de-DE";
                }

                this.Code = temp.Code;

                return temp.Code;
            }
        }

        /// <summary>
        /// Schreiben des aktuellen Landes in die XML Datei Land.xml im Parameterverzeichnis
        /// </summary>
        public bool SchreibenCode()
        {
            // An empty subfolder name makes the target m_ParameterVerzeichnis\Land.xml.
            return this.SchreibenCode("");
        }

        /// <summary>
        /// Schreiben des aktuellen Landes in die XML Datei Land.xml im Parameterverzeichnis
        /// </summary>
        public bool SchreibenCode(string ParameterDatei)
        {
            // ParameterDatei is appended as a subfolder, but only m_ParameterVerzeichnis itself is
            // created below; a named subfolder is not created here.
            if (string.IsNullOrEmpty(this.m_ParameterVerzeichnis))
            {
                this.m_ParameterVerzeichnis = "C:\\obmeno-pilot-data\\";
            }
            LandXML GeschriebeneDateien = new LandXML();
            // The code written is m_aktuellesLand.Code, not m_Code or the tile selection
            // Ausgewaehlt.
            GeschriebeneDateien.Code = m_aktuellesLand.Code;
            if (!Directory.Exists(this.m_ParameterVerzeichnis))
            {
                Directory.CreateDirectory(this.m_ParameterVerzeichnis);
            }

            Cl_XmlSerDeser<LandXML>.SerializeXmlFile(Path.Combine(Path.Combine(this.m_ParameterVerzeichnis, ParameterDatei), "Land.xml"), GeschriebeneDateien);
            // Errors from directory creation or serialization are not caught, so true is returned
            // whenever the method returns at all.
            return true;
        }

        /// <summary>
        /// For each listed name, the first matching control found anywhere below welcheForm is
        /// translated. Names that match no control are skipped. With mitFormName, form "FRM_X" and
        /// control "BTN_A" give the key "FRM_X_BTN_A". Tooltip keys always use "TTIP_" plus the
        /// unmodified form name.
        /// </summary>
        public void UebersetzteAlles(System.Windows.Forms.Control welcheForm,
                                     Boolean mitFormName,
                                     Dictionary<string, ListenEintrag> UebersetzungListe,
                                     System.Windows.Forms.ToolTip welcherToolTip,
                                     Boolean MitKopfPC,
                                     Boolean IstPC)
        {
            // die Übersetzung des einzelnen Controls muss in eine weitere Prozedur ausgelagert werden
            // sonst kommt es znm verlust der vorhandenen Texte
            foreach (KeyValuePair<string, ListenEintrag> temp in UebersetzungListe)
            {
                // Form aus der Collection holen
                Control[] WelcheForm = welcheForm.Controls.Find(temp.Key, true);
                if (WelcheForm.Length > 0)
                {
                    Control Form = WelcheForm[0];

                    string strTemp = "";
                    if (mitFormName)
                    {
                        strTemp = welcheForm.Name + "_";
                    }

                    if (IstPC)
                    {
                        // Removes every "PC" in the prefix, so form "FRM_PCStart" gives the prefix
                        // "FRM_Start_"; the tooltip key below keeps the full name.
                        strTemp = strTemp.Replace("PC", "");
                    }

                    if (temp.Value.Uebersetzen == true)
                    {
                        this.UebersetzeObjekt(strTemp, Form, "", new string[] { });
                    }

                    if (temp.Value.ToolTip == true)
                    {
                        if (welcherToolTip != null)
                        {
                            // The empty default means that, outside development mode, a missing
                            // tooltip translation yields an empty tooltip rather than "**ERR".
                            welcherToolTip.SetToolTip(Form, this.UebersetzeText("TTIP_" + welcheForm.Name + "_" + Form.Name));
                        }
                    }

                    if (MitKopfPC)
                    {
                        if (IstPC)
                        {
                            // Copies the header label's text to the window caption after it was
                            // translated earlier in this same iteration.
                            if (Form.Name.Contains("LBL_Kopf"))
                            {
                                // Formnamen anpassen
                                welcheForm.Text = Form.Text;
                            }
                        }
                    }
                }
            }
        }

        public bool UebersetzeObjekt(object WelchesElement)
        {
            return this.UebersetzeObjekt("", WelchesElement, "", new string[] { });
        }

        public bool UebersetzeObjekt(object WelchesElement, string SuffixText)
        {
            return this.UebersetzeObjekt("", WelchesElement, SuffixText, new string[] { });
        }

        public bool UebersetzeObjekt(object WelchesElement, bool Aktiv, string SuffixText)
        {
            // Aktiv becomes the suffix key without a separator, so control "BTN_A" with true looks
            // up "BTN_ATrue".
            return this.UebersetzeObjekt("", WelchesElement, Aktiv.ToString(), SuffixText, new string[] { });
        }

        public bool UebersetzeObjekt(string PrefixKey, object WelchesElement , bool Aktiv, string SuffixText)
        {
            // This overload adds an underscore: prefix "P", control "BTN_A" and true look up
            // "PBTN_A_True".
            return this.UebersetzeObjekt(PrefixKey, WelchesElement, "_" + Aktiv.ToString(), SuffixText, new string[] { });
        }

        public bool UebersetzeObjekt(string PrefixTabelle, object WelchesElement, string SuffixText, params string[] InsertTexte)
        {
            return this.UebersetzeObjekt(PrefixTabelle, WelchesElement, "", SuffixText, InsertTexte);
        }

        /// <summary>
        /// Central element translation. The element's own name is the key and its current text is
        /// the default, so untranslated elements keep their text outside development mode.
        /// </summary>
        public bool UebersetzeObjekt(string PrefixTabelle, object WelchesElement, string SuffixKey, string SuffixText, params string[] InsertTexte)
        {
            if (this.ResourcesVorhanden == false)
            {
                return false;
            }

            string ElementTyp = WelchesElement.GetType().Namespace;

            // The branch is chosen by namespace text: any type whose namespace contains "Forms" or
            // "OBMENO_Controls" is treated as a Windows Forms Control, and WPF elements fall
            // through. The current text is passed as the default, so outside development mode it
            // stays when no translation exists.
            if (ElementTyp.Contains("Forms") || ElementTyp.Contains("OBMENO_Controls"))
            {
                Control DingsX = WelchesElement as Control;
                DingsX.Text = this.UebersetzeText(PrefixTabelle, DingsX.Name, SuffixKey, SuffixText, DingsX.Text, InsertTexte);
            }
            else
            {
                if (WelchesElement is System.Windows.Controls.ContentControl)
                {
                    System.Windows.Controls.ContentControl DingsX = WelchesElement as System.Windows.Controls.ContentControl;
                    if (DingsX.Content is string)
                    {
                        // Only string content is replaced; other content such as nested elements
                        // is left as is.
                        DingsX.Content = this.UebersetzeText(PrefixTabelle, DingsX.Name, SuffixKey, SuffixText, (string)DingsX.Content, InsertTexte);
                    }
                }
                else
                {
                    if (WelchesElement is System.Windows.Controls.TextBlock)
                    {
                        System.Windows.Controls.TextBlock DingsX = (System.Windows.Controls.TextBlock)WelchesElement;
                        DingsX.Text = this.UebersetzeText(PrefixTabelle, DingsX.Name, SuffixKey, SuffixText, DingsX.Text, InsertTexte);
                    }
                }
            }

            // True also when the element matched none of the branches and nothing was changed.
            return true;
        }

        public string UebersetzeText(string KeyTabelle)
        {
            return this.UebersetzeText("", KeyTabelle, "", "", new string[] { });
        }

        public string UebersetzeText(string KeyTabelle, string DefaultText)
        {
            return this.UebersetzeText("", KeyTabelle, "", DefaultText, new string[] { });
        }

        public string UebersetzeText(string KeyTabelle, string SuffixText, string DefaultText)
        {
            return this.UebersetzeText("", KeyTabelle, SuffixText, DefaultText, new string[] { });
        }

        public string UebersetzeText(string PrefixTabelle, string KeyTabelle, string SuffixText, string DefaultText, params string[] InsertTexte)
        {
            return this.UebersetzeText(PrefixTabelle, KeyTabelle, "", SuffixText, DefaultText, InsertTexte);
        }

        /// <summary>
        /// Key is PrefixTabelle + KeyTabelle + SuffixKey. Translation "Datei {0}|fehlt" with
        /// InsertTexte ["a.txt"] and SuffixText ":" gives "Datei a.txt", a line break, then
        /// "fehlt:". Placeholders are also filled in a default text that was used instead.
        /// </summary>
        public string UebersetzeText(string PrefixTabelle, string KeyTabelle, string SuffixKey, string SuffixText, string DefaultText, params string[] InsertTexte)
        {
            string TempText = string.Empty;

            if (this.ResourcesVorhanden == false)
            {
                TempText = DefaultText;
            }
            else
            {
                TempText = Uebersetzung.Translate(PrefixTabelle + KeyTabelle + SuffixKey);
            }

            // Treats an empty translation like a missing one, so both take the same fallback
            // below.
            if (string.IsNullOrEmpty(TempText))
            {
                TempText = "**ERR";
            }

            if (TempText.StartsWith("**ERR") & !this.m_Entwicklung)
            {
                // außerhalb der Entwicklung wird bei fehlender Übersetzung der Defaulttext verwendet
                TempText = DefaultText;
            }

            // Substitution runs only if "{0}" is present: a text using only "{1}" keeps its
            // placeholders untouched.
            if (TempText.Contains("{0}"))
            {
                if (InsertTexte.Length > 0)
                {
                    int Index = 0;
                    foreach (string InserText in InsertTexte)
                    {
                        string Suchtext = "{" + Index + "}";
                        TempText = TempText.Replace(Suchtext, InsertTexte[Index]);
                        Index++;
                    }
                }
            }

            // Runs after placeholder substitution, so a "|" inside an inserted text also becomes a
            // line break. SuffixText is appended afterwards and keeps its own "|" characters.
            TempText = TempText.Replace("|", "\r\n") + SuffixText;

            return TempText;
        }

        /// <summary>
        /// Handles only the panel's direct children, with no recursion into nested containers.
        /// Children that are neither Button nor Label are translated whatever the two flags say.
        /// </summary>
        public void UebersetztePanel(Panel WelchesPanel, bool Buttons, bool Label)
        {
            if (Buttons == false && Label == false)
            {
                //Button als auch Label sollen nicht verändert werden.
                return;
            }

            if (WelchesPanel == null)
            {
                //Das Objekt NULL wird erhalten. Also auch wieder nichts machen.
                return;
            }
            else
            {
                foreach (Control dingsi in WelchesPanel.Controls)
                {
                    if (dingsi is Button && Buttons == false)
                    {
                        // der Button soll nicht übersetzt werden
                        continue;
                    }

                    if (dingsi is Label && Label == false)
                    {
                        // das Label soll nicht übersetzt werden
                        continue;
                    }

                    // Exact type comparison, so classes derived from CustomButton skip this
                    // Translate and empty-text check.
                    if (dingsi.GetType() == typeof(CustomButton))
                    {
                        CustomButton MeinCustomButton = (CustomButton)dingsi;
                        if (MeinCustomButton.Translate == false || string.IsNullOrEmpty(MeinCustomButton.Text))
                        {
                            continue;
                        }
                    }

                    this.UebersetzeObjekt(dingsi);
                }
            }
        }

        /// <summary>
        /// Checks the key exactly as given, ignoring ResourcesVorhanden and development mode. True
        /// only for a non-empty text that does not start with "**ERR".
        /// </summary>
        public bool TextVorhanden(string KeyTabelle)
        {
            string UebersetzterText = string.Empty;

            UebersetzterText = this.Uebersetzung.Translate(KeyTabelle);

            if (string.IsNullOrEmpty(UebersetzterText))
            {
                UebersetzterText = "**ERR";
            }

            if (UebersetzterText.StartsWith("**ERR"))
            {
                return false;
            }

            return true;
        }

        #endregion public Methoden

        #region privateMethoden
        
        private static string SystemLesen()
        {
            // IETF tag of the current input language, e.g. "de-DE", which the constructor checks
            // against LaenderListe.
            return InputLanguage.CurrentInputLanguage.Culture.IetfLanguageTag;
        }

        /// <summary>
        /// A missing file leaves the current translator and ResourcesVorhanden as they are. The
        /// language passed to Init is read now, so later code changes only switch language on this
        /// instance.
        /// </summary>
        private void ResourceLaden()
        {
            string Datei = Path.Combine(this.m_ParameterVerzeichnis, this.ResourceName);
            if (File.Exists(Datei))
            {
                this.Uebersetzung = translation.Init(this.m_DLLName, File.ReadAllBytes(Datei), this.m_aktuellesLand.GtcLanguage);
                this.ResourcesVorhanden = true;
            }
        }
        
        /// <summary>
        /// Target of each Sprache's GtcLanguageUmstellen delegate. Through the Code setter, the new
        /// Sprache gets this method attached again, so later switches keep working.
        /// </summary>
        private void GtcLanguageIntern(eGtcLanguage GtcLanguageNeu)
        {
            string zuSetzen = "de-DE";
            // A language missing from GtcLanguageMatrix or marked inactive maps to de-DE, and the
            // Code setter checks the result again against LaenderListe.
            if (Konstante.GtcLanguageMatrix.ContainsKey(GtcLanguageNeu))
            {
                if (Konstante.GtcLanguageMatrix[GtcLanguageNeu].IstAktiv)
                {
                    zuSetzen = Konstante.GtcLanguageMatrix[GtcLanguageNeu].LaenderCode;
                }
            }

            this.Code = zuSetzen;
        }
        
        #endregion privateMethoden

        #endregion Methoden

        #region Events

        private void LBL_Kopf_MouseDown(object sender, MouseEventArgs e)
        {
            FensterBewegen = true;
            MausPosition = new Point(e.X, e.Y);
        }

        private void LBL_Kopf_MouseMove(object sender, MouseEventArgs e)
        {
            if (FensterBewegen == true)
            {
                // Screen cursor position minus the grab offset, so the form follows the cursor
                // with the grabbed point fixed.
                Location = new Point(Cursor.Position.X - MausPosition.X, Cursor.Position.Y - MausPosition.Y);
            }
        }

        private void LBL_Kopf_MouseUp(object sender, MouseEventArgs e)
        {
            FensterBewegen = false;
        }

        /// <summary>
        /// Tiles stack in columns of three, 200 px apart horizontally and 100 px vertically. The
        /// fifth entry (XPos 1, YPos 1) lands at (210, 120). PNL_Daten scrolls when the grid
        /// outgrows it.
        /// </summary>
        private void FRM_Sprache_Load(object sender, EventArgs e)
        {
            Dictionary<string, Sprache> ListeVerfuegbareSprachen = this.verfuegbareSprachen(false);
            int XPos = 0;
            int YPos = 0;
            // Seeds the selection with the current country so its tile starts highlighted; a
            // current code without a tile highlights nothing.
            Ausgewaehlt = m_aktuellesLand.Code;

            // erstellen der Panelen zur Länderauswahl
            foreach (KeyValuePair<string, Sprache> eintrag in ListeVerfuegbareSprachen)
            {
                Panel temp = new Panel();
                temp.Location = new Point(10 + XPos * 200, 20 + YPos * 100);
                temp.Size = new Size(180, 80);

                // Namen zuweisen, damit der Vergleich sowie das klicken 
                // auf das Panel korrekt funktioniert
                temp.Name = eintrag.Value.Code;
                if (Ausgewaehlt.Equals(eintrag.Value.Code))
                {
                    temp.BackColor = FarbeAktiv;
                }

                // Event für anklicken zuweisen
                temp.Click += new EventHandler(this.Auswahl_Click);
                PictureBox picture = new PictureBox();
                picture.Location = new Point(12, 10);
                picture.Size = new Size(64, 64);
                picture.Image = eintrag.Value.Bild_64;
                // Panel, picture and label share the code as Name, so a click on any of them
                // resolves to the same PanelListe entry.
                picture.Name = eintrag.Value.Code;
                picture.Click += new EventHandler(this.Auswahl_Click);
                temp.Controls.Add(picture);

                Label label = new Label();
                label.AutoSize = true;
                label.Font = new Font("Microsoft Sans Serif", 18F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                label.Location = new Point(82, 28);
                label.Size = new Size(82, 29);
                label.Text = eintrag.Value.Code;
                label.Name = eintrag.Value.Code;
                label.Click += new EventHandler(this.Auswahl_Click);
                temp.Controls.Add(label);

                this.PNL_Daten.Controls.Add(temp);
                // Each country code appears once in the dictionary from verfuegbareSprachen, so
                // each key is added once.
                this.PanelListe.Add(eintrag.Value.Code, temp);
                YPos++;
                if (YPos == 3)
                {
                    YPos = 0;
                    XPos++;
                }
            }
        }

        private void Auswahl_Click(object sender, EventArgs e)
        {
            string FormName = "";
            // The three checks accept the three control types that make up a tile, and each yields
            // the same code.
            if (sender is Panel)
            {
                var dingsi = (Panel)sender;
                FormName = dingsi.Name.ToString();
            }

            if (sender is Label)
            {
                var dingsi = (Label)sender;
                FormName = dingsi.Name.ToString();
            }

            if (sender is PictureBox)
            {
                var dingsi = (PictureBox)sender;
                FormName = dingsi.Name.ToString();
            }

            // An Ausgewaehlt without a tile, such as an inactive current code, has no highlight to
            // remove. The click only moves the highlight; m_aktuellesLand and Land.xml are not
            // touched here.
            if (!string.IsNullOrEmpty(this.Ausgewaehlt) && this.PanelListe.ContainsKey(this.Ausgewaehlt))
            {
                this.PanelListe[this.Ausgewaehlt].BackColor = this.FarbeInaktiv;
            }

            // The clicked tile becomes the only highlighted one, and Ausgewaehlt remembers it for
            // OK.
            this.PanelListe[FormName].BackColor = this.FarbeAktiv;
            this.Ausgewaehlt = FormName;
        }

        #endregion Events

        private void BTN_Abbruch_Click(object sender, EventArgs e)
        {
            // Leaves Code and Land.xml unchanged; the designer also wires the logo picture's click
            // to this handler.
            this.DialogResult = DialogResult.Cancel;
        }

        private void BTN_OK_Click(object sender, EventArgs e)
        {
            // The choice passes through the Code setter's validation. Land.xml is not written
            // here, so persisting the choice needs a separate SchreibenCode call.
            this.Code = this.Ausgewaehlt;
            this.DialogResult = DialogResult.OK;
        }

        private void PIC_Hilfe_Click(object sender, EventArgs e)
        {

        }

        private void PIC_Version_Click(object sender, EventArgs e)
        {

        }

    }
}
