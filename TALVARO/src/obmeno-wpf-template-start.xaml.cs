/*
 * Manages Homogenbereich records of a Baustelle. Each record lives in its own folder under the
 * Baustelle, as one XML file named after the folder plus a Bilder subfolder for pictures. The mask
 * on the Homogenbereich tab is built from text boxes, combo boxes and lists of feature, factor and
 * picture controls. BUT_Nok_Click turns these into a SerializationNHBA, writes it, reads it back
 * and refreshes dgEntries, the list bound to DG. A row click in handler_ES_DGTC_lv loads a file
 * back into the mask, and a direct cell edit goes through DG_PreparingCellForEdit and
 * DG_CellEditEnding into UpDateDGserialize, which rewrites the file. pfadName,
 * CurrentHomogenbereichName and changePageBool carry the state shared by these paths.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using OBMENOMessageBoxen;
using TALVARO.Basisklassen;
using OBMENOTastatur;
using OBMENO_Explorer_WPF;
using TALVARO.userControls;
using TALVARO.external_windows;
using OBMENO_HobA_Assistent.Konstrukte;
using TALVARO.Baustellen_Auswahl;
using obmeno.Util;


namespace TALVARO
{
    /// <summary>
    /// Interaction logic for OBMENO_WPF_Template_Start.xaml
    /// </summary>

    public partial class OBMENO_WPF_Template_Start : Page, INotifyPropertyChanged
    {
        /// <summary>
        /// Event-Handler für das "PropertyChangedEventArgs"
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Meldet die Änderung einer Eigenschaft
        /// </summary>
        /// <param name="propertyName"></param>
        protected void OnPropertyChanged(string propertyName)
        {
            // The delegate is copied to a local first, so a handler that unsubscribes between the
            // null check and the call cannot make the invocation run on null.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// actBez and actEinh are the single Bezeichnung and Einheit that CreateBez and CreateEin
        /// place in bez and einh; the save paths fill them after clearing those lists, so Bez[0]
        /// and Ein[0] of each written record come from them.
        /// </summary>
        private Bezeichnung actBez;
        private Einheit actEinh;
        private Merkmal actMerk;
        private Umrechnungsfaktoren actCalc;
        /// <summary>
        /// actAll holds the record last read back from XML. After every write the file is
        /// deserialized again into actAll and the grid entry is built from that copy, so the row
        /// shows what is on disk rather than the mask values.
        /// </summary>
        private SerializationNHBA actAll;
        private TexBoCla acttextbo;
        private Umfa actUmfa;
        private UserControl_Umrechnung actUC;
        private bool _pflichtIsVisible;

        /// <summary>
        /// changePageBool turns false when a price or conversion factor fails the number check
        /// during a save. homobereich_Unselected then reloads the record and returns to the
        /// Homogenbereich tab instead of letting the tab change stand, and sets the flag back to
        /// true.
        /// </summary>
        public bool changePageBool { get; set; } = true;

        /// <summary>
        /// pfadName is the full XML path of the record shown in the mask. Null means the mask holds
        /// a record not yet written; BUT_Nok_Click then creates a folder and file and stores the
        /// path here, so a second save overwrites the same file.
        /// </summary>
        public string pfadName { get; set; }
        /// <summary>
        /// CurrentHomogenbereichName is that record's folder name, which is also its XML file name
        /// without extension. It is "_tmp" when pictures were picked before the first save, so they
        /// wait in a temporary folder that the first save moves into the new record.
        /// </summary>
        public string CurrentHomogenbereichName { get; set; }

        /// <summary>
        /// storyBorder is the blinking animation on BDR_TXT_own started by the LostFocus handlers;
        /// homobereich_Unselected reads null here as no blinking running.
        /// </summary>
        public Storyboard storyBorder { get; set; }

        public string explorerPreviousPath { get; set; }

        public DataUserConfig prevBauExplorClass { get; set; }

        public DataUserConfig DeSerialUserConfig { get; set; }

        public string propertyNeueBaustelle { get; set; }

        /// <summary>
        /// indexEntwurf is the highest number n found among entries whose own name matches "Entwurf
        /// n"; BUT_Nok_Click recomputes it on every save.
        /// </summary>
        public int indexEntwurf { get; set; }

        /// <summary>
        /// Sichtbarkeit des Pflichtfeld-Hinweises
        /// </summary>
        public bool pflichtIsVisible
        {
            get { return _pflichtIsVisible; }
            set
            {
                // The name passed must match the binding path "pflichtIsVisible" set up in the
                // constructor; the event is raised even when the value does not change.
                _pflichtIsVisible = value;
                OnPropertyChanged("pflichtIsVisible");
            }
        }

        internal MainWindow m_clParentPage = null;
        CultureInfo cultInfo = CultureInfo.InvariantCulture;

        /// <summary>
        /// liste holds the picture file names of the mask in display order. imageList and the
        /// LVW_image items follow the same order, because LVW_image_SelectionChanged and BildDelete
        /// use one index for all of them.
        /// </summary>
        List<Impath> liste = new List<Impath>();
        List<Impath> listestring = new List<Impath>();
        List<Impath> loadPictureList = new List<Impath>();
        ObservableCollection<Impath> deserliste = new ObservableCollection<Impath>();
        List<Impath> bild = new List<Impath>();


        /// <summary>
        /// Nser, ser_save and ser_datagrid are set to null together whenever the mask is reset or a
        /// Baustelle is loaded, so the next save builds its SerializationNHBA anew.
        /// </summary>
        SerializationNHBA Nser = null;
        SerializationNHBA ser_save = null;
        SerializationNHBA ser_datagrid = null;

        List<Bezeichnung> bez = new List<Bezeichnung>();
        List<Einheit> einh = new List<Einheit>();
        List<Merkmal> merk = new List<Merkmal>();
        List<Umrechnungsfaktoren> calcfactor = new List<Umrechnungsfaktoren>();
        /// <summary>
        /// calc_double_Um_ReProof collects the parsed conversion factors during one save only; it
        /// is emptied right after the duplicate-free controls have been rebuilt from it.
        /// </summary>
        List<Umrechnungsfaktoren> calcfactor_ReProof = new List<Umrechnungsfaktoren>();
        List<Umrechfaktor_double> calc_double_Um_ReProof = new List<Umrechfaktor_double>();
        List<DGEntries> dgEntries = new List<DGEntries>();
        ObservableCollection<SerializationNHBA> all = new ObservableCollection<SerializationNHBA>();

        SerializationNHBA DGdeSerHBA = new SerializationNHBA();


        List<Image> imageList = new List<System.Windows.Controls.Image>();

        List<TexBoCla> textbo = new List<TexBoCla>();
        ObservableCollection<Umfa> umfa = new ObservableCollection<Umfa>();
        ObservableCollection<UmzTB> umzTB = new ObservableCollection<UmzTB>();
        ObservableCollection<UmeCB> umeCB = new ObservableCollection<UmeCB>();
        ObservableCollection<UmtTB> umtTB = new ObservableCollection<UmtTB>();


        /// <summary>
        /// ucUC_um holds the conversion-factor controls that passed ConfirmUm, in the order of
        /// calcfactor; ucUC_um_List holds controls added with the button and not yet confirmed,
        /// which ConfirmUmList checks on save.
        /// </summary>
        List<UserControl_Umrechnung> ucUC_um = new List<UserControl_Umrechnung>();
        UserControl_Umrechnung UC_calc_deSer = null;
        UserControl_Umrechnung umControl = null;
        List<UserControl_Umrechnung> ucUC_um_List = new List<UserControl_Umrechnung>();
        List<UserControl_Umrechnung> ucUC_um_ReProof = new List<UserControl_Umrechnung>();
        UserControl_Umrechnung dist_UM_Text = null;

        /// <summary>
        /// ucUC_merk holds the accepted feature controls in the order of merk; ucUC_merk_List holds
        /// those added with the button but not yet passed through ConfirmMerk.
        /// </summary>
        List<UserControl_Merkmal> ucUC_merk = new List<UserControl_Merkmal>();
        UserControl_Merkmal UC_merk_deSer = null;
        UserControl_Merkmal merkControl = null;
        List<UserControl_Merkmal> ucUC_merk_List = new List<UserControl_Merkmal>();
        List<UserControl_Merkmal> ucUC_merk_ReProof = new List<UserControl_Merkmal>();
        List<UserControl_Merkmal> ucUC_merk_minusone = new List<UserControl_Merkmal>();
        List<UserControl_Merkmal> ucUC_merk_rm = new List<UserControl_Merkmal>();
        UserControl_Merkmal distText = null;

        List<UserControl_Bild> ucUC_bild_List = new List<UserControl_Bild>();

        List<UserControl_Bild> ucUC_bild_Add_List = new List<UserControl_Bild>();

        UserControl_Bild uc_bild = null;


        PopUp_Bild_groß PopUp_BildGroß = null;



        /// <summary>
        /// dg_cell_beingEdit is the cell opened for editing by DG_PreparingCellForEdit. While it is
        /// set, handler_ES_DGTC_lv writes the pending edit before loading a record; both that
        /// handler and DG_CellEditEnding reset it to null afterwards.
        /// </summary>
        DataGridCell dg_cell_beingEdit = null;
        /// <summary>
        /// dg_cell_firstRow is the first-column cell painted yellow by ButDgRowMark_Click, and
        /// cellcolor the one painted by DgRow_Loaded after a save; handler_ES_DGTC_lv clears both
        /// before marking anew, so only one row looks marked.
        /// </summary>
        DataGridCell dg_cell_firstRow = null;
        DataGridCell cellcolor = null;


        public UpDateDataGridSerialize updateDataDridSerialize = null;

        /// <summary>
        /// dg_cbx_waehrung and dg_cbx_einheit carry the text last chosen in the editing combo boxes
        /// of DG into UpDateDGserialize; null means no new choice was made, and the row keeps its
        /// value.
        /// </summary>
        string dg_cbx_waehrung = null;
        string dg_cbx_einheit = null;

        public DataGridRow DgRow = null;

        string previousBaustellepath = null;

        /// <summary>
        /// rowIndex is the position in dgEntries of the record written last; DG_IsVisibleChanged
        /// reads it to reload that record once DG becomes visible.
        /// </summary>
        int rowIndex = 0;

        UserControl_Merkmal transferCtrl = null;

        /// <summary>
        /// userConfigPath is the file that every save, Baustelle load and picture pick writes the
        /// Baustelle and explorer folder to; BUT_bild_selected_Click reads it back.
        /// </summary>
        public string userConfigPath = @"C:\obmeno-pilot-data\OBMENO-HBA\UserConfig.xml";

        public string explorerPathDefault = @"C:\obmeno-pilot-data\current\Baustelle\";

        /// <summary>
        /// rowEnries is the entry treated as current by BUT_nextEntry_Click, which moves on to the
        /// entry after it.
        /// </summary>
        public DGEntries rowEnries = null;


        /// <summary>
        /// Auflistung der TabControl im eigenen WPF
        /// </summary>
        public enum eCurrentTabControl
        {
            /// <summary>
            /// The member names are compared with tab headers as text, and the numeric value of
            /// Homogenbereich, 1, is used as a tab index, so both depend on the tab order and
            /// header texts.
            /// </summary>
            Allgemein,
            Homogenbereich,
            Übersicht
        }



        /// <summary>
        /// Initialisierung 
        /// </summary>
        public OBMENO_WPF_Template_Start()
        {
            // InitializeComponent must run first, because every following call touches named
            // controls from the markup such as CBX_wae, CBX_unit, DG and TXT_pflicht.
            InitializeComponent();

            // SetDefaultResourceDictionary adds keys to DG.Resources; it runs only here, since
            // adding the same keys a second time would throw.
            SetDefaultResourceDictionary();
            // Both combo builders fill the mask's combo boxes and also install the editing
            // templates for the currency and unit columns.
            Waehrung_ComboBox();
            Einheit_ComboBox();
            style_FrameWorks();

            //map der Instanzvariablen in der Klasse Controller.actAllController auf die des WPF-Objektes actAll 
            Controller.actAllController = actAll;
            // Controller receives the same list object as dgEntries, and the page only ever
            // changes that list in place, so entries added or removed here are visible through
            // Controller.
            Controller.dgEntriesController = dgEntries;

            Button but = new Button();
            but.Click += BUT_clear_Click;

            Button butDgRowMark = new Button();
            butDgRowMark.Click += ButDgRowMark_Click;

            // The three Aushub members of Controller are reset to null each time a page instance
            // is created.
            Controller.AushubList = null;
            Controller.AushubUserControl = null;
            Controller.AushubUserControlAdd = null;

            // The binding links the visibility of TXT_pflicht to pflichtIsVisible;
            // BooleanToVisibilityConverter maps true to Visible and false to Collapsed, and the
            // setter's OnPropertyChanged pushes each change.
            Binding myBinding = new Binding();
            myBinding.Source = this;
            myBinding.Path = new PropertyPath("pflichtIsVisible");
            myBinding.Converter = new BooleanToVisibilityConverter();
            myBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;

            TXT_pflicht.SetBinding(Button.VisibilityProperty, myBinding);



            // Starts visible because TXT_own is empty at construction; TXT_own_TextChanged keeps
            // the two in step from then on.
            pflichtIsVisible = true;
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            // The page is scaled so its designed size fills the work area reduced by 10 and 45.
            // Example: a page 955 wide in a work area 1920 wide gives w = 955 / 1910 = 0.5 and
            // ScaleX = 2; a height of 517.5 in a work area 1080 high gives h = 517.5 / 1035 = 0.5
            // and ScaleY = 2. Both axes are scaled separately, so the aspect ratio follows the
            // screen.
            double w = page_name.Width / (SystemParameters.WorkArea.Width - 10);
            double h = page_name.Height / (SystemParameters.WorkArea.Height - 45);



            double sw = 1 / w;
            double sh = 1 / h;
            var size = SystemParameters.WorkArea.Size;

            ScaleTransform s = new ScaleTransform();
            s.CenterX = 0;
            s.CenterY = 0;
            s.ScaleX = sw;
            s.ScaleY = sh;


            // A LayoutTransform rather than a RenderTransform makes layout measure and arrange the
            // page at its scaled size.
            this.LayoutTransform = s;

        }


        private void OBMENO_Pilot_Click(object sender, RoutedEventArgs e)
        {
            // Decides how closing behaves on the Homogenbereich tab. The focus handlers are
            // attached first, so raising LostFocus below can start the blinking border; with an LV
            // text but no own name the window stays open. With an own name the mask is saved
            // before closing; with no own name but pictures, features or factors the save runs
            // too, which only shows the missing-name message. On other tabs the window simply
            // closes.
            TabItem tab = TabControl_c1.SelectedItem as TabItem;
            TXT_own.LostFocus += new RoutedEventHandler(TXT_own_LostFocus);
            TXT_own.GotFocus += new RoutedEventHandler(TXT_own_GotFocus);
            if (tab.Header.ToString() == eCurrentTabControl.Homogenbereich.ToString() &&
                  string.IsNullOrEmpty(TXT_own.Text) && !string.IsNullOrEmpty(TXT_lv.Text))
            {


                // Raising LostFocus by hand runs TXT_own_LostFocus at once; it starts the blinking
                // because the text is empty and then detaches itself.
                TXT_own.RaiseEvent(new RoutedEventArgs(UIElement.LostFocusEvent));

                
            }
            else if(tab.Header.ToString() == eCurrentTabControl.Homogenbereich.ToString() &&
                !string.IsNullOrEmpty(TXT_own.Text) && !string.IsNullOrEmpty(TXT_lv.Text))
            {
                // This button is the sender seen by BUT_Nok_Click; its name makes the save skip
                // marking a grid row, since the window closes right afterwards.
                BUT_Nok_Click(sender, e);
                Controller.mainWindowPage.MyClose(); 

            }
            else if (tab.Header.ToString() == eCurrentTabControl.Homogenbereich.ToString() &&
               !string.IsNullOrEmpty(TXT_own.Text) && string.IsNullOrEmpty(TXT_lv.Text))
            {
                BUT_Nok_Click(sender, e);
                Controller.mainWindowPage.MyClose();
                
            }
            else if (tab.Header.ToString() == eCurrentTabControl.Homogenbereich.ToString() &&
              string.IsNullOrEmpty(TXT_own.Text) && (liste.Count != 0 || ucUC_merk.Count != 0 || ucUC_um.Count != 0))
            {

                BUT_Nok_Click(sender, e);
                Controller.mainWindowPage.MyClose();
                
            }
            else
            {
                Controller.mainWindowPage.MyClose();
               
            }
        }

        private void btn_Minimaized_Click(object sender, RoutedEventArgs e)
        {
            Controller.mainWindowPage.NavigationWindow_Minimized();
        }


        #region Funtionality of Page


        #region PriorBaustelle

        /// <summary>
        /// Vorbereitung zum Laden des letzten Datensatzes nach dem Standardpfad
        /// Client und User.
        /// </summary>
        public void PriorBaustelle()
        {
            
            // Reads the last used Baustelle through PreviousBaustelle, passing the page instance
            // held by Controller, and copies its user config and picture list into this page.
            PreviousBaustelle previousBaustelle = new PreviousBaustelle();

            previousBaustelle.ReadOldBaustelle(Controller.m_WPF_TemplateStart);

            this.DeSerialUserConfig = previousBaustelle.dataFromUserConfig;
            if (DeSerialUserConfig != null)
            {
                // The explorer path is taken only when a config was read; otherwise
                // explorerPreviousPath keeps its current value.
                this.explorerPreviousPath = this.DeSerialUserConfig.explorer.Config_previousExplorerPath;
            }


            // loadPictureList is replaced by the list object of previousBaustelle, so later
            // additions in the load handlers go into that same list.
            this.loadPictureList = previousBaustelle.initPictureList;

            Button but = new Button();
            but.Click += BUT_Nok_Click;


        }

        #endregion


        #endregion


        #region Style

        /// <summary>
        /// Entfernt die globalen Styles für ListView, ListViewItem und TextBox
        /// und setzt die Auswahlfarben des DataGrid.
        /// </summary>
        public void SetDefaultResourceDictionary()
        {
            // Implicit styles keyed by type are removed from the application's first merged
            // dictionary, so the change is application wide and lasts for every window opened
            // later. At least one merged dictionary must exist, since indexing an empty collection
            // throws.
            if (System.Windows.Application.Current.Resources.MergedDictionaries[0].Contains(typeof(ListView)))
            {
                System.Windows.Application.Current.Resources.MergedDictionaries[0].Remove(typeof(ListView));
            }


            if (System.Windows.Application.Current.Resources.MergedDictionaries[0].Contains(typeof(ListViewItem)))
            {
                System.Windows.Application.Current.Resources.MergedDictionaries[0].Remove(typeof(ListViewItem));
            }

            if (System.Windows.Application.Current.Resources.MergedDictionaries[0].Contains(typeof(TextBox)))
            {
                System.Windows.Application.Current.Resources.MergedDictionaries[0].Remove(typeof(TextBox));
            }


            BrushConverter bc = new BrushConverter();


            // The system highlight keys are overridden inside DG's resources only, so a selected
            // row there shows a white background with green text instead of the system selection
            // colours.
            DG.Resources.Add(System.Windows.SystemColors.HighlightBrushKey, Brushes.White);
            DG.Resources.Add(System.Windows.SystemColors.HighlightTextBrushKey, bc.ConvertFromString("Green") as Brush);
            DG.Resources.Add(System.Windows.SystemColors.ControlTextBrushKey, Brushes.Black);


        }




        /// <summary>
        /// Initialisiert und nimmt Tastatur-Focus an
        /// </summary>
        public void ToughPad()
        {

            // The keyboard helper TastaturClickTxtBox is wired up only when the static flag on
            // Controller is set; otherwise the call has no effect.
            if (Controller.IsToughpadStatic)
            {
                TastaturClickTxtBox t = new TastaturClickTxtBox();
                t.ClickTxtBoxComBnd();
            }



        }




        #region Funktionen für Waehrung_cbx und Einheit_cbx

        /// <summary>
        /// Initialisierung und Styling der ComboBox Waehrung.
        /// Initialisierung des Eventhandler ComboBox -> SelectionChanged
        /// Durchführung der Eventhandler.
        /// </summary>
        private void Waehrung_ComboBox()
        {
            // The mask combo and the editing combo of the currency column share wae.List_Waehrung
            // and show its waehrung_cbx property; SelectedIndex 0 makes the first currency the
            // default of a fresh mask.
            Waehrung_cbx wae = new Waehrung_cbx();
            wae.Collection_Waehrung();
            this.CBX_wae.ItemsSource = null;
            this.CBX_wae.ItemsSource = wae.List_Waehrung;
            this.CBX_wae.DisplayMemberPath = "waehrung_cbx";
            this.CBX_wae.SelectedIndex = 0;


            ControlTemplate template = new ControlTemplate();
            DataTemplate dateTemp = new DataTemplate();

            // FrameworkElementFactory builds a new ComboBox for each currency cell that enters
            // edit mode. Style is forced to null so no application style applies, and the
            // SelectionChanged handler stores the choice in dg_cbx_waehrung, which
            // UpDateDGserialize reads when the edit ends.
            FrameworkElementFactory dg_wae_combo = new FrameworkElementFactory(typeof(ComboBox));
            dg_wae_combo.SetValue(ComboBox.NameProperty, "dg_wae_combo");
            dg_wae_combo.SetValue(ComboBox.ItemsSourceProperty, wae.List_Waehrung);
            dg_wae_combo.SetValue(ComboBox.DisplayMemberPathProperty, "waehrung_cbx");
            dg_wae_combo.SetValue(ComboBox.ForegroundProperty, new SolidColorBrush(Colors.Black));
            dg_wae_combo.SetValue(ComboBox.StaysOpenOnEditProperty, false);

            dg_wae_combo.SetValue(ComboBox.StyleProperty, null);
            dg_wae_combo.AddHandler(Selector.SelectionChangedEvent, new SelectionChangedEventHandler(cbxElement_SelectionChanged));
            dateTemp.VisualTree = dg_wae_combo;
            this.DGTempC_CBX_waehrung.CellEditingTemplate = dateTemp;
            template.VisualTree = dg_wae_combo;
        }



        /// <summary>
        /// Initialisierung der ComboBox Einheit und der Einheit-Auswahl im DataGrid.
        /// </summary>
        private void Einheit_ComboBox()
        {
            // Same construction as the currency column: each edited unit cell gets a new ComboBox
            // over ein.List_Einheit, and cbxEin_SelectionChanged stores the picked text in
            // dg_cbx_einheit for UpDateDGserialize.
            Einheit_cbx ein = new Einheit_cbx();
            ein.Collection_Einheit();
            this.CBX_unit.ItemsSource = null;
            this.CBX_unit.ItemsSource = ein.List_Einheit;
            this.CBX_unit.DisplayMemberPath = "einheit_cbx";
            this.CBX_unit.SelectedIndex = 0;



            DataTemplate dateTemp = new DataTemplate();


            FrameworkElementFactory dg_ein_combo = new FrameworkElementFactory(typeof(ComboBox));
            dg_ein_combo.SetValue(ComboBox.NameProperty, "dg_ein_combo");
            dg_ein_combo.SetValue(ComboBox.ItemsSourceProperty, ein.List_Einheit);
            dg_ein_combo.SetValue(ComboBox.DisplayMemberPathProperty, "einheit_cbx");
            dg_ein_combo.SetValue(ComboBox.ForegroundProperty, new SolidColorBrush(Colors.Black));
            dg_ein_combo.SetValue(ComboBox.StaysOpenOnEditProperty, false);
            dg_ein_combo.SetValue(ComboBox.StyleProperty, null);
            dg_ein_combo.AddHandler(Selector.SelectionChangedEvent, new SelectionChangedEventHandler(cbxEin_SelectionChanged));
            dateTemp.VisualTree = dg_ein_combo;
            this.DGTC_ein.CellEditingTemplate = dateTemp;




        }

        /// <summary>
        /// StyleButtons muss im Code, wegen localer Referenz, wenn event benutzt wird.
        /// </summary>
        private void style_FrameWorks()
        {
            // Two buttons take their brushes from Style_Button; the negative top padding moves the
            // content of BUT_bau_new up by 2.
            Style_Button style_Button = new Style_Button();

            this.BUT_bau_new.Background = style_Button.linGradBrush_button;
            this.BUT_bau_new.Padding = new Thickness(0, -2, 0, 0);
            this.BUT_bau_load.BorderBrush = new SolidColorBrush(Colors.Silver);
            this.BUT_bau_load.Background = style_Button.linGradBrush_button_obmeno;
        }

        #endregion

        #endregion

        #region Eventhandler Waehrung_cbx,  Einheit_cbx und Umrechnung_cbx



        /// <summary>
        /// Kommunikation zwischen „cbxElement_SelectionChanged“ 
        /// und „Waehrung_cbx“ 
        /// Hier wird das Element(Zeichenfolge) in der cbx 
        /// zurückgegeben "waehrung_cbx" und der Variablen -> dg_cbx_waehrung übergeben.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbxElement_SelectionChanged(Object sender, SelectionChangedEventArgs e)
        {

            // The combo's SelectedItem is a Waehrung_cbx from List_Waehrung. Its text is kept
            // until UpDateDGserialize consumes and resets it, so only a real selection changes the
            // row's currency.
            ComboBox obj = sender as ComboBox;
            dg_cbx_waehrung = (obj.SelectedItem as Waehrung_cbx).waehrung_cbx;


        }

        /// <summary>
        /// Kommunikation zwischen „cbxEin_SelectionChanged“ 
        /// und „Einheit_cbx“ 
        /// Hier wird das Element(Zeichenfolge) in der cbx 
        /// zurückgegeben "einheit_cbx" und der Variablen -> dg_cbx_einheit übergeben.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbxEin_SelectionChanged(Object sender, SelectionChangedEventArgs e)
        {

            // The unit text is kept until UpDateDGserialize consumes and resets it, so a unit edit
            // without a new selection leaves the row unchanged.
            ComboBox obj = sender as ComboBox;
            dg_cbx_einheit = (obj.SelectedItem as Einheit_cbx).einheit_cbx;


        }

        /// <summary>
        /// Ereignis Handler für die ListView.Bilder
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LVW_image_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

            // Setting SelectedValue to null at the end raises SelectionChanged again with index
            // -1; the empty branch absorbs that second call, and the reset lets the same picture
            // be opened again by another click.
            int indLVW = this.LVW_image.SelectedIndex;
            if (indLVW == -1)
            {

            }
            else
            {

                PopUp_Bild_groß popup = new PopUp_Bild_groß();

                // imageList is indexed with the ListView index, so both must list pictures in the
                // same order. The caption is the image source's file name without extension after
                // two spaces, and the tooltip shows the full source.
                popup.image_Bild_gross.Source = imageList[indLVW].Source;

                popup.TXB_Bild_gross.Text = "  " + Path.GetFileNameWithoutExtension(imageList[indLVW].Source.ToString());
                popup.TXB_Bild_gross.ToolTip = imageList[indLVW].Source.ToString();
                popup.ShowDialog();


                //Deselect Bild
                this.LVW_image.SelectedValue = null;
            }
        }


        /// <summary>
        /// Speichert die Eingabemaske als Homogenbereich (XML) und aktualisiert die Übersicht.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BUT_Nok_Click(object sender, RoutedEventArgs e)
        {
            // Saving needs a Baustelle, because every folder path below is built from TXT_bau.
            // Without one nothing is written, not even the user config.
            if (string.IsNullOrEmpty(TXT_bau.Text))
            {
                using (ObmenoMessageBox showMessageBox = new ObmenoMessageBox(MsgTitle.Information, ButLayout.OK, "\r\nBaustellen-Eingabe fehlt.\r\nIhre Eingaben werden nicht übernommen.\r\nBitte zuerst Baustelle neu anlegen oder laden.\r\n", new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560)))
                {
                    showMessageBox.ShowDialog();
                }
            }
            else
            {
                // A completely empty mask is skipped without a message, though the user config at
                // the end is still written.
                if (string.IsNullOrEmpty(TXT_own.Text) && string.IsNullOrEmpty(TXT_lv.Text) && liste.Count == 0 && ucUC_merk.Count == 0 && ucUC_um.Count == 0)
                {

                }
                else if (string.IsNullOrEmpty(TXT_own.Text))
                {
                    using (ObmenoMessageBox showMessageBox = new ObmenoMessageBox(MsgTitle.Information, ButLayout.OK, "\r\nBeachten Sie, zum Speichern ist eine eigene Bezeichnung für den Geräteführer erforderlich.\r\n", new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560)))
                    {
                        showMessageBox.ShowDialog();
                    }
                }
                else
                {
                    // bez and einh are emptied before CreateBez and CreateEin add one item each,
                    // so each record written here carries exactly one Bezeichnung and one Einheit,
                    // which the grid entry reads as Bez[0] and Ein[0].
                    bez.Clear();
                    einh.Clear();
                    actEinh = CreateEin();
                    actEinh.Un = CBX_unit.Text;
                    string preisFormatiert = null;

                    // The placeholder text and an empty field both store an empty price.
                    if (TXT_preis.Text == "z.B. 123" || string.IsNullOrEmpty(TXT_preis.Text))
                    {
                        actEinh.Unprice = "";
                    }
                    else
                    {
                        char[] whitespace = new char[] { ' ' };
                        Regex ex = new Regex("([^\\,\\.0-9]+)", RegexOptions.None);
                        if (ex.IsMatch(TXT_preis.Text.Trim(whitespace)))
                        {
                            using (ObmenoMessageBox showMessageBox = new ObmenoMessageBox(MsgTitle.Information, ButLayout.OK, "\r\nFür den Preis nur Zahlen und Punkt eingeben.\r\n", new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560)))
                            {
                                showMessageBox.ShowDialog();
                            }
                            TXT_preis.Clear();
                            this.changePageBool = false;
                        }
                        else
                        {
                            Regex ex2 = new Regex("(^[\\.0-9]+$)", RegexOptions.None);
                            if (ex2.IsMatch(TXT_preis.Text))
                            {
                                actEinh.Unprice = TXT_preis.Text;
                            }
                            else
                            {
                                double preis = Convert.ToDouble(TXT_preis.Text);
                                preisFormatiert = string.Format(cultInfo.NumberFormat, "{0:F2}", preis);
                                TXT_preis.Text = preisFormatiert;
                                actEinh.Unprice = TXT_preis.Text;
                            }
                        }
                    }

                    actEinh.Uncurrency = CBX_wae.Text;
                    // The remark placeholder is stored as an empty remark, like the price
                    // placeholder above.
                    if (TXT_work.Text == "Editieren, z.B. Lösen + laden")
                    {
                        actEinh.Rema = "";
                    }
                    else
                    {
                        actEinh.Rema = TXT_work.Text;
                    }

                    // Each accepted conversion-factor control is checked with the same character
                    // rule as the price. A factor with other characters only shows a message and
                    // stays out of calc_double_Um_ReProof, so it disappears when the controls are
                    // rebuilt below. Valid text has commas turned into dots and is parsed with the
                    // invariant culture, so "2,4" and "2.4" both become 2.4.
                    foreach (UserControl_Umrechnung umrechnung in ucUC_um)
                    {
                        char[] whitespace = new char[] { ' ' };
                        Regex ex = new Regex("([^\\,\\.0-9]+)", RegexOptions.None);
                        if (ex.IsMatch(umrechnung.uc_TB_umz.Text.Trim(whitespace)))
                        {
                            using (ObmenoMessageBox showMessageBox = new ObmenoMessageBox(MsgTitle.Information, ButLayout.OK, "\r\nNur Zahlen und Punkt eingeben.\r\n", new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560)))
                            {
                                showMessageBox.ShowDialog();
                            }
                        }
                        else
                        {
                            Regex ex2 = new Regex("(^[\\.0-9]+$)", RegexOptions.None);
                            if (ex2.IsMatch(umrechnung.uc_TB_umz.Text))
                            {

                            }
                            else
                            {
                                umrechnung.uc_TB_umz.Text = umrechnung.uc_TB_umz.Text.Replace(',', '.');
                            }
                            calc_double_Um_ReProof.Add(new Umrechfaktor_double(Convert.ToDouble(umrechnung.uc_TB_umz.Text, cultInfo), umrechnung.uc_CB_ume.Text, umrechnung.uc_TB_umt.Text));
                        }
                    }

                    Button butUm = new Button();
                    butUm.Click += But_UM_Distint_Click;
                    // The controls are rebuilt from distinct (number, unit, text) triples.
                    // Example: "2,4 / U / T" and "2.4 / U / T" both parse to 2.4, form one triple
                    // and come back as a single control showing "2.4".
                    ucUC_um.Clear();
                    ITC_uc_calc.Items.Clear();

                    var distinctUm = calc_double_Um_ReProof.Select(wd => new { wd.umzd, wd.ume, wd.umt }).Distinct().ToList();
                    foreach (var di in distinctUm)
                    {
                        // But_UM_Distint_Click creates the control, wires its delegates, adds it
                        // to ITC_uc_calc and leaves it in dist_UM_Text, which is filled right
                        // after.
                        But_UM_Distint_Click(sender, e);
                        dist_UM_Text.uc_TB_umz.Text = Convert.ToString(di.umzd, cultInfo);
                        dist_UM_Text.uc_CB_ume.Text = di.ume;
                        dist_UM_Text.uc_TB_umt.Text = di.umt;
                        ucUC_um.Add(dist_UM_Text);
                    }
                    calc_double_Um_ReProof.Clear();
                    calcfactor.Clear();
                    // ConfirmUmList runs after the rebuild, so controls added with the button
                    // since the last save are checked against the duplicate-free ucUC_um and
                    // appended when accepted; calcfactor is then built from ucUC_um in that order.
                    ConfirmUmList();
                    foreach (UserControl_Umrechnung item in ucUC_um)
                    {
                        calcfactor.Add(new Umrechnungsfaktoren(item.uc_TB_umz.Text, item.uc_CB_ume.Text, item.uc_TB_umt.Text));
                    }
                    ucUC_um_List.Clear();

                    // Features follow the same pattern: pending controls are confirmed first, all
                    // accepted controls are collected, ITC_merk is emptied and one new control is
                    // created per distinct text. The comparison is exact, so "Ton" and "ton" stay
                    // two features.
                    ConfirmMerkList();
                    foreach (UserControl_Merkmal item in ucUC_merk)
                    {
                        ucUC_merk_ReProof.Add(item);
                    }

                    Button butMerk = new Button();
                    butMerk.Click += But_Merk_Distinct_Click;
                    ucUC_merk.Clear();
                    ITC_merk.Items.Clear();

                    var distinctMerk = ucUC_merk_ReProof.Select(r => new { Text = r.uc_TB_Merk.Text }).Distinct().ToList();
                    foreach (var merkmal in distinctMerk)
                    {
                        But_Merk_Distinct_Click(sender, e);
                        distText.uc_TB_Merk.Text = merkmal.Text.ToString();
                        ucUC_merk.Add(distText);
                    }
                    ucUC_merk_ReProof.Clear();
                    merk.Clear();
                    foreach (UserControl_Merkmal item in ucUC_merk)
                    {
                        merk.Add(new Merkmal(item.uc_TB_Merk.Text));
                    }
                    ucUC_merk_List.Clear();

                    // bild is given the liste object itself, so from here both names refer to one
                    // list and later changes to liste also show in bild.
                    bild = liste;
                    actBez = CreateBez();

                    // indexEntwurf becomes the highest number among entries whose trimmed own name
                    // matches "Entwurf" plus a number. Example: "Entwurf 2" and "Entwurf 5" give
                    // 5, so a draft named below becomes "Entwurf 6"; with no match the counter is
                    // 0 and the draft is "Entwurf 1". The pattern is not anchored, and the first
                    // run of digits in the name is taken.
                    if (dgEntries != null)
                    {
                        List<string> listStringIndex = new List<string>();
                        Regex regexEntwurf = new Regex("Entwurf\\s[0-9]+");
                        List<DGEntries> entwuerfe = dgEntries.FindAll(x => regexEntwurf.IsMatch(x.dgtc_own.Trim()));
                        entwuerfe.ForEach(y => listStringIndex.Add(Regex.Match(y.dgtc_own.Trim(), "[0-9]+").Value));
                        List<int> listIndex = new List<int>();
                        listStringIndex.ForEach(g => listIndex.Add(Convert.ToInt32(g)));
                        if (listIndex.Count != 0)
                        {
                            indexEntwurf = listIndex.Max();
                        }
                        else
                        {
                            indexEntwurf = 0;
                        }
                    }

                    if (string.IsNullOrEmpty(TXT_own.Text) && (liste.Count != 0 || ucUC_merk.Count != 0 || ucUC_um.Count != 0))
                    {
                        indexEntwurf += 1;
                        TXT_own.Text = "Entwurf " + indexEntwurf.ToString();
                        actBez.LV = TXT_lv.Text;
                        actBez.Own = "Entwurf " + indexEntwurf.ToString();
                    }
                    else
                    {
                        actBez.LV = TXT_lv.Text;
                        actBez.Own = TXT_own.Text;
                    }

                    SerializationNHBA gespeichert = null;
                    // The folder name is the current local time in the form yyyy-MM-dd--HH-mm-ss,
                    // an underscore and a string from Hash_Divisionsrest over the Unix time in
                    // seconds; it is used only when the record has no path yet.
                    IHash hashXml = new Hash_Divisionsrest(6);
                    UnixTimestamp unixTimestampXML = new UnixTimestamp();
                    string divisionHash = hashXml.GetHashAsString(unixTimestampXML.GetCurrentUnixTimestampInSeconds());
                    string zeitstempel = DateTime.Now.ToString("yyyy-MM-dd--HH-mm-ss", CultureInfo.InvariantCulture);
                    string ordnerName = zeitstempel + "_" + divisionHash;

                    string filePathHBA = null;
                    // A new record gets a new folder. Pictures picked before this first save sit
                    // in the Bilder folder of "_tmp"; that folder is moved into the new record's
                    // folder, and the rest of "_tmp" is deleted at the end of the save.
                    if (string.IsNullOrEmpty(this.pfadName))
                    {
                        this.CurrentHomogenbereichName = ordnerName;
                        filePathHBA = Controller.GetHomogenbereichXmlPath(TXT_bau.Text, CurrentHomogenbereichName);
                        this.pfadName = filePathHBA;
                        if (!Directory.Exists(Controller.GetHomogenbereichFolderPath(TXT_bau.Text, CurrentHomogenbereichName)))
                        {
                            Directory.CreateDirectory(Controller.GetHomogenbereichFolderPath(TXT_bau.Text, CurrentHomogenbereichName));
                            if (Directory.Exists(Controller.GetHomogenbereichFolderPath(TXT_bau.Text, "_tmp")))
                            {
                                Directory.Move(Controller.GetHomogenbereichBilderPath(TXT_bau.Text, "_tmp"), Controller.GetHomogenbereichBilderPath(TXT_bau.Text, CurrentHomogenbereichName));
                            }
                        }
                    }
                    else
                    {
                        // An existing record is read back first, so its Baustelle, folder and
                        // identifier stay as stored and only its contents come from the mask.
                        filePathHBA = this.pfadName;
                        gespeichert = new SerializationNHBA();
                        gespeichert = NLocSerialize.DeSerializeFromXML(filePathHBA);
                        gespeichert.CurrentBaustelle = TXT_bau.Text;
                        gespeichert.FolderName = CurrentHomogenbereichName;
                    }

                    if (gespeichert == null)
                    {
                        // For a new record the current Baustelle also becomes Ursprungsbaustelle;
                        // an existing record keeps the Ursprungsbaustelle it was created with.
                        ser_save = new SerializationNHBA(TXT_bau.Text, ordnerName, divisionHash, bez, einh, calcfactor, merk, bild);
                        ser_save.Ursprungsbaustelle = TXT_bau.Text;
                    }
                    else
                    {
                        ser_save = new SerializationNHBA(gespeichert.CurrentBaustelle, gespeichert.FolderName, gespeichert.Identifikator, bez, einh, calcfactor, merk, bild);
                        ser_save.Ursprungsbaustelle = gespeichert.Ursprungsbaustelle;
                    }

                    rowIndex = 0;
                    // If the file exists, its entry is replaced at its old position in dgEntries,
                    // so the order stays stable; otherwise a new entry is appended. For the
                    // replacement the record's path must be present in dgEntries.
                    if (File.Exists(filePathHBA))
                    {
                        int index = dgEntries.FindIndex(x => x.dgtc_path == filePathHBA);
                        dgEntries.RemoveAt(index);
                        // The file is written and read back at once, so the entry shows the counts
                        // of factors, features and pictures as stored.
                        NLocSerialize.SerializeToXML(ser_save, filePathHBA);
                        actAll = NLocSerialize.DeSerializeFromXML(filePathHBA);
                        string fileNameAsDir = Path.GetFileNameWithoutExtension(filePathHBA);
                        dgEntries.Insert(index, new DGEntries(
                            actAll.Bez[0].LV,
                            actAll.Bez[0].Own,
                            actAll.Ein[0].Un,
                            actAll.Ein[0].Unprice,
                            actAll.Ein[0].Uncurrency,
                            actAll.Calc.Count,
                            actAll.Merk.Count,
                            actAll.Bild.Count,
                            filePathHBA,
                            fileNameAsDir,
                            Controller.GetHomogenbereichFolderPath(TXT_bau.Text, CurrentHomogenbereichName),
                            TXT_bau.Text));
                        // ItemsSource is set to null and back because dgEntries is a plain List
                        // that raises no change notifications, so only a new binding shows the
                        // replaced entry.
                        DG.ItemsSource = null;
                        DG.ItemsSource = dgEntries;
                        rowIndex = dgEntries.FindIndex(x => x.dgtc_path == filePathHBA);
                        // Scrolling first asks DG to generate the row before ContainerFromIndex is
                        // called; the result can still be null, which the marking choice below
                        // handles.
                        DG.ScrollIntoView(DG.Items[rowIndex]);
                        DgRow = (DataGridRow)DG.ItemContainerGenerator.ContainerFromIndex(rowIndex);
                        Control senderControl = sender as Control;
                        string senderName = senderControl.Name;
                        // No row is marked when the mask is cleared or the application closes
                        // right after this save. For other senders, such as the tab or
                        // BUT_nextEntry, the saved row is marked once its container is loaded,
                        // or, while the overview is not laid out and has none, once it is visible.
                        if (senderName == "BUT_clear_Maske" || senderName == "OBMENO_Pilot")
                        {

                        }
                        else if (DgRow == null)
                        {
                            DG.IsVisibleChanged += DG_IsVisibleChanged;
                        }
                        else
                        {
                            DgRow.Loaded += DgRow_Loaded;
                        }
                    }
                    else
                    {
                        NLocSerialize.SerializeToXML(ser_save, filePathHBA);
                        actAll = NLocSerialize.DeSerializeFromXML(filePathHBA);
                        string fileNameAsDir = Path.GetFileNameWithoutExtension(filePathHBA);
                        dgEntries.Add(new DGEntries(
                            actAll.Bez[0].LV,
                            actAll.Bez[0].Own,
                            actAll.Ein[0].Un,
                            actAll.Ein[0].Unprice,
                            actAll.Ein[0].Uncurrency,
                            actAll.Calc.Count,
                            actAll.Merk.Count,
                            actAll.Bild.Count,
                            filePathHBA,
                            fileNameAsDir,
                            Controller.GetHomogenbereichFolderPath(TXT_bau.Text, ordnerName),
                            TXT_bau.Text));
                        // For a new record the marking is always left to DG_IsVisibleChanged,
                        // unless the sender is one of the two excluded buttons.
                        DG.ItemsSource = null;
                        DG.ItemsSource = dgEntries;
                        rowIndex = dgEntries.FindIndex(x => x.dgtc_path == filePathHBA);
                        Control senderControl = sender as Control;
                        string senderName = senderControl.Name;
                        if (senderName == "BUT_clear_Maske" || senderName == "OBMENO_Pilot")
                        {

                        }
                        else
                        {
                            DG.IsVisibleChanged += DG_IsVisibleChanged;
                        }
                    }

                    // "_tmp" is deleted recursively, so pictures picked for a record that never
                    // got saved are dropped here as well.
                    if (Directory.Exists(Controller.GetHomogenbereichFolderPath(TXT_bau.Text, "_tmp")))
                    {
                        Directory.Delete(Controller.GetHomogenbereichFolderPath(TXT_bau.Text, "_tmp"), true);
                    }
                }

                // The user config takes the Baustelle and the last explorer folder, or the default
                // folder when none is known.
                if (!string.IsNullOrEmpty(explorerPreviousPath))
                {
                    prevBauExplorClass = new DataUserConfig(new Baustelle(TXT_bau.Text), new Explorer(explorerPreviousPath));

                    SerializeUserConfig.SerializeToXML(prevBauExplorClass, userConfigPath);
                }
                else
                {
                    prevBauExplorClass = new DataUserConfig(new Baustelle(TXT_bau.Text), new Explorer(explorerPathDefault));
                    SerializeUserConfig.SerializeToXML(prevBauExplorClass, userConfigPath);
                }
            }
        }



        /// <summary>
        /// DataGrid -> IsVisibleChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DG_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // e.NewValue holds a bool, whose text is "True" or "False". The handler removes itself
            // at the end whether DG turned visible or hidden, so each subscription runs once.
            string newValue = e.NewValue.ToString();
            if (newValue == "True")
            { //when becomes visible
                rowEnries = dgEntries[rowIndex];
                MouseEventArgs e2 = new MouseEventArgs(System.Windows.Input.Mouse.PrimaryDevice, 0);
                e2.RoutedEvent = System.Windows.Input.Mouse.MouseDownEvent;

                DataGridColumn col = this.DGTC_hba as DataGridColumn;
                col.DisplayIndex = 0;

                // A DataGridCell created in code has no Column, so handler_ES_DGTC_lv skips
                // ButDgRowMark_Click and only the DataContext decides which record is loaded. That
                // handler ends by selecting the homobereich tab; the BeginInvoke queued next runs
                // afterwards, so Tab_DG ends up selected.
                DataGridCell s = new DataGridCell();
                s.DataContext = rowEnries;
                this.handler_ES_DGTC_lv(s, e2);

                this.Dispatcher.BeginInvoke((Action)(() => TabControl_c1.SelectedItem = Tab_DG));

            }
            else
            {
            }
            this.DG.IsVisibleChanged -= DG_IsVisibleChanged;
        }

        private void DgRow_Loaded(object sender, RoutedEventArgs e)
        {
            // Paints the first cell of the saved row yellow and keeps it in cellcolor, so the next
            // row click can clear it. If DG is not visible, marking is handed to
            // DG_IsVisibleChanged instead; either way the handler detaches from DgRow and runs
            // once.
            if (DG.IsVisible == true)
            {
                var DataPresent = (GetVisualChild<DataGridCellsPresenter>(sender as DataGridRow));

                cellcolor = DataPresent.ItemContainerGenerator.ContainerFromIndex(0) as DataGridCell;

                cellcolor.Background = new SolidColorBrush(Colors.Yellow);





            }
            else
            {
                this.DG.IsVisibleChanged += DG_IsVisibleChanged;
            }
            DgRow.Loaded -= DgRow_Loaded;

        }




        /// <summary>
        /// Erstellt einen neuen UserControl_Umrechnung = dist_UM_Text mit seinen Delegaten
        /// (ReturnMeUM, ConfirmUm) und legt ihn in ITC_uc_calc ab.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void But_UM_Distint_Click(Object sender, RoutedEventArgs e)
        {
            // Creates one conversion-factor control with its remove and confirm delegates and adds
            // it to ITC_uc_calc but to no list; the caller fills it through dist_UM_Text and adds
            // it to ucUC_um itself.
            dist_UM_Text = new UserControl_Umrechnung();

            dist_UM_Text.returnMeDelegateUM = new ReturnMeDelegateUCum(ReturnMeUM);
            dist_UM_Text.equalTextDelegateUCum = new EqualTextDelegateUCum(ConfirmUm);
            ITC_uc_calc.Items.Add(dist_UM_Text);

        }

        /// <summary>
        /// Hier wird nur ein neuer UserControl_Merkmal = distText die Variable erstellt.
        /// Hier wird auch der Handler(Delegate der Funktionen oder Prozedur) ausgelagert
        /// -> 
        /// distText.returnMeDelegate = ReturnMe       -> ReturnMe löscht das Merkmal nach Rückfrage.
        /// distText.equalTextDelegate = ConfirmMerk   -> ConfirmMerk prüft und legt wenn (Wort == merkmal) nicht zweimal in die Liste rein.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void But_Merk_Distinct_Click(Object sender, RoutedEventArgs e)
        {
            // Creates one feature control with its remove, confirm and click delegates and adds it
            // to ITC_merk only; the caller fills it through distText and adds it to ucUC_merk.
            distText = new UserControl_Merkmal();
            distText.returnMeDelegate = new ReturnMeDelegate(ReturnMe);
            distText.equalTextDelegate = new EqualTextDelegate(ConfirmMerk);
            distText.returnClickDelegate = new ReturnClickDelegate(ReturnClick);

            ITC_merk.Items.Add(distText);

        }





        #region Funktionen Button-Ereignis BUT_bau_load, BUT_clear_Maske und BUT_RM_MA_datei




        /// <summary>
        /// 1. löscht die Listen ucUC_merkmale, merk
        /// 2. löscht die Listen ucUC_umrecht, calcfactor
        /// 3. löscht die Listen liste, imageList
        /// 4. löscht die Datensatz Maske
        /// </summary>
        private void BUT_clear_Click(object sender, RoutedEventArgs e)
        {
            // Resets the page for another Baustelle: besides the mask it clears TXT_bau and
            // dgEntries and unbinds DG. The price and remark placeholders are put back, and
            // rebuilding the combos selects their first items again. pfadName and the
            // serialization fields are reset by the callers.
            LVW_image.Items.Clear();
            imageList.Clear();
            liste.Clear();
            TXT_bau.Clear();
            TXT_lv.Clear();
            TXT_own.Clear();
            TXT_preis.Clear();
            TXT_preis.Text = "z.B. 123";
            CBX_unit.ItemsSource = null;
            CBX_wae.ItemsSource = null;
            Waehrung_ComboBox();
            Einheit_ComboBox();
            TXT_work.Clear();
            TXT_work.Text = "Editieren, z.B. Lösen + laden";

            ITC_merk.Items.Clear();
            ITC_uc_calc.Items.Clear();
            merk.Clear();
            calcfactor.Clear();
            ucUC_um.Clear();
            ucUC_um_List.Clear();
            ucUC_um_ReProof.Clear();
            ucUC_merk.Clear();
            ucUC_merk_ReProof.Clear();
            ucUC_bild_List.Clear();


            dgEntries.Clear();

            DG.ItemsSource = null;
            // A marking still pending for the emptied grid is dropped.
            DG.IsVisibleChanged -= DG_IsVisibleChanged;
        }

        /// <summary>
        /// Clears the mask but keeps TXT_bau, dgEntries and the binding of DG, so the list of the
        /// Baustelle stays shown; pfadName and CurrentHomogenbereichName are left for the caller to
        /// set.
        /// </summary>
        private void clear_EV_DG()
        {

            LVW_image.Items.Clear();
            imageList.Clear();
            liste.Clear();

            TXT_lv.Clear();
            TXT_own.Clear();
            TXT_preis.Clear();
            TXT_preis.Text = "z.B. 123";
            CBX_unit.ItemsSource = null;
            CBX_wae.ItemsSource = null;
            Waehrung_ComboBox();
            Einheit_ComboBox();
            TXT_work.Clear();
            TXT_work.Text = "Editieren, z.B. Lösen + laden";



            ITC_merk.Items.Clear();
            ITC_uc_calc.Items.Clear();
            merk.Clear();
            calcfactor.Clear();
            ucUC_um.Clear();
            ucUC_um_List.Clear();
            ucUC_um_ReProof.Clear();
            ucUC_merk.Clear();
            ucUC_merk_ReProof.Clear();
            ucUC_bild_List.Clear();

        }


        /// <summary>
        /// Prüft die eigene Bezeichnung, speichert den aktuellen Homogenbereich
        /// und leert anschließend die Eingabemaske.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BUT_clear_Maske_Click(object sender, RoutedEventArgs e)
        {
            // Checks in order: a missing own name with an LV text starts the blinking border and
            // stops here. An own name used by another entry is refused only while the mask holds
            // an unsaved record (CurrentHomogenbereichName null or "_tmp"), because a loaded
            // record would match its own entry. An invalid Windows file name is refused. Only then
            // is the mask saved, reset and cleared.
            obmeno.Util.CheckTextInput chechWin = new obmeno.Util.CheckTextInput();
            if (string.IsNullOrEmpty(TXT_own.Text) && !string.IsNullOrEmpty(TXT_lv.Text))
            {

                TXT_own.LostFocus += new RoutedEventHandler(TXT_own_LostFocus);
                TXT_own.GotFocus += new RoutedEventHandler(TXT_own_GotFocus);

                TXT_own.RaiseEvent(new RoutedEventArgs(UIElement.LostFocusEvent));
                
            }
            else if (dgEntries.Exists(x => x.dgtc_own.Trim() == TXT_own.Text.Trim()) && (CurrentHomogenbereichName == null || CurrentHomogenbereichName == "_tmp"))
            {
                using (ObmenoMessageBox showMessageBox = new ObmenoMessageBox(MsgTitle.Information, ButLayout.OK, "\r\nDie Formulierung für \"Eigene Bezeichnung\" existiert schon.\r\n" +
                     "Bitte eine andere Formulierung eingeben.\r\n", new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560)))
                {
                    showMessageBox.ShowDialog();
                }

                // The duplicate variant of the LostFocus handler blinks while the text is not
                // empty, the opposite condition of TXT_own_LostFocus.
                TXT_own.LostFocus += new RoutedEventHandler(TXT_own_duplicate_LostFocus);
                TXT_own.GotFocus += new RoutedEventHandler(TXT_own_GotFocus);

                TXT_own.RaiseEvent(new RoutedEventArgs(UIElement.LostFocusEvent));
            }
            else if (!chechWin.IsValidWindowsFilename(TXT_own.Text) && !string.IsNullOrEmpty(TXT_own.Text))
            {
                using (ObmenoMessageBox showMessageBox = new ObmenoMessageBox(MsgTitle.Information, ButLayout.OK, "Die eigene Bezeichnung ist ungültig.\r\n\r\n" + chechWin.TextValidCharsWindowsFilename, new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560)))
                {
                    showMessageBox.ShowDialog();
                }
            }
            else
            {

                // An empty own name here means the first branch did not apply, so the LV text is
                // empty too; nothing is saved and only the selection in DG is cleared.
                if (!string.IsNullOrEmpty(TXT_own.Text))
                {
                    BUT_Nok_Click(sender, e);
                }
                else
                {
                    DG.SelectedItem = null;
                }


                // Resetting pfadName and CurrentHomogenbereichName makes the next save create a
                // new record instead of overwriting this one.
                Nser = null;
                ser_save = null;
                ser_datagrid = null;
                this.pfadName = null;
                this.CurrentHomogenbereichName = null;

                clear_EV_DG();

                // TXT_bau survives clear_EV_DG, so the "_tmp" folder of the current Baustelle can
                // still be found and removed.
                if (System.IO.Directory.Exists(Controller.GetHomogenbereichFolderPath(TXT_bau.Text, "_tmp")))
                {
                    Directory.Delete(Controller.GetHomogenbereichFolderPath(TXT_bau.Text, "_tmp"), true);
                }


            }
        }






        /// <summary>
        /// Erstellt eine leere Bezeichnung und legt sie in der Liste bez ab.
        /// </summary>
        /// <returns></returns>
        public Bezeichnung CreateBez()
        {
            // Adds to bez as well as returning the item; callers clear bez first when the record
            // must hold a single Bezeichnung.
            Bezeichnung beze = new Bezeichnung("", "");
            bez.Add(beze);
            return beze;
        }

        /// <summary>
        /// Erstellt eine leere Einheit und legt sie in der Liste einh ab.
        /// </summary>
        /// <returns></returns>
        public Einheit CreateEin()
        {
            // Adds to einh as well as returning the item; callers clear einh first so Ein[0] is
            // this one.
            Einheit ein = new Einheit("", "", "", "");
            einh.Add(ein);

            return ein;
        }


        /// <summary>
        /// Erstellt einen leeren Umrechnungsfaktor und legt ihn in der Liste calcfactor ab.
        /// </summary>
        /// <returns></returns>
        public Umrechnungsfaktoren CreateCalc()
        {
            Umrechnungsfaktoren calc = new Umrechnungsfaktoren("", "", "");
            calcfactor.Add(calc);

            return calc;
        }

        /// <summary>
        /// Erstellt ein leeres Merkmal und legt es in der Liste merk ab.
        /// </summary>
        /// <returns></returns>
        public Merkmal CreateMer()
        {
            Merkmal mer = new Merkmal("");
            merk.Add(mer);

            return mer;
        }



        /// <summary>
        /// Lädt eine ausgewählte Baustelle mit allen Homogenbereichen in das DataGrid.
        /// </summary>
        private void BUT_bau_load_Click(object sender, RoutedEventArgs e)
        {
            // The page is reset before the selection dialog opens, so cancelling the dialog leaves
            // an empty page rather than the previous Baustelle.
            Nser = null;
            ser_datagrid = null;
            ser_save = null;
            this.pfadName = null;
            this.CurrentHomogenbereichName = null;

            BUT_clear_Click(sender, e);
            PoPup_Baustelle popup_bau = new PoPup_Baustelle();
            // The dialog is preselected with the Baustelle remembered from the last load or
            // creation.
            popup_bau.LBX_bau.SelectedItem = propertyNeueBaustelle;

            bool? result = popup_bau.ShowDialog();
            if (result == true)
            {
                if(string.IsNullOrEmpty(popup_bau.Baustelle))
                {
                    using (ObmenoMessageBox showMessageBox = new ObmenoMessageBox(MsgTitle.Information, ButLayout.OK, "\r\nKeine Baustelle ausgewählt.", new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560)))
                    {
                        showMessageBox.ShowDialog();
                    }
                }
                else
                {
                    TXT_bau.Text = popup_bau.Baustelle;
                    propertyNeueBaustelle = popup_bau.itemOldBaustelle;
                    // A missing Homogenbereiche folder is created, so a Baustelle without records
                    // loads as an empty list.
                    string root_bausteine_path = Controller.GetHomogenbereichePath(TXT_bau.Text);
                    if (!System.IO.Directory.Exists(root_bausteine_path))
                    {
                        System.IO.Directory.CreateDirectory(root_bausteine_path);
                    }
                    else
                    {
                    }


                    int s = 0;
                    //directory mit Unterverzeichnisse; GetDirectories takes the list before any
                    //folder below is renamed
                    foreach (var singleDirHome in Directory.GetDirectories(root_bausteine_path))

                    {


                        // The last path segment is the folder name, which also names the record
                        // file inside it.
                        var p = singleDirHome.Split('\\');

                        var wordDir = p.Last();
                        // Left-over pictures of an unsaved mask, no record.
                        if (wordDir.StartsWith("_tmp"))
                        {
                            continue;
                        }
                        var singleDirHomexml = singleDirHome + "\\" + wordDir + ".xml";


                        actAll = NLocSerialize.DeSerializeFromXML(singleDirHomexml);

                        actAll.CurrentBaustelle = TXT_bau.Text;
                        actAll.FolderName = wordDir;

                        // Records without an Identifikator get one here, and their file and folder
                        // are renamed to the old name, an underscore and the identifier. The hash
                        // input is the current Unix time minus s, where s counts the records
                        // upgraded so far, so two upgrades in the same second use different
                        // inputs: T for the first, T - 1 for the second.
                        if (string.IsNullOrEmpty(actAll.Identifikator))
                        {
                            IHash hashXml = new Hash_Divisionsrest(6);


                            UnixTimestamp unixTimestampXML = new UnixTimestamp();


                            string divisionHash = hashXml.GetHashAsString(unixTimestampXML.GetCurrentUnixTimestampInSeconds() - s);
                            string filenameAsdir = Path.GetFileNameWithoutExtension(singleDirHomexml) + "_" + divisionHash;
                            singleDirHomexml = Path.Combine(Path.GetDirectoryName(singleDirHomexml), filenameAsdir + ".xml");

                            actAll.Identifikator = divisionHash;

                            // The new file is written before the old one is deleted, so the record
                            // is on disk under one of the two names at each step; the folder move
                            // follows.
                            NLocSerialize.SerializeToXML(actAll, singleDirHomexml);

                            File.Delete(singleDirHome + "\\" + wordDir + ".xml");
                            // The folder takes the file's name, because every path is built as
                            // <name>\<name>.xml.
                            Directory.Move(singleDirHome, Controller.GetHomogenbereichFolderPath(TXT_bau.Text, filenameAsdir));
                            wordDir = filenameAsdir;
                            // After the move wordDir and singleDirHomexml point at the renamed
                            // folder, so the entry built below uses the new paths.
                            singleDirHomexml = Controller.GetHomogenbereichXmlPath(TXT_bau.Text, wordDir);
                            s++;



                        }

                        var fileNameAsDir = Path.GetFileNameWithoutExtension(singleDirHomexml);

                        dgEntries.Add(new DGEntries(


                       actAll.Bez[0].LV,
                          actAll.Bez[0].Own,
                          actAll.Ein[0].Un,
                          actAll.Ein[0].Unprice,
                          actAll.Ein[0].Uncurrency,
                       actAll.Calc.Count,
                       actAll.Merk.Count,
                       actAll.Bild.Count,
                       singleDirHomexml,
                        fileNameAsDir,
                            Controller.GetHomogenbereichFolderPath(TXT_bau.Text, wordDir),
                        TXT_bau.Text));

                        // loadPictureList collects the picture entries of every loaded record; it
                        // is not emptied here, so a second load appends to it.
                        foreach (var loadPicture in actAll.Bild)
                        {

                            this.loadPictureList.Add(loadPicture);
                        }
                    }

                    DG.ItemsSource = this.dgEntries;


                    if (string.IsNullOrEmpty(TXT_bau.Text))
                    {
                        return;
                    }

                    // Erstellt einen Ordner "Deleted-Homogenbereiche" im Ordner "deleted". 

                    var rootDirDelete = @"C:\obmeno-pilot-data\deleted\Baustelle";
                    // A Deleted-Homogenbereiche folder is prepared for this Baustelle in the
                    // deleted area, where handler_ES_DGTC_delete moves removed records.
                    if (!System.IO.Directory.Exists(System.IO.Path.Combine(rootDirDelete, this.TXT_bau.Text, "Deleted-Homogenbereiche")))
                    {
                        System.IO.Directory.CreateDirectory(System.IO.Path.Combine(rootDirDelete, this.TXT_bau.Text, "Deleted-Homogenbereiche"));
                    }
                    else
                    {
                    }




                    if (!string.IsNullOrEmpty(explorerPreviousPath))
                    {
                        prevBauExplorClass = new DataUserConfig(new Baustelle(TXT_bau.Text), new Explorer(explorerPreviousPath));

                        SerializeUserConfig.SerializeToXML(prevBauExplorClass, userConfigPath);
                    }
                    else
                    {
                        prevBauExplorClass = new DataUserConfig(new Baustelle(TXT_bau.Text), new Explorer(explorerPathDefault));
                        SerializeUserConfig.SerializeToXML(prevBauExplorClass, userConfigPath);
                    }



                    // Removing before adding keeps a single DG_PreparingCellForEdit handler
                    // however often a Baustelle is loaded.
                    DG.PreparingCellForEdit -= DG_PreparingCellForEdit;
                    DG.PreparingCellForEdit += new EventHandler<DataGridPreparingCellForEditEventArgs>(DG_PreparingCellForEdit);
                    // updateDataDridSerialize exposes UpDateDGserialize as a public delegate field
                    // of the page.
                    updateDataDridSerialize = new UpDateDataGridSerialize(UpDateDGserialize);

                    Button but = new Button();
                    but.Click += BUT_Nok_Click;
                }
            }

        }



        private void BUT_bau_new_Click(object sender, RoutedEventArgs e)
        {
            // txtPath is handed to TastaturAlpha and read after the dialog; any result other than
            // OK returns before the page changes.
            string root_bausteine_path = @"C:\obmeno-pilot-data\current\Baustelle";

            System.Windows.Forms.TextBox txtPath = new System.Windows.Forms.TextBox();

            using (TastaturAlpha tastaturAlpha = new TastaturAlpha(txtPath))
            {
                tastaturAlpha.TopMost = true;
                if (tastaturAlpha.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    tastaturAlpha.Dispose();
                    return;
                }
            }



            if (string.IsNullOrEmpty(txtPath.Text))
            {
                using (ObmenoMessageBox showMessageBox = new ObmenoMessageBox(MsgTitle.Information, ButLayout.OK, "\r\nNeue Baustelle eingeben.\r\n", new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560)))
                {
                    showMessageBox.ShowDialog();
                }
            }
            else if (System.IO.Directory.Exists(System.IO.Path.Combine(root_bausteine_path, txtPath.Text)))
            {
                using (ObmenoMessageBox showMessageBox = new ObmenoMessageBox(MsgTitle.Information, ButLayout.OKCancel, "\r\nBaustelle existiert schon. \r\nNeu laden, OK, oder Abbruch.", new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560)))
                {
                    showMessageBox.ShowDialog();

                    if (showMessageBox.DialogResult == System.Windows.Forms.DialogResult.OK)
                    {
                        Nser = null;
                        ser_save = null;
                        ser_datagrid = null;
                        this.pfadName = null;
                        this.CurrentHomogenbereichName = null;

                        BUT_clear_Click(sender, e);

                        TXT_bau.Text = txtPath.Text;

                        //directory mit Unterverzeichnisse
                        foreach (var singleDirHome in Directory.EnumerateDirectories(Controller.GetHomogenbereichePath(TXT_bau.Text)))

                        {
                            var p = singleDirHome.Split('\\');

                            var wordDir = p.Last();
                            // Left-over "_tmp" folders hold no record and are skipped, as in
                            // BUT_bau_load_Click.
                            if (wordDir.StartsWith("_tmp"))
                            {
                                continue;
                            }
                            var singleDirHomexml = singleDirHome + "\\" + wordDir + ".xml";

                            actAll = NLocSerialize.DeSerializeFromXML(singleDirHomexml);

                            actAll.CurrentBaustelle = TXT_bau.Text;
                            actAll.FolderName = wordDir;

                            var fileNameAsDir = Path.GetFileNameWithoutExtension(singleDirHomexml);

                            dgEntries.Add(new DGEntries(


                           actAll.Bez[0].LV,
                              actAll.Bez[0].Own,
                              actAll.Ein[0].Un,
                              actAll.Ein[0].Unprice,
                              actAll.Ein[0].Uncurrency,
                           actAll.Calc.Count,
                           actAll.Merk.Count,
                           actAll.Bild.Count,
                           singleDirHomexml,
                            fileNameAsDir,
                            Controller.GetHomogenbereichFolderPath(TXT_bau.Text, wordDir),
                            TXT_bau.Text));

                            foreach (var loadPicture in actAll.Bild)
                            {

                                this.loadPictureList.Add(loadPicture);
                            }
                        }

                        DG.ItemsSource = this.dgEntries;


                        if (!string.IsNullOrEmpty(explorerPreviousPath))
                        {
                            prevBauExplorClass = new DataUserConfig(new Baustelle(TXT_bau.Text), new Explorer(explorerPreviousPath));

                            SerializeUserConfig.SerializeToXML(prevBauExplorClass, userConfigPath);
                        }
                        else
                        {
                            prevBauExplorClass = new DataUserConfig(new Baustelle(TXT_bau.Text), new Explorer(explorerPathDefault));
                            SerializeUserConfig.SerializeToXML(prevBauExplorClass, userConfigPath);
                        }



                        DG.PreparingCellForEdit -= DG_PreparingCellForEdit;
                        DG.PreparingCellForEdit += new EventHandler<DataGridPreparingCellForEditEventArgs>(DG_PreparingCellForEdit);
                        updateDataDridSerialize = new UpDateDataGridSerialize(UpDateDGserialize);

                        Button but = new Button();
                        but.Click += BUT_Nok_Click;

                    }
                    else
                    {
                    }
                }


            }
            else
            {
                // A new name clears the page, is passed to PoPup_Baustelle.NeueBaustelle and is
                // kept in propertyNeueBaustelle, so the load dialog preselects it next time.
                Nser = null;
                ser_save = null;
                ser_datagrid = null;
                this.pfadName = null;
                this.CurrentHomogenbereichName = null;

                BUT_clear_Click(sender, e);

                TXT_bau.Text = txtPath.Text;


                PoPup_Baustelle popup_bau = new PoPup_Baustelle();
                popup_bau.Baustelle = txtPath.Text;

                
                popup_bau.NeueBaustelle(this.TXT_bau.Text);
                propertyNeueBaustelle = this.TXT_bau.Text;
                popup_bau.itemOldBaustelle = this.TXT_bau.Text;


                if (!string.IsNullOrEmpty(explorerPreviousPath))
                {
                    prevBauExplorClass = new DataUserConfig(new Baustelle(this.TXT_bau.Text), new Explorer(explorerPreviousPath));

                    SerializeUserConfig.SerializeToXML(prevBauExplorClass, userConfigPath);
                }
                else
                {
                    prevBauExplorClass = new DataUserConfig(new Baustelle(this.TXT_bau.Text), new Explorer(explorerPathDefault));
                    SerializeUserConfig.SerializeToXML(prevBauExplorClass, userConfigPath);
                }

                

                DG.PreparingCellForEdit -= DG_PreparingCellForEdit;
                DG.PreparingCellForEdit += new EventHandler<DataGridPreparingCellForEditEventArgs>(DG_PreparingCellForEdit);
                updateDataDridSerialize = new UpDateDataGridSerialize(UpDateDGserialize);

                Button but = new Button();
                but.Click += BUT_Nok_Click;
            }

        }



        #endregion



        #region DataGrid

        /// <summary>
        /// Handler Mouse-LeftButtonDown zum löschen eines Eintrag im DataGrid.
        /// System.Collections.Generic.List<SerializationNHBA> myList_matching_ausserDelete enthält die Datei und Pfad, die nicht gelöscht werden darf.
        /// Diese werden gefiltert und auf Existenz überprüft.
        /// Vorhanden (noch von anderen Datensätzen belegt, nicht löschen)
        /// Nicht vorhanden (Löschung durchführen)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void handler_ES_DGTC_delete(Object sender, MouseEventArgs e)
        {
            // Deleting asks first; Cancel leaves files and list untouched.
            using (ObmenoMessageBox messbox = new ObmenoMessageBox(MsgTitle.Information, ButLayout.OKCancel, "\r\nWollen Sie den Homogenbereich wirklich löschen?\r\n", new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560)))
            {
                messbox.ShowDialog();
                if (messbox.DialogResult == System.Windows.Forms.DialogResult.Cancel)
                {
                    return;
                }
            }
            // Every entry's record is read from disk and compared with the deleted one through
            // EqualsOverride; the others are kept in myList_matching_ausserDelete for the picture
            // check below.
            List<SerializationNHBA> myList_matching_ausserDelete = new List<SerializationNHBA>();
            SerializationNHBA nhba = null;
            string filePath = ((sender as System.Windows.Controls.DataGridCell).DataContext as DGEntries).dgtc_path;
            SerializationNHBA nhbaDelete = NLocSerialize.DeSerializeFromXML(filePath);
            EqualsOverride equalsDelete = new EqualsOverride(nhbaDelete);

            foreach (DGEntries x in dgEntries)
            {
                nhba = NLocSerialize.DeSerializeFromXML(x.dgtc_path);
                if (!equalsDelete.Equals(nhba))

                {
                    myList_matching_ausserDelete.Add(nhba);


                }
                all.Add(nhba);
            }

            // A picture is deleted from the record's Bilder folder only when no other record
            // lists the same Imipath. Pictures shared by file name stay.
            foreach (Impath singlePicture in nhbaDelete.Bild)
            {
                var result = myList_matching_ausserDelete.Exists(x => x.Bild.Exists(v => v.Imipath == singlePicture.Imipath));

                if (result == false)
                {
                    // The file is taken from the Bilder folder next to the deleted record's XML
                    // file.
                    File.Delete(Path.Combine(Path.GetDirectoryName(filePath), "Bilder", singlePicture.Imipath));
                }
            }

            myList_matching_ausserDelete = null;

            DGEntries dgEntryDelete = (sender as System.Windows.Controls.DataGridCell).DataContext as DGEntries;
            var path = dgEntryDelete.dgtc_path_homogenbereich_folder;
            var filePath2 = dgEntryDelete.dgtc_path;
            // The entry is found again by path; if it is not in dgEntries any more, the method
            // stops after the picture cleanup and leaves the folder in place.
            var finde_index = dgEntries.FindIndex(x => x.dgtc_path == filePath2);
            if (finde_index == -1)
            {
                return;
            }
            dgEntries.RemoveAt(finde_index);

            //Verschieben von File in gelöscht Verzeichnis            
            var gelo = @"C:\obmeno-pilot-data\deleted\Baustelle\" + TXT_bau.Text + @"\Deleted-Homogenbereiche\";
            var deletePathComplete = System.IO.Path.Combine(gelo, dgEntryDelete.dgtc_path_withoutExtension);

            // The record folder is moved into the deleted area under its folder name. If a folder
            // of that name is already there, the move is skipped and the check below deletes the
            // folder outright; after a successful move the path no longer exists and nothing is
            // deleted.
            if (!System.IO.Directory.Exists(deletePathComplete))
            {
                Directory.Move(path, deletePathComplete);

            }

            if (System.IO.Directory.Exists(path))
            {
                Directory.Delete(path, true);
            }


            DG.ItemsSource = null;
            DG.ItemsSource = dgEntries;

            // The mask is reset and cleared afterwards, even when it showed a record other than
            // the deleted one.
            Nser = null;
            ser_save = null;
            ser_datagrid = null;
            this.pfadName = null;
            this.CurrentHomogenbereichName = null;

            clear_EV_DG();
        }



        /// <summary>
        /// Button handling für die Markierung der ersten Zelle der ersten Spalte
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButDgRowMark_Click(Object sender, RoutedEventArgs e)
        {
            // The clicked entry becomes rowEnries, the start point for BUT_nextEntry_Click. At
            // most one first-column cell stays yellow: a previously marked cell is set back to
            // transparent before the new one is painted, and GetCell may scroll DG to create it.
            string filePath = ((sender as System.Windows.Controls.DataGridCell).DataContext as DGEntries).dgtc_path;
            var finde_index = dgEntries.FindIndex(x => x.dgtc_path == filePath);
            rowEnries = dgEntries[finde_index];
            if (dg_cell_firstRow == null)
            {
                var cell3 = GetCell(finde_index, 0);
                dg_cell_firstRow = cell3;

                dg_cell_firstRow.Background = new SolidColorBrush(Colors.Yellow);
            }
            else
            {
                dg_cell_firstRow.Background = new SolidColorBrush(Colors.Transparent);
                var cell3 = GetCell(finde_index, 0);
                dg_cell_firstRow = cell3;


                dg_cell_firstRow.Background = new SolidColorBrush(Colors.Yellow);
            }

        }



        /// <summary>
        /// Handler Mouse-LeftButtonDown-DataGridRow zur Markierung der Datenzeile.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void handler_ES_DGItemCS_RowMark(Object sender, MouseButtonEventArgs e)
        {
            // Paints the whole row of the clicked entry red; the row is found by the entry's path.
            string filePath = ((sender as System.Windows.Controls.DataGridRow).DataContext as DGEntries).dgtc_path;
            var finde_index = dgEntries.FindIndex(x => x.dgtc_path == filePath);

            DataGridRow DataGridRow0 = DG.ItemContainerGenerator.ContainerFromIndex(finde_index) as DataGridRow;

            DataGridRow0.Background = new SolidColorBrush(Colors.Red);
        }


        /// <summary>
        /// aktualisiert pfadName, CurrentHomogenbereichName,  die Datenmaske (TXT_lv.Test, TXT_own.Test...) und die Listen (bild, merk, umrech)
        /// Individuelle Änderung in der Datennmaske und in den Listen werden hier durchgeführt.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void handler_ES_DGTC_lv(Object sender, MouseEventArgs e)
        {
            // Removes old marks first. A real cell has a Column and is marked through
            // ButDgRowMark_Click; cells built in code by the save and next-entry paths have none
            // and are not marked.
            if (dg_cell_firstRow != null)
            {
                dg_cell_firstRow.Background = null;
            }
            if (cellcolor != null)
            {
                cellcolor.Background = null;
            }
            if (DgRow != null)
            {
                DgRow.Background = Brushes.White;
            }


            if ((sender as DataGridCell).Column != null)
            {
                this.ButDgRowMark_Click(sender, e);
            }
            else
            {
            }



            clear_EV_DG();


            // A cell still in edit mode is written first with UpDateDGserialize, and the record
            // then loaded is that edited row's, not necessarily the clicked one.
            if (dg_cell_beingEdit != null)
            {
                DGEntries dgEntr = dg_cell_beingEdit.DataContext as DGEntries;
                this.pfadName = dgEntr.dgtc_path;
                this.CurrentHomogenbereichName = dgEntr.dgtc_path_withoutExtension;


                UpDateDGserialize(dg_cell_beingEdit);
            }
            else
            {
                this.pfadName = ((sender as System.Windows.Controls.DataGridCell).DataContext as DGEntries).dgtc_path;
                this.CurrentHomogenbereichName = ((sender as System.Windows.Controls.DataGridCell).DataContext as DGEntries).dgtc_path_withoutExtension;
            }




            // The mask is filled from the file, not from the entry, so values kept only on disk
            // such as the remark and the factor, feature and picture lists come back.
            DGdeSerHBA = NLocSerialize.DeSerializeFromXML(this.pfadName);

            TXT_lv.Text = DGdeSerHBA.Bez[0].LV;
            TXT_own.Text = DGdeSerHBA.Bez[0].Own;

            CBX_unit.Text = DGdeSerHBA.Ein[0].Un;
            TXT_preis.Text = DGdeSerHBA.Ein[0].Unprice;
            CBX_wae.Text = DGdeSerHBA.Ein[0].Uncurrency;
            TXT_work.Text = DGdeSerHBA.Ein[0].Rema;


            // Each stored factor becomes a control with its delegates, and the Umrechnungsfaktoren
            // go into calcfactor in the same order as the controls in ITC_uc_calc, the order
            // ReturnMeUM relies on when it maps a control's index to calcfactor.
            for (int i = 0; i < DGdeSerHBA.Calc.Count; i++)
            {
                UC_calc_deSer = new UserControl_Umrechnung();
                UC_calc_deSer.uc_TB_umz.Text = DGdeSerHBA.Calc[i].Umz;
                UC_calc_deSer.uc_CB_ume.Text = DGdeSerHBA.Calc[i].Ume;
                UC_calc_deSer.uc_TB_umt.Text = DGdeSerHBA.Calc[i].Umt;
                UC_calc_deSer.returnMeDelegateUM = new ReturnMeDelegateUCum(ReturnMeUM);
                UC_calc_deSer.equalTextDelegateUCum = new EqualTextDelegateUCum(ConfirmUm);
                ITC_uc_calc.Items.Add(UC_calc_deSer);
                calcfactor.Add(DGdeSerHBA.Calc[i]);
                ucUC_um.Add(UC_calc_deSer);
            }


            // Features are restored the same way, keeping merk in the order of ITC_merk for
            // ReturnMe.
            for (int i = 0; i < DGdeSerHBA.Merk.Count; i++)
            {
                UC_merk_deSer = new UserControl_Merkmal();
                UC_merk_deSer.uc_TB_Merk.Text = DGdeSerHBA.Merk[i].Feature;
                UC_merk_deSer.returnMeDelegate = new ReturnMeDelegate(ReturnMe);
                UC_merk_deSer.equalTextDelegate = new EqualTextDelegate(ConfirmMerk);
                UC_merk_deSer.returnClickDelegate = new ReturnClickDelegate(ReturnClick);
                ITC_merk.Items.Add(UC_merk_deSer);
                merk.Add(DGdeSerHBA.Merk[i]);
                ucUC_merk.Add(UC_merk_deSer);
            }

            // Pictures are read from the Bilder folder of CurrentHomogenbereichName.
            // BitmapCacheOption.OnLoad reads the whole image at EndInit and then closes the file,
            // so BildDelete or a folder move can act on it later.
            for (int i = 0; i < DGdeSerHBA.Bild.Count; i++)
            {
                uc_bild = new UserControl_Bild();
                Image im = new Image();
                System.Windows.Media.Imaging.BitmapImage bi3 = new System.Windows.Media.Imaging.BitmapImage();
                bi3.BeginInit();
                bi3.UriSource = new Uri(System.IO.Path.Combine(Controller.GetHomogenbereichBilderPath(TXT_bau.Text, CurrentHomogenbereichName), DGdeSerHBA.Bild[i].Imipath));
                bi3.CacheOption = BitmapCacheOption.OnLoad;
                bi3.EndInit();
                im.Source = bi3;
                im.Stretch = Stretch.Uniform;
                imageList.Add(im);
                liste.Add(DGdeSerHBA.Bild[i]);
                im.Margin = new System.Windows.Thickness(2);
                Border b = new Border();
                b.BorderThickness = new System.Windows.Thickness(2);
                b.BorderBrush = new SolidColorBrush(Colors.Black);
                b.Child = im;

                uc_bild.image_ucUC_Bild.Source = bi3;
                uc_bild.image_ucUC_Bild.Margin = new System.Windows.Thickness(2);
                uc_bild.image_ucUC_Bild.Stretch = Stretch.Uniform;



                LVW_image.Items.Add(uc_bild);
                ucUC_bild_List.Add(uc_bild);
            }

            // The pending edit has been written, so dg_cell_beingEdit is cleared before the tab
            // switches to the mask.
            dg_cell_beingEdit = null;

            TabControl_c1.SelectedItem = homobereich;


        }



        /// <summary>
        /// Bereitet die bearbeitete Zelle vor und meldet DG_CellEditEnding an.
        /// </summary>
        public void DG_PreparingCellForEdit(Object sender, DataGridPreparingCellForEditEventArgs e)
        {
            // The cell is found by header: the column with the same header text gives the
            // DisplayIndex passed to GetCell. Single throws unless exactly one column has that
            // header, so headers must stay unique.
            int idxRow = e.Row.GetIndex();
            var idxCol = e.Column.DisplayIndex;

            string kopf = e.Column.Header.ToString();

            int matchSignature = DG.Columns.Single(c => c.Header.ToString() == kopf).DisplayIndex;
            DataGridCell cell = GetCell(idxRow, matchSignature);
            dg_cell_beingEdit = cell;
            if (cell != null)
            {
                cell.Focus();
                DG.BeginEdit();
            }
            // Removing before adding keeps one DG_CellEditEnding handler even though this runs for
            // every edited cell.
            DG.CellEditEnding -= DG_CellEditEnding;
            DG.CellEditEnding += DG_CellEditEnding;
        }



        /// <summary>
        /// Kleiner Datensatz-serialisierung im DataGrid.
        /// - Neue Aktualisierung und Handling der Datensatz-serialisierung
        /// 1. Der geänderte Zellenwert wird in die DGEntries der Zeile übernommen.
        /// 2. Der Datensatz wird neu serialisiert und die Zeile im DataGrid ersetzt.
        /// </summary>
        /// <param name="dgcell"></param>
        public void UpDateDGserialize(DataGridCell dgcell)
        {
            // Column.Header must be a string; the result is matched against the cases below.
            String op = (dgcell.Column.Header as String).ToString();
            // The cases must match the XAML headers exactly, where &#10; stands for "\n". If a
            // header is changed in the XAML only, edits in that column are no longer written.
            switch (op)
            {
                case "Bezeichnung aus LV":
                    (dgcell.DataContext as DGEntries).dgtc_lv = (dgcell.Content as TextBox).Text;
                    break;
                case "Dateiname \nHomogenbereich":
                    (dgcell.DataContext as DGEntries).dgtc_path_withoutExtension = (dgcell.Content as TextBox).Text;
                    break;
                case "eigene Bezeichnung":
                    (dgcell.DataContext as DGEntries).dgtc_own = (dgcell.Content as TextBox).Text;
                    break;
                case "Einheit":
                    // Unit and currency change only when the matching combo reported a selection;
                    // the stored text is consumed and set to null so the next edit does not reuse
                    // it.
                    if (dg_cbx_einheit != null)
                    {
                        (dgcell.DataContext as DGEntries).dgtc_ein = this.dg_cbx_einheit;
                        dg_cbx_einheit = null;
                    }
                    else
                    {

                    }
                    break;
                case "Preis":
                    (dgcell.DataContext as DGEntries).dgtc_preis = (dgcell.Content as TextBox).Text;
                    break;
                case "Währ- \n ung":
                    if (dg_cbx_waehrung != null)
                    {
                        (dgcell.DataContext as DGEntries).dgtc_waehrung = this.dg_cbx_waehrung;
                        dg_cbx_waehrung = null;
                    }
                    else
                    {
                    }
                    break;

                default:
                    break;
            }

            var DGEntries_cell = dgcell.DataContext as DGEntries;
            var bezLV = DGEntries_cell.dgtc_lv;
            var bezOwn = DGEntries_cell.dgtc_own;

            // fileXml is built from the folder-name value, which may just have been edited.
            // Example: changing the folder name from A to B moves folder A to B, sets dgtc_path to
            // B\A.xml, deletes that old file and writes B\B.xml below.
            string fileXml = Controller.GetHomogenbereichXmlPath(TXT_bau.Text, DGEntries_cell.dgtc_path_withoutExtension);
            string tmpBilderPath = Controller.GetHomogenbereichFolderPath(TXT_bau.Text, "_tmp");

            // A new name in the folder-name column renames the record's folder first, so that
            // the file can be written below it.
            if (DGEntries_cell.dgtc_path_homogenbereich_folder != Path.GetDirectoryName(fileXml))
            {
                System.IO.Directory.Move(DGEntries_cell.dgtc_path_homogenbereich_folder, Path.GetDirectoryName(fileXml));
                DGEntries_cell.dgtc_path = Path.Combine(Path.GetDirectoryName(fileXml), Path.GetFileName(DGEntries_cell.dgtc_path));
            }

            // Pictures waiting in "_tmp" are moved into the Bilder folder of this entry's record.
            if(System.IO.Directory.Exists(tmpBilderPath))
            {
                System.IO.Directory.Move(Controller.GetHomogenbereichBilderPath(TXT_bau.Text, "_tmp"), Controller.GetHomogenbereichBilderPath(TXT_bau.Text, DGEntries_cell.dgtc_path_withoutExtension));
            }
            

            string oldfile = DGEntries_cell.dgtc_path;
            // The old file supplies the remark and the factor, feature and picture lists, which
            // the entry does not carry; names, unit, price and currency come from the entry.
            this.DGdeSerHBA = NLocSerialize.DeSerializeFromXML(oldfile);

            this.DGdeSerHBA.CurrentBaustelle = TXT_bau.Text;
            this.DGdeSerHBA.FolderName = DGEntries_cell.dgtc_path_withoutExtension;
            bez.Clear();
            einh.Clear();
            actBez = CreateBez();
            actEinh = CreateEin();

            actBez.LV = bezLV;
            actBez.Own = bezOwn;

            actEinh.Un = DGEntries_cell.dgtc_ein;
            actEinh.Unprice = DGEntries_cell.dgtc_preis;
            actEinh.Uncurrency = DGEntries_cell.dgtc_waehrung;
            actEinh.Rema = DGdeSerHBA.Ein[0].Rema;


            if (this.ser_datagrid == null)
            {

                ser_datagrid = new SerializationNHBA(DGdeSerHBA.CurrentBaustelle, DGdeSerHBA.FolderName, DGdeSerHBA.Identifikator, bez, einh, DGdeSerHBA.Calc, DGdeSerHBA.Merk, DGdeSerHBA.Bild);
            }
            else
            {
                ser_datagrid = new SerializationNHBA(DGdeSerHBA.CurrentBaustelle, DGdeSerHBA.FolderName, DGdeSerHBA.Identifikator, bez, einh, DGdeSerHBA.Calc, DGdeSerHBA.Merk, DGdeSerHBA.Bild);
            }

            // The entry is replaced at the same index so the order stays stable. When the folder
            // name is unchanged, oldfile and fileXml are the same path, and deleting first clears
            // the way for the write.
            int x = dgEntries.FindIndex(y => y.dgtc_path == DGEntries_cell.dgtc_path);

            dgEntries.RemoveAt(x);



            //Löschung der Datei im Zeilenzelle-Objekt
            System.IO.File.Delete(oldfile);

            DGEntries_cell.dgtc_path = fileXml;

            //Erstellung und Einfügung der Datei im Zeilenzelle-Objekt



            NLocSerialize.SerializeToXML(ser_datagrid, fileXml);

            // Reading the written file back gives the counts shown in the new entry.
            actAll = NLocSerialize.DeSerializeFromXML(fileXml);



            dgEntries.Insert(x, new DGEntries(
                  actAll.Bez[0].LV,
                  actAll.Bez[0].Own,
                  actAll.Ein[0].Un,
                  actAll.Ein[0].Unprice,
                  actAll.Ein[0].Uncurrency,
                   actAll.Calc.Count,
                   actAll.Merk.Count,
                   actAll.Bild.Count,
                   fileXml,
                   DGEntries_cell.dgtc_path_withoutExtension,
                   Controller.GetHomogenbereichFolderPath(TXT_bau.Text, DGEntries_cell.dgtc_path_withoutExtension),
                   TXT_bau.Text));

            DG.ItemsSource = null;
            DG.ItemsSource = dgEntries;

            // "_tmp" is removed after its pictures were moved, so they cannot end up in another
            // record later.
            if (System.IO.Directory.Exists(tmpBilderPath))
            {
                System.IO.Directory.Delete(tmpBilderPath);
            }


        }

        /// <summary>
        /// DataGrid -> CellEditEnding
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DG_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {


            // CellEditEnding fires before the binding commits, which is why UpDateDGserialize
            // reads the value from the cell's editing TextBox. Clearing dg_cell_beingEdit keeps
            // handler_ES_DGTC_lv from writing the same edit again.
            if (dg_cell_beingEdit != null)
            {
                UpDateDGserialize(dg_cell_beingEdit);

                dg_cell_beingEdit = null;
            }
            else
            {

            }


        }



        /// <summary>
        /// Deserialisiert den Datensatz der Zeile und zeigt dessen Bilder im PopUp an.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void handler_ES_DGTC_bild(Object sender, MouseEventArgs e)
        {
            // The entry's Baustelle and folder name are put into the record before it goes to
            // PopUp_Bilder, so the popup receives them along with the stored picture list.
            DGEntries dgD = (sender as System.Windows.Controls.DataGridCell).DataContext as DGEntries;
            DGdeSerHBA = NLocSerialize.DeSerializeFromXML(dgD.dgtc_path);

            DGdeSerHBA.CurrentBaustelle = dgD.dgtc_currentBaustelle;
            DGdeSerHBA.FolderName = dgD.dgtc_path_withoutExtension;

            PopUp_Bilder popup = new PopUp_Bilder(DGdeSerHBA);
            popup.ShowDialog();
        }

        /// <summary>
        /// Deserialisiert den Datensatz der Zeile und zeigt dessen Merkmale im PopUp an.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void handler_ES_DGTC_merkmale(Object sender, MouseEventArgs e)
        {
            // The feature popup receives the record as read from the file, without Baustelle or
            // folder name set.
            DGdeSerHBA = NLocSerialize.DeSerializeFromXML(((sender as System.Windows.Controls.DataGridCell).DataContext as DGEntries).dgtc_path);


            PopUp_Merkmale popup = new PopUp_Merkmale(DGdeSerHBA);
            popup.ShowDialog();
        }

        #endregion



        /// <summary>
        /// Button-Eventhandler: BUT_uc_calc_Click(object sender, RoutedEventArgs e)
        /// Erstellt einen neuen UserControl_Umrechnung mit seinen Delegaten,
        /// legt ihn in ITC_uc_calc und in die Liste ucUC_um_List.
        /// </summary>
        private void BUT_uc_calc_Click(Object sender, RoutedEventArgs e)
        {
            // The new control is only pending: it shows in ITC_uc_calc and sits in ucUC_um_List;
            // it reaches ucUC_um when ConfirmUm accepts it and calcfactor only at the next save.
            umControl = new UserControl_Umrechnung();

            umControl.returnMeDelegateUM = new ReturnMeDelegateUCum(ReturnMeUM);
            umControl.equalTextDelegateUCum = new EqualTextDelegateUCum(ConfirmUm);
            ITC_uc_calc.Items.Add(umControl);
            ucUC_um_List.Add(umControl);
        }

        /// <summary>
        /// ITC_UM Owner.Children.Remove
        /// Liste von UserControl entfernen.
        /// Kinder von XAML.ITC_UC_calc entfernen
        /// Liste von Type Umrechnung entfernen.
        /// </summary>
        /// <param name="ctrlum"></param>
        private void ReturnMeUM(UserControl_Umrechnung ctrlum)
        {
            // A factor with real number and text asks for confirmation; a control still showing a
            // placeholder or an empty value is removed without asking. Both paths then remove it
            // the same way.
            if (ctrlum.uc_TB_umz.Text != "z.B. 2.4" && ctrlum.uc_TB_umt.Text != "z.B. Rohdicht, verdichtet" && !string.IsNullOrEmpty(ctrlum.uc_TB_umz.Text) && ctrlum.uc_TB_umt.Text != "")
            {
                using (ObmenoMessageBox showMessageBox = new ObmenoMessageBox(MsgTitle.Information, ButLayout.OKCancel, "\r\nWollen Sie den Umrechnungsfaktor wirklich löschen?\r\n", new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560)))
                {
                    showMessageBox.ShowDialog();
                    if (showMessageBox.DialogResult == System.Windows.Forms.DialogResult.Cancel)
                    {
                        return;
                    }
                }

                // The control's position in ITC_uc_calc serves as its index in calcfactor, which
                // holds while both keep one order with unconfirmed controls at the end. Example:
                // calcfactor has 2 entries and ITC_uc_calc 3 items; removing the third (index 2)
                // gives 2 > 1, so only the control goes, while removing the first also drops
                // calcfactor[0] and the control from ucUC_um.
                int index = ITC_uc_calc.Items.IndexOf(ctrlum);

                if (index == -1)
                {
                    ITC_uc_calc.Items.Remove(ctrlum);
                    return;
                }
                if (index > calcfactor.Count - 1)
                {
                    ITC_uc_calc.Items.Remove(ctrlum);
                }
                else
                {
                    ITC_uc_calc.Items.Remove(ctrlum);
                    calcfactor.RemoveAt(index);
                    ucUC_um.Remove(ctrlum);
                }

                // The control is also taken out of the pending list; List.Remove just returns
                // false when it is not there.
                if (ucUC_um_List.Count != 0)
                {
                    ucUC_um_List.Remove(ctrlum);
                }
                else
                {

                }
            }
            else
            {

                int index = ITC_uc_calc.Items.IndexOf(ctrlum);

                if (index == -1)
                {
                    ITC_uc_calc.Items.Remove(ctrlum);
                }
                else
                {

                    if (index > calcfactor.Count - 1)
                    {
                        ITC_uc_calc.Items.Remove(ctrlum);
                    }
                    else
                    {
                        ITC_uc_calc.Items.Remove(ctrlum);
                        calcfactor.RemoveAt(index);
                        ucUC_um.Remove(ctrlum);
                    }

                    if (ucUC_um_List.Count != 0)
                    {
                        ucUC_um_List.Remove(ctrlum);
                    }
                    else
                    {

                    }
                }
            }

        }

        /// <summary>
        /// Prüft einen Umrechnungsfaktor. Leere, unveränderte oder bereits vorhandene
        /// Einträge werden aus ITC_uc_calc entfernt, gültige werden übernommen.
        /// </summary>
        /// <param name="ctrlum"></param>
        private void ConfirmUm(UserControl_Umrechnung ctrlum, string zahl, string einheit, string text)
        {

            // Checks run in order: an empty number or text gives a message and removes the
            // control; a placeholder removes it silently; characters other than digits, comma and
            // dot keep the control but report it and set changePageBool to false; a valid number
            // matching an existing factor is removed as a duplicate; anything else is accepted.
            if (string.IsNullOrEmpty(ctrlum.uc_TB_umz.Text) || ctrlum.uc_TB_umt.Text == "")
            {

                using (ObmenoMessageBox showMessageBox = new ObmenoMessageBox(MsgTitle.Information, ButLayout.OK, "\r\nBitte einen Umrechnungsfaktor\r\nund Beschreibung eintragen\r\nDer Umrechnungsfaktor wird sonst\r\nnicht übernommen.", new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560)))
                {
                    showMessageBox.ShowDialog();
                }

                ITC_uc_calc.Items.Remove(ctrlum);
            }
            else if (ctrlum.uc_TB_umz.Text == "z.B. 2.4" || ctrlum.uc_TB_umt.Text == "z.B. Rohdicht, verdichtet")
            {
                ITC_uc_calc.Items.Remove(ctrlum);
            }
            else
            {
                char[] whitespace = new char[] { ' ' };
                Regex ex = new Regex("([^\\,\\.0-9]+)", RegexOptions.None);
                if (ex.IsMatch(zahl.Trim(whitespace)))
                {
                    // The invalid value stays in the control, which is kept in ucUC_um and
                    // ITC_uc_calc for correction; the save checks the same rule again and leaves
                    // it out of the record.
                    ctrlum.uc_TB_umz.Text = zahl;
                    ctrlum.uc_CB_ume.Text = einheit;
                    ctrlum.uc_TB_umt.Text = text;
                    ucUC_um.Add(ctrlum);
                    ctrlum.uc_TB_umt.Foreground = new SolidColorBrush(Colors.Black);
                    ITC_uc_calc.Items.Add(ctrlum);

                    using (ObmenoMessageBox showMessageBox = new ObmenoMessageBox(MsgTitle.Information, ButLayout.OK, "\r\nNur Zahlen und Punkt eingeben.\r\n", new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560)))
                    {
                        showMessageBox.ShowDialog();
                    }

                    this.changePageBool = false;
                }
                else
                {
                    Regex ex2 = new Regex("(^[\\.0-9]+$)", RegexOptions.None);
                    if (ex2.IsMatch(zahl))
                    {

                    }
                    else
                    {
                        // Comma becomes dot, then the number is parsed with the invariant culture:
                        // "2,5" and "2.5" both give 2.5.
                        zahl = zahl.Replace(',', '.');
                    }


                    double convertzahl = Convert.ToDouble(zahl, cultInfo);
                    // A factor exists when one entry holds the same number, unit and text.
                    var sameold = ucUC_um.Exists(x => Convert.ToDouble(x.uc_TB_umz.Text, cultInfo) == convertzahl && x.uc_CB_ume.Text == einheit && x.uc_TB_umt.Text == text);
                    // Example: with an accepted factor 2.5, unit U and text T, entering "2,50"
                    // with the same unit and text matches, because the numbers are equal after
                    // parsing, and the new control is removed.
                    if (sameold || (zahl == "" && text == ""))
                    {
                        using (ObmenoMessageBox showMessageBox = new ObmenoMessageBox(MsgTitle.Information, ButLayout.OK, "\r\nUmrechnungsfaktor mit den Einträgen,\n" + ctrlum.uc_TB_umz.Text + ", und ," + ctrlum.uc_TB_umt.Text + ", existiert schon. \nEintrag ist gelöscht.\r\n", new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560)))
                        {
                            showMessageBox.ShowDialog();
                        }

                        ITC_uc_calc.Items.Remove(ctrlum);
                    }
                    else
                    {
                        // Accepted factors are written back in dot form, added to ucUC_um, shown
                        // in black and put back into ITC_uc_calc.
                        ctrlum.uc_TB_umz.Text = zahl;
                        ctrlum.uc_CB_ume.Text = einheit;
                        ctrlum.uc_TB_umt.Text = text;
                        ucUC_um.Add(ctrlum);
                        ctrlum.uc_TB_umt.Foreground = new SolidColorBrush(Colors.Black);
                        ITC_uc_calc.Items.Add(ctrlum);
                    }
                }
            }

        }


        /// <summary>
        /// Prüft alle neu angelegten UserControl_Umrechnung mit ConfirmUm
        /// </summary>
        private void ConfirmUmList()
        {
            // Runs ConfirmUm for every pending control with its current texts; BUT_Nok_Click
            // empties ucUC_um_List after the save.
            foreach (UserControl_Umrechnung item in ucUC_um_List)
            {
                ConfirmUm(item, item.uc_TB_umz.Text, item.uc_CB_ume.Text, item.uc_TB_umt.Text);
            }
        }

        /// <summary>
        /// Button-Eventhandler: BUT_uc_Merk_Click(object sender, RoutedEventArgs e)
        /// Erstellt einen neuen UserControl_Merkmal mit seinen Delegaten,
        /// legt ihn in ITC_merk und in die Liste ucUC_merk_List.
        /// </summary>
        private void BUT_uc_Merk_Click(Object sender, RoutedEventArgs e)
        {
            // The new feature control is pending in ucUC_merk_List until ConfirmMerk accepts it;
            // merk is rebuilt from ucUC_merk only at the next save.
            merkControl = new UserControl_Merkmal();
            merkControl.returnMeDelegate = new ReturnMeDelegate(ReturnMe);
            merkControl.equalTextDelegate = new EqualTextDelegate(ConfirmMerk);
            merkControl.returnClickDelegate = new ReturnClickDelegate(ReturnClick);
            ITC_merk.Items.Add(merkControl);
            ucUC_merk_List.Add(merkControl);

        }

        /// <summary>
        /// ITC_Merk Owner.Children.Remove
        /// Liste von UserControl entfernen.
        /// Kinder von XAML.ITC_Merk entfernen
        /// Liste von Type Merkmal entfernen.
        /// </summary>
        /// <param name="ctrl"></param>
        private void ReturnMe(UserControl_Merkmal ctrl)
        {
            // Unlike ReturnMeUM, this always asks for confirmation. A control no longer in
            // ITC_merk is left alone after the question.
            using (ObmenoMessageBox showMessageBox = new ObmenoMessageBox(MsgTitle.Information, ButLayout.OKCancel, "\r\nWollen Sie das Merkmal wirklich löschen?\r\n", new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560)))
            {
                showMessageBox.ShowDialog();
                if (showMessageBox.DialogResult == System.Windows.Forms.DialogResult.Cancel)
                {
                    return;
                }
            }

            int index = ITC_merk.Items.IndexOf(ctrl);

            if (index == -1)
            {
                return;
            }
            // The position in ITC_merk is used as the index into merk; an index past the end of
            // merk belongs to a control not yet stored, which is only removed from ITC_merk.
            if (index > merk.Count - 1)
            {
                ITC_merk.Items.Remove(ctrl);
            }
            else
            {
                ITC_merk.Items.Remove(ctrl);
                merk.RemoveAt(index);
                ucUC_merk.Remove(ctrl);
            }

            if (ucUC_merk_List.Count != 0)
            {
                ucUC_merk_List.Remove(ctrl);
            }
            else
            {

            }
        }

        private void ReturnClick(UserControl_Merkmal ctrl)
        {
            // Only remembers the control; BUT_uc_Merk_delete_Click1 passes it to ReturnMe once and
            // clears transferCtrl, so a second call without a new ReturnClick does nothing.
            transferCtrl = ctrl;
            Button BUT_uc_Merk_delete_Click = new Button();
            BUT_uc_Merk_delete_Click.Click += BUT_uc_Merk_delete_Click1;
        }

        private void BUT_uc_Merk_delete_Click1(object sender, RoutedEventArgs e)
        {
            UserControl_Merkmal ctrl = transferCtrl;
            if (transferCtrl != null)
            {
                ReturnMe(ctrl);
                transferCtrl = null;
            }
            else
            {
                return;
            }
        }

        /// <summary>
        /// Prüft ein Merkmal. Bereits vorhandene, leere oder unveränderte Einträge
        /// werden aus ITC_merk entfernt, sonst wird das Merkmal übernommen.
        /// </summary>
        /// <param name="ctrl"></param>
        private void ConfirmMerk(UserControl_Merkmal ctrl, string wort)
        {
            string textUcMerk = wort;

            // A feature is rejected when its exact text already exists among accepted features,
            // when it is empty, or when it is "Merkmal" or "merkmal"; one message covers all
            // cases. Example: with "Ton" accepted, "Ton" is rejected but "TON" is added.
            var sameold = ucUC_merk.Exists(x => x.uc_TB_Merk.Text == textUcMerk);
            if (sameold || textUcMerk == "Merkmal" || textUcMerk == "" || textUcMerk == "merkmal")
            {
                using (ObmenoMessageBox showMessageBox = new ObmenoMessageBox(MsgTitle.Warning, ButLayout.OK, "\r\nMerkmal existiert schon. \nWort, Merkmal, wird nicht übernommen. \nEintrag wird gelöscht.\r\n", new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560)))
                {
                    showMessageBox.ShowDialog();
                }

                ITC_merk.Items.Remove(ctrl);
            }
            else
            {

                ctrl.uc_TB_Merk.Text = wort;
                ucUC_merk.Add(ctrl);
            }
        }

        /// <summary>
        /// Prüft alle neu angelegten UserControl_Merkmal mit ConfirmMerk
        /// </summary>
        private void ConfirmMerkList()
        {

            foreach (UserControl_Merkmal item in ucUC_merk_List)
            {
                ConfirmMerk(item, item.uc_TB_Merk.Text);
            }
        }

        /// <summary>
        /// TextBox Gfocus -> Clear und schwarze Schrift
        /// </summary>
        private void TXT_work_GotFocus(Object sender, RoutedEventArgs e)
        {
            // The placeholder is cleared only while unchanged, so real text stays when the box is
            // focused again; BUT_Nok_Click stores the placeholder as an empty remark.
            if (TXT_work.Text == "Editieren, z.B. Lösen + laden")
            {
                TXT_work.Text = "";
                TXT_work.Foreground = new SolidColorBrush(Colors.Black);
            }
        }

        /// <summary>
        /// TextBox Gfocus -> Clear und schwarze Schrift
        /// </summary>
        private void TXT_preis_GotFocus(Object sender, RoutedEventArgs e)
        {
            // The price placeholder is cleared only while unchanged; BUT_Nok_Click stores it as an
            // empty price.
            if (TXT_preis.Text == "z.B. 123")
            {
                TXT_preis.Text = "";
                TXT_preis.Foreground = new SolidColorBrush(Colors.Black);
            }
        }

        /// <summary>
        /// Wählt über "Explorer.WPF" eine Bilddatei aus, kopiert sie in den Bilder-Ordner
        /// des Homogenbereichs und zeigt alle Bilder in der ListView an.
        /// Der zuletzt benutzte Explorer-Pfad wird in der UserConfig gespeichert.
        /// </summary>
        private void BUT_bild_selected_Click(Object sender, RoutedEventArgs e)
        {
            // The stored explorer folder is read from the user config before any other check.
            DeSerialUserConfig = SerializeUserConfig.DeSerializeFromXML(userConfigPath);


            string deSerialExplorerPath = DeSerialUserConfig.explorer.Config_previousExplorerPath;
            if (string.IsNullOrEmpty(TXT_bau.Text))
            {
                using (ObmenoMessageBox showMessageBox = new ObmenoMessageBox(MsgTitle.Information, ButLayout.OK, "\r\nBitte, Baustelle zuerst eingeben.", new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560)))
                {
                    showMessageBox.ShowDialog();
                }
            }
            else
            {
                string pictureFilter = "Bild Dateien (*.png, *.jpg, *.bmp)| *.png; *.jpg; *.bmp";


                string sourcePath = string.Empty;
                string pathPut = string.Empty;
                string fileName = string.Empty;
                string fileDir = string.Empty;

                Transfer transfer = new Transfer();
                transfer.LoadSave = DialogType.Load;
                transfer.Title = "OBMENO-HBA Bilddatei laden";
                transfer.AddExtension = true;
                transfer.DefaultExt = string.Empty;
                // Without a previous explorer path on the page the dialog opens in the default
                // Baustelle folder; otherwise it opens in the folder stored in the user config.
                if (string.IsNullOrEmpty(this.explorerPreviousPath))
                {
                    transfer.InitialDirectory = @"C:\obmeno-pilot-data\current\Baustelle\";
                }
                else
                {
                    transfer.InitialDirectory = deSerialExplorerPath;
                }


                transfer.FileName = "";
                transfer.Filter = pictureFilter;
                transfer.PreviewWindow = false;
                if (transfer.ShowDialog() == true)
                {
                    pathPut = System.IO.Path.GetExtension(transfer.FileName);
                    // Without a record folder the picture goes to the "_tmp" record; the first
                    // save moves that Bilder folder into the new record, and clearing the mask
                    // deletes it.
                    if (CurrentHomogenbereichName == null)
                    {
                        CurrentHomogenbereichName = "_tmp";
                    }
                    string bilderpadPathName = Controller.GetHomogenbereichBilderPath(TXT_bau.Text, CurrentHomogenbereichName);
                    if (!System.IO.Directory.Exists(bilderpadPathName))
                    {
                        System.IO.Directory.CreateDirectory(bilderpadPathName);
                    }
                    else
                    {

                    }
                    // The chosen folder is stored in the user config at once, before the extension
                    // check, so a rejected file still sets the start folder of the next dialog.
                    explorerPreviousPath = transfer.SelectedPath;
                    prevBauExplorClass = new DataUserConfig(new Baustelle(TXT_bau.Text), new Explorer(explorerPreviousPath));
                    SerializeUserConfig.SerializeToXML(prevBauExplorClass, userConfigPath);
                    // Only the exact lower-case and upper-case forms pass: ".jpg" and ".JPG" are
                    // accepted, while ".Jpg" or ".jpeg" leave the page unchanged.
                    if (System.IO.Path.GetExtension(transfer.FileName) == ".png" ||
                        System.IO.Path.GetExtension(transfer.FileName) == ".jpg" ||
                        System.IO.Path.GetExtension(transfer.FileName) == ".bmp" ||
                        System.IO.Path.GetExtension(transfer.FileName) == ".PNG" ||
                        System.IO.Path.GetExtension(transfer.FileName) == ".JPG" ||
                        System.IO.Path.GetExtension(transfer.FileName) == ".BMP")
                    {
                        sourcePath = System.IO.Path.Combine(bilderpadPathName, transfer.FileName);
                        fileName = transfer.FileName;
                        fileDir = transfer.FileDirectory;

                        // A picture whose file name is already in liste is refused, so a name
                        // appears once per record even if it came from another folder.
                        var check_sameold = liste.Exists(a => a.Imipath == fileName);
                        if (check_sameold)
                        {
                            using (ObmenoMessageBox showMessageBox = new ObmenoMessageBox(MsgTitle.Information, ButLayout.OK, "\r\nBild existiert schon.\r\n", new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560)))
                            {
                                showMessageBox.ShowDialog();
                            }
                            return;

                        }

                        List<Impath> dirList = new List<Impath>();
                        foreach (var item in Directory.EnumerateFiles(Controller.GetHomogenbereichBilderPath(TXT_bau.Text, CurrentHomogenbereichName)))
                        {
                            dirList.Add(new Impath(Path.GetFileName(item)));
                        }

                        // The file is copied only when the Bilder folder does not yet hold that
                        // name; an existing file of the same name is reused, not replaced.
                        var same = dirList.Exists(ex => ex.Imipath == fileName);
                        if (!same)
                        {
                            File.Copy(transfer.FileComplete, System.IO.Path.Combine(bilderpadPathName, transfer.FileName), true);
                        }

                        liste.Add(new Impath(fileName));

                        // All views are rebuilt from liste, keeping imageList, ucUC_bild_List and
                        // LVW_image in the same order.
                        imageList.Clear();
                        this.LVW_image.Items.Clear();


                        this.ucUC_bild_List.Clear();

                        foreach (var picture in liste)
                        {
                            uc_bild = new UserControl_Bild();
                            Image im = new Image();
                            System.Windows.Media.Imaging.BitmapImage bi3 = new System.Windows.Media.Imaging.BitmapImage();
                            bi3.BeginInit();
                            bi3.UriSource = new Uri(Path.Combine(bilderpadPathName, picture.Imipath));
                            bi3.CacheOption = BitmapCacheOption.OnLoad;
                            bi3.EndInit();
                            im.Source = bi3;
                            imageList.Add(im);
                            uc_bild.image_ucUC_Bild.Source = bi3;

                            uc_bild.image_ucUC_Bild.Margin = new System.Windows.Thickness(2);
                            uc_bild.image_ucUC_Bild.Stretch = Stretch.Uniform;

                            LVW_image.Items.Add(uc_bild);
                            ucUC_bild_List.Add(uc_bild);

                        }
                    }
                }
            }

        }

        /// <summary>
        /// Entfernt nach Rückfrage das ausgewählte Bild aus den Listen und der ListView
        /// und löscht die Bilddatei des Homogenbereichs.
        /// </summary>
        /// <param name="ctrl"></param>
        public void BildDelete(UserControl_Bild ctrl)
        {
            using (ObmenoMessageBox checkSelectedImage = new ObmenoMessageBox(MsgTitle.Information, ButLayout.OKCancel, "\r\nWollen Sie das Bild wirklich löschen?\r\n", new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560)))
            {
                checkSelectedImage.ShowDialog();
                if (checkSelectedImage.DialogResult == System.Windows.Forms.DialogResult.Cancel)
                {
                    return;
                }
            }

            string abnehmen_path = string.Empty;
            var selectedBild = LVW_image.SelectedItem;
            // The index comes from LVW_image's selection, not from ctrl, and addresses liste and
            // imageList, so all three must share one order. A selection past the end of liste only
            // removes ctrl from the view.
            var index = LVW_image.SelectedIndex;
            if (index == -1)
            {
                return;
            }
            if (index > liste.Count - 1)
            {
                LVW_image.Items.Remove(ctrl);
            }
            else
            {
                // The file is deleted from the Bilder folder of the current record after the lists
                // are updated; every record copies its pictures into its own Bilder folder.
                abnehmen_path = Controller.GetHomogenbereichBilderPath(TXT_bau.Text, CurrentHomogenbereichName) + "\\" + liste[index].Imipath;
                liste.RemoveAt(index);
                imageList.RemoveAt(index);
                ucUC_bild_List.Remove(ctrl);
                LVW_image.Items.Remove(selectedBild);
                LVW_image.SelectedValue = null;

                File.Delete(abnehmen_path);
            }
        }



        /// <summary>
        /// Öffnet die Webseite im Browser
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BUT_wep_Click(Object sender, RoutedEventArgs e)
        {
            // Hands a fixed web address to Process.Start, which opens it with the system's default
            // handler.
            System.Diagnostics.Process.Start("https://www.webportal.example/");
        }


        #endregion

        private void homobereich_Unselected(object sender, RoutedEventArgs e)
        {

            // Runs when the Homogenbereich tab loses selection and decides whether the change may
            // stand; the first matching branch wins. A missing own name with an LV text leads
            // back; empty masks let the change pass and stop any blinking; an invalid file name or
            // an own name used by another entry leads back; otherwise the mask is saved.
            obmeno.Util.CheckTextInput chechWin = new obmeno.Util.CheckTextInput();
            if (this.DG.SelectedItem != null && string.IsNullOrEmpty(TXT_own.Text) && !string.IsNullOrEmpty(TXT_lv.Text))
            {
                // The switch back is queued through the Dispatcher, so it runs after the current
                // selection change has finished rather than inside it.
                this.Dispatcher.BeginInvoke((Action)(() => TabControl_c1.SelectedIndex = (int)eCurrentTabControl.Homogenbereich));

                TXT_own.LostFocus += new RoutedEventHandler(TXT_own_LostFocus);
                TXT_own.GotFocus += new RoutedEventHandler(TXT_own_GotFocus);

            }
            else if (dgEntries.Count == 0 && storyBorder == null && string.IsNullOrEmpty(this.TXT_own.Text) && string.IsNullOrEmpty(this.TXT_lv.Text))
            {
                return;
            }
            else if (dgEntries.Count == 0 && storyBorder != null && string.IsNullOrEmpty(this.TXT_own.Text) && string.IsNullOrEmpty(this.TXT_lv.Text))
            {
                // With the mask empty, a running blink is stopped and its handlers detached before
                // the change passes.
                this.storyBorder.Stop();

                TXT_own.LostFocus -= new RoutedEventHandler(TXT_own_LostFocus);
                TXT_own.GotFocus -= new RoutedEventHandler(TXT_own_GotFocus);
                storyBorder = null;


            }
            else if (string.IsNullOrEmpty(TXT_own.Text) && string.IsNullOrEmpty(TXT_lv.Text) && liste.Count == 0 && ucUC_merk.Count == 0 && ucUC_um.Count == 0)
            {
                return;

            }
            else if (this.DG.SelectedItem == null && this.storyBorder != null && string.IsNullOrEmpty(this.TXT_own.Text) && string.IsNullOrEmpty(this.TXT_lv.Text))
            {
                this.storyBorder.Stop();

                TXT_own.LostFocus -= new RoutedEventHandler(TXT_own_LostFocus);
                TXT_own.GotFocus -= new RoutedEventHandler(TXT_own_GotFocus);
                storyBorder = null;


            }
            else if(this.DG.SelectedItem == null && string.IsNullOrEmpty(this.TXT_own.Text) && !string.IsNullOrEmpty(this.TXT_lv.Text))
            {
                this.Dispatcher.BeginInvoke((Action)(() => TabControl_c1.SelectedIndex = (int)eCurrentTabControl.Homogenbereich));

                TXT_own.LostFocus += new RoutedEventHandler(TXT_own_LostFocus);
                TXT_own.GotFocus += new RoutedEventHandler(TXT_own_GotFocus);
                this.TXT_own.RaiseEvent(new RoutedEventArgs(UIElement.LostFocusEvent));
            }
            else if (!chechWin.IsValidWindowsFilename(TXT_own.Text))
            {


                // A plain WPF MessageBox reports the invalid name here; the switch back is queued
                // as above.
                System.Windows.MessageBox.Show("Eigene Bezeichnung ist ungültig.\r\n\r\n" + chechWin.TextValidCharsWindowsFilename);
                this.Dispatcher.BeginInvoke((Action)(() => TabControl_c1.SelectedItem = homobereich));
            }
            else
            {

                List<DGEntries> dgEntriesTest = new List<DGEntries>();

                // The record being edited is left out of the duplicate check, so keeping its own
                // unchanged name is not reported.
                if (this.pfadName != null)
                {
                    foreach (DGEntries dg in dgEntries)
                    {
                        if (dg.dgtc_path != this.pfadName)
                        {
                            dgEntriesTest.Add(dg);
                        }
                    }

                }
                else
                {
                    dgEntriesTest = this.dgEntries;
                }

                var fileExistOwn = dgEntriesTest.Exists(x => x.dgtc_own.Trim() == TXT_own.Text.Trim());
                if (fileExistOwn)
                {
                    using (ObmenoMessageBox showMessageBox = new ObmenoMessageBox(MsgTitle.Information, ButLayout.OK, "\r\nDie Formulierung für \"Eigene Bezeichnung\" existiert schon.\r\n" +
                    "Bitte eine andere Formulierung eingeben.\r\n", new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560)))
                    {
                        showMessageBox.ShowDialog();
                    }

                    dgEntriesTest = null;
                    this.Dispatcher.BeginInvoke((Action)(() => TabControl_c1.SelectedItem = homobereich));

                    TXT_own.LostFocus += new RoutedEventHandler(TXT_own_duplicate_LostFocus);
                    TXT_own.GotFocus += new RoutedEventHandler(TXT_own_GotFocus);
                    this.TXT_own.RaiseEvent(new RoutedEventArgs(UIElement.LostFocusEvent));
                }
                else
                {
                    dgEntriesTest = null;
                    // BUT_Nok_Click sets changePageBool to false when a price or factor fails its
                    // check.
                    BUT_Nok_Click(sender, e);



                    if (!this.changePageBool)
                    {
                        // After a failed check the record is reloaded into the mask through
                        // handler_ES_DGTC_lv with a cell built in code, the switch back is queued,
                        // and changePageBool is set to true again for the next attempt.
                        var x = this.dgEntries.FindIndex(y => y.dgtc_path == this.pfadName);
                        this.Dispatcher.BeginInvoke((Action)(() => TabControl_c1.SelectedItem = homobereich));
                        this.changePageBool = true;
                        MouseEventArgs e2 = new MouseEventArgs(System.Windows.Input.Mouse.PrimaryDevice, 0);
                        e2.RoutedEvent = System.Windows.Input.Mouse.MouseDownEvent;

                        DataGridColumn col = this.DGTC_hba as DataGridColumn;
                        col.DisplayIndex = 0;
                        DataGridCell s = new DataGridCell();
                        s.DataContext = this.dgEntries[x];
                        this.handler_ES_DGTC_lv(s, e2);
                        this.rowEnries = this.dgEntries[x];

                    }
                    else
                    {
                        // After a successful save the serialization fields are dropped; pfadName
                        // stays, so the next save overwrites the same record.
                        Nser = null;
                        ser_save = null;
                        ser_datagrid = null;
                    }
                }

            }
        }

        private void TXT_own_duplicate_LostFocus(Object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrEmpty(this.TXT_own.Text))
            {
                // BDR_TXT_own fades from opacity 1 to 0 and back without end until
                // TXT_own_GotFocus stops it. The handler detaches itself, so each subscription
                // blinks once; -= with a new delegate of the same method and target removes the
                // earlier subscription.
                DoubleAnimation myAnimS = new DoubleAnimation();
                myAnimS.From = 1.0;
                myAnimS.To = 0.0;
                myAnimS.RepeatBehavior = RepeatBehavior.Forever;
                myAnimS.AutoReverse = true;


                Storyboard.SetTargetProperty(myAnimS, new PropertyPath(Button.OpacityProperty));
                Storyboard.SetTarget(myAnimS, BDR_TXT_own);

                this.storyBorder = new Storyboard();
                storyBorder.Children.Add(myAnimS);

                this.storyBorder.Begin();
            }

            TXT_own.LostFocus -= new RoutedEventHandler(TXT_own_duplicate_LostFocus);
        }





        private void TXT_own_LostFocus(Object sender, RoutedEventArgs e)
        {
            // Same animation as the duplicate variant, started only when TXT_own is empty, the
            // case of a missing own name.
            if (string.IsNullOrEmpty(this.TXT_own.Text))
            {
                DoubleAnimation myAnimS = new DoubleAnimation();
                myAnimS.From = 1.0;
                myAnimS.To = 0.0;
                myAnimS.RepeatBehavior = RepeatBehavior.Forever;
                myAnimS.AutoReverse = true;


                Storyboard.SetTargetProperty(myAnimS, new PropertyPath(Button.OpacityProperty));
                Storyboard.SetTarget(myAnimS, BDR_TXT_own);

                this.storyBorder = new Storyboard();
                storyBorder.Children.Add(myAnimS);

                this.storyBorder.Begin();
            }

            TXT_own.LostFocus -= new RoutedEventHandler(TXT_own_LostFocus);
        }

        public void TXT_own_GotFocus(Object sender, RoutedEventArgs e)
        {
            // Stops the blinking when TXT_own gets focus and detaches itself; storyBorder is set
            // to null, which homobereich_Unselected reads as no blink running.
            if (this.storyBorder != null)
            {
                this.storyBorder.Stop();

            }
            TXT_own.GotFocus -= new RoutedEventHandler(TXT_own_GotFocus);
            this.storyBorder = null;


        }






        /// <summary>
        /// Einzelnes handeln der DataGrid-Zelle
        /// </summary>
        public DataGridCell GetCell(int row, int column)
        {
            // Returns the cell at a row index and column position, or null when no row container
            // can be obtained. Row and cell may be virtualized, so each is first asked from its
            // generator and, if missing, scrolled into view and asked again.
            DataGridRow rowContainer = GetRow(row);

            if (rowContainer != null)
            {
                DataGridCellsPresenter presenter = GetVisualChild<DataGridCellsPresenter>(rowContainer);

                // try to get the cell but it may possibly be virtualized
                DataGridCell cell = (DataGridCell)presenter.ItemContainerGenerator.ContainerFromIndex(column);

                if (cell == null)
                {
                    // now try to bring into view and retreive the cell
                    this.DG.ScrollIntoView(rowContainer, this.DG.Columns[column]);
                    cell = (DataGridCell)presenter.ItemContainerGenerator.ContainerFromIndex(column);
                }

                return cell;
            }
            else { return null; }
        }

        /// <summary>
        /// Einzelnes handeln der DataGrid-Zeile
        /// </summary>
        public DataGridRow GetRow(int index)
        {
            DataGridRow row = (DataGridRow)DG.ItemContainerGenerator.ContainerFromIndex(index);
            if (row == null)
            {
                // Scrolling the item into view makes DG create the row container, so the second
                // lookup can find it.
                DG.ScrollIntoView(DG.Items[index]);
                row = (DataGridRow)DG.ItemContainerGenerator.ContainerFromIndex(index);
            }

            return row;
        }




        /// <summary>
        /// Sucht im Visual-Tree das erste Kind-Element vom Typ T
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="parent"></param>
        private static T GetVisualChild<T>(Visual parent) where T : Visual
        {
            T child = default(T);

            // Each direct child is tested for type T; a match ends the loop, otherwise that
            // child's own subtree is searched recursively.
            int numVisuals = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < numVisuals; i++)
            {
                Visual v = (Visual)VisualTreeHelper.GetChild(parent, i);
                child = v as T;
                if (child == null)
                {
                    child = GetVisualChild<T>(v);
                }
                else
                {
                    break;
                }
            }
            return child;
        }

        /// <summary>
        /// Einzelnes handeln der Zelle eines übergebenen DataGrid
        /// </summary>
        /// <param name="dataGrid"></param>
        /// <param name="row"></param>
        /// <param name="column"></param>
        /// <returns></returns>
        public DataGridCell GetCellDataGrid(DataGrid dataGrid, int row, int column)
        {
            // Same lookup as GetCell, but rows come from the grid passed in, through
            // GetRowDataGrid.
            DataGridRow rowContainer = GetRowDataGrid(dataGrid, row);

            if (rowContainer != null)
            {
                DataGridCellsPresenter presenter = GetVisualChild<DataGridCellsPresenter>(rowContainer);

                // try to get the cell but it may possibly be virtualized
                DataGridCell cell = (DataGridCell)presenter.ItemContainerGenerator.ContainerFromIndex(column);

                if (cell == null)
                {
                    // now try to bring into view and retreive the cell
                    this.DG.ScrollIntoView(rowContainer, dataGrid.Columns[column]);
                    cell = (DataGridCell)presenter.ItemContainerGenerator.ContainerFromIndex(column);
                }

                return cell;
            }
            else { return null; }
        }

        /// <summary>
        /// Einzelnes handeln der Zeile eines übergebenen DataGrid
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public DataGridRow GetRowDataGrid(DataGrid dataGrid, int index)
        {
            DataGridRow row = (DataGridRow)dataGrid.ItemContainerGenerator.ContainerFromIndex(index);
            if (row == null)
            {
                dataGrid.ScrollIntoView(DG.Items[index]);
                row = (DataGridRow)dataGrid.ItemContainerGenerator.ContainerFromIndex(index);
            }

            return row;
        }

        private void BUT_nextEntry_Click(object sender, RoutedEventArgs e)
        {
            if (rowEnries != null)
            {
                // The next entry is taken before saving, because saving an existing record
                // replaces its DGEntries object, after which rowEnries would no longer be found.
                // Example: entries A, B, C with rowEnries B give C; with rowEnries C, Skip(1)
                // yields nothing and DefaultIfEmpty wraps round to A. An entry missing from the
                // list also gives A.
                var nextRowEnries = dgEntries.SkipWhile(x => x != rowEnries).Skip(1).DefaultIfEmpty(dgEntries[0]).FirstOrDefault();


                // This sender's name is not one of the two that BUT_Nok_Click excludes, so the
                // saved row gets marked too.
                this.BUT_Nok_Click(sender, e);


                MouseEventArgs e2 = new MouseEventArgs(System.Windows.Input.Mouse.PrimaryDevice, 0);
                e2.RoutedEvent = System.Windows.Input.Mouse.MouseDownEvent;


                DataGridColumn col = this.DGTC_hba as DataGridColumn;
                col.DisplayIndex = 0;
                // A cell built in code carries the next entry as DataContext; handler_ES_DGTC_lv
                // loads it into the mask, and rowEnries moves on so repeated clicks walk through
                // the list.
                DataGridCell s = new DataGridCell();
                s.DataContext = nextRowEnries;
                this.handler_ES_DGTC_lv(s, e2);
                this.rowEnries = nextRowEnries;
            }
        }

        private void TXT_own_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The required-field hint hides as soon as TXT_own has text and shows again when it is
            // emptied; the constructor's binding applies the value to TXT_pflicht.
            if (!string.IsNullOrEmpty(this.TXT_own.Text))
            {
                this.pflichtIsVisible = false;

            }
            else
            {
                this.pflichtIsVisible = true;
            }
        }
    }
}
