using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DortaRio
{
    public partial class FRM_Flaggen : Form
    {
        //Attribute
        private bool m_senkrecht = true;
        public FRM_Sprache neueLaendereinstellung
        {
            set
            {
                m_Laendereinstellung = value;
            }
            get
            {
                return m_Laendereinstellung;
            }
        }
        private FRM_Sprache m_Laendereinstellung = new FRM_Sprache();

        /// <summary>
        /// Legt die Breite der Flaggen fest, von der Höhe werden 6 Pixel abgezogen
        /// </summary>
        public enum Bildformate {klein = 32,mittel=48,gross=64}  
        private int FlaggenBreite = (int)Bildformate.klein;

        private int AnzahlFlaggen = 0;
        private System.Drawing.Point m_AnzeigePosition;
        private bool m_Windows = false;

        //Konstruktoren
        public FRM_Flaggen()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Konstruktor für die Benutzung mit Aufrufer-GUI
        /// </summary>
        /// <param name="aktuelleLaendereinstellung">gibt den Codewert für die aktuelle Sprache aus</param>
        /// <param name="senkrecht">gibt es an, ob die Flaggen in senkrechte Anordnung aufgelistet werden sollen. was mit true beantwortet wird. Bei false wird dagegen eine waagerechte Anordnung vorgenommen</param>
        /// <param name="AnzeigePosition">gibt die Position der linken oberen Ecke der Liste der Flaggen an</param>
        /// <param name="Flaggengroesse">gibt an in welcher Größe die Flaggen gezeichnet werden sollen</param>
        public FRM_Flaggen(FRM_Sprache aktuelleLaendereinstellung,bool senkrecht,System.Drawing.Point AnzeigePosition,Bildformate Flaggengroesse)
        {
            InitializeComponent();
            m_senkrecht = senkrecht;
            // Only the code is taken over into the form's own FRM_Sprache.
            m_Laendereinstellung.Code = aktuelleLaendereinstellung.Code;
            FlaggenBreite = (int)Flaggengroesse;
            m_AnzeigePosition = AnzeigePosition;
        }
        public FRM_Flaggen(bool WindowsLaendereinstellung, bool senkrecht,
            System.Drawing.Point AnzeigePosition, Bildformate Flaggengroesse)
        {
            InitializeComponent();
            m_senkrecht = senkrecht;
            // The start code is the current Windows input language, e.g. "de-DE".
            m_Laendereinstellung.Code = System.Windows.Forms.InputLanguage.CurrentInputLanguage.Culture.IetfLanguageTag;
            FlaggenBreite = (int)Flaggengroesse;
            m_AnzeigePosition = AnzeigePosition;
            m_Windows = WindowsLaendereinstellung;
        }

        /// <summary>
        /// Konstruktor für die Benutzung mit Aufrufer-GUI
        /// </summary>
        /// <param name="aktuelleLaendereinstellung">gibt den Codewert für die aktuelle Sprache aus</param>
        /// <param name="senkrecht">gibt es an, ob die Flaggen in senkrechte Anordnung aufgelistet
        /// werden sollen. was mit true beantwortet wird. Bei false wird dagegen eine waagerechte Anordnung vorgenommen</param>
        /// <param name="AnzeigePosition">gibt die Position der linken oberen Ecke der Liste der Flaggen an</param>
        /// <param name="Flaggengroesse">gibt an in welcher Größe die Flaggen gezeichnet werden sollen</param>
        /// <param name="Uebersetzungsdatei">wird nicht ausgewertet</param>
        public FRM_Flaggen(FRM_Sprache aktuelleLaendereinstellung, bool senkrecht,
            System.Drawing.Point AnzeigePosition,Bildformate Flaggengroesse,string Uebersetzungsdatei)
        {
            InitializeComponent();
            m_senkrecht = senkrecht;
            m_Laendereinstellung.Code = aktuelleLaendereinstellung.Code;
            FlaggenBreite = (int)Flaggengroesse;
            m_AnzeigePosition = AnzeigePosition;
        }
        public FRM_Flaggen(FRM_Sprache aktuelleLaendereinstellung, bool senkrecht,
            System.Windows.Point AnzeigePosition, Bildformate Flaggengroesse)
        {
            InitializeComponent();
            m_senkrecht = senkrecht;
            m_Laendereinstellung.Code = aktuelleLaendereinstellung.Code;
            FlaggenBreite = (int)Flaggengroesse;
            // Fractions are truncated, e.g. 10.7 becomes 10.
            m_AnzeigePosition.X = (int)AnzeigePosition.X;
            m_AnzeigePosition.Y = (int)AnzeigePosition.Y;
        }

        //private Methoden
        private void BildAufbauen(KeyValuePair<string,Sprache> einEintrag)
        {
            // The count is raised before placing, so the first flag gets offset 0. The final count
            // also sizes the form.
            AnzahlFlaggen++;
            System.Windows.Forms.PictureBox neuesBild = new System.Windows.Forms.PictureBox();
            neuesBild.Width = FlaggenBreite;
            neuesBild.Height = FlaggenBreite - 6;
            // Convert.ToInt32 turns the flag into 1 or 0, so only one axis grows. The step is
            // FlaggenBreite in both directions, which leaves 6 pixels between rows: the third
            // 48-pixel flag in a column sits at (0, 96).
            neuesBild.Location = new System.Drawing.Point(
                Convert.ToInt32(!m_senkrecht) * (AnzahlFlaggen - 1) * FlaggenBreite,
                Convert.ToInt32(m_senkrecht) * (AnzahlFlaggen - 1) * FlaggenBreite);

            // Reads the property "Bild_" plus the width, e.g. Bild_48, from the entry by
            // reflection, so every Bildformate value needs a matching Sprache property; otherwise
            // GetProperty yields null and GetValue throws.
            neuesBild.Image = (System.Drawing.Image)einEintrag.Value.GetType().
                GetProperty("Bild_"+FlaggenBreite.ToString()).GetValue(einEintrag.Value, null);
            // The language code travels in the control name, and PIC_Flagge_Click reads it back.
            neuesBild.Name = einEintrag.Value.Code;
            neuesBild.Click += new EventHandler(PIC_Flagge_Click);
            PNL_Flaggen.Controls.Add(neuesBild);
        }

        //Events
        private void PIC_Flagge_Click(object sender, EventArgs e)
        {
            // The handler is attached only in BildAufbauen, so the sender is always a PictureBox.
            System.Windows.Forms.PictureBox sndr = (System.Windows.Forms.PictureBox)sender;
            // The caller reads the choice through neueLaendereinstellung after the form closes.
            this.m_Laendereinstellung.Code = sndr.Name.ToString();
            this.Close();
        }
        private void FRM_Flaggen_Load(object sender, EventArgs e)
        {
            Dictionary<string, Sprache> DieFlaggen = this.m_Laendereinstellung.verfuegbareSprachen(m_Windows);

            //erst die aktuell gewählte Sprache anzeigen
            foreach (KeyValuePair<string,Sprache> einEintrag in DieFlaggen)
            {
                // Two passes put the entries matching the current code first. The rest follow in
                // dictionary enumeration order.
                if (einEintrag.Value.Code == this.m_Laendereinstellung.aktuellesLand.Code)
                {
                    BildAufbauen(einEintrag); 
                }
            }
            //dann die anderen Sprachen anzeigen
            foreach (KeyValuePair<string, Sprache> einEintrag in DieFlaggen)
            {
                if (einEintrag.Value.Code != this.m_Laendereinstellung.aktuellesLand.Code)
                {
                    BildAufbauen(einEintrag);
                }
            }
            //physische Größe der Flaggen-Liste mit drei Extrapixeln in der Breite berechnen
            int breite = 3;
            int hoehe = 0;
            if (m_senkrecht)
            {
                breite = breite + FlaggenBreite;
                hoehe = AnzahlFlaggen*FlaggenBreite;
            }
            else
            {
                breite = breite + AnzahlFlaggen * FlaggenBreite;
                    hoehe = FlaggenBreite;
            }
            this.Size = new System.Drawing.Size(breite, hoehe);
            // This takes effect because the designer sets StartPosition to Manual.
            this.Location = m_AnzeigePosition;
        }
    }
}
