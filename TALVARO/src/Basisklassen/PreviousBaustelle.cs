using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using TALVARO.Baustellen_Auswahl;


namespace TALVARO.Basisklassen
{
    /// <summary>
    /// Restores the construction site of the previous run from UserConfig.xml and refills the main
    /// grid with its records. If the file is missing, or its site is no longer listed, a new config
    /// with an empty site and the default explorer path is written instead.
    /// </summary>
    public class PreviousBaustelle
    {
        /// <summary>
        /// Wird zu Beginn des Programmes mit Informationen aus der UserConfig gefüllt.
        /// Beinhaltet den Pfad zur letzten Baustelle sowie zum Explorer des
        /// letzten Programmdurchlaufes.
        /// </summary>
        public DataUserConfig dataFromUserConfig { get; set; }

        /// <summary>
        /// Wird bei der ersten Ausführung des Programmes aus der UserConfig ausgelesen.
        /// </summary>
        public DataUserConfig firstBauExplorClass { get; set; }
        public string UserConfigPath = @"C:\obmeno-pilot-data\OBMENO-HBA\UserConfig.xml";
        public string explorerPathDefault = @"C:\obmeno-pilot-data\current\Baustelle\";
        private string _previousBaustellepath = @"C:\obmeno-pilot-data\current\Baustelle\previousBaustelle.txt";
        /// <summary>
        /// Fasst die zum neuen Starten des Programmes benötigten Dateien des Bildes zusammen.
        /// </summary>
        public List<Impath> initPictureList = new List<Impath>();

        /// <summary>
        /// Ein String,welcher beim neuen Programmstart benutzt wird, um eventuell zum letzten
        /// Explorerpfad und damit der letzten Bearbeitung zu wechseln 
        /// </summary>
        public List<Impath> distinctPictureList { get; set; }
        public List<string> distinctListString { get; set; }
        public string bauPath { get; set; }
        public string previousBaustellepath
        {
            get
            {
                return _previousBaustellepath;
            }
            set
            {
                _previousBaustellepath = value;
            }
        }



        /// <summary>
        /// Hier wird der letzte Programmdurchgang von der UserConfig ausgelesen
        /// Dazu wird eine seriealisierte xml-Datei ausgelesen, welche die letzte
        /// Baustelle sowie die letzten Einstellungen des Explorer beinhaltet
        /// </summary>
        /// <param name="obmeno_Init"></param>
        /// 

        /// <summary>
        /// Aufruf im case-Block c_CLICK_CLOSE_FORM
        /// HINWEIS: Setter wird in OBMENO_WPF_Template_Start bei der Behandlung eines click_events gesetzt 
        /// </summary>
        public void ReadOldBaustelle(OBMENO_WPF_Template_Start obmeno_Init)
        {
            //Prüfung auf Existens
            if (File.Exists(UserConfigPath))
            {
                //DataFromUserConfig wird verarbeitet
                dataFromUserConfig = SerializeUserConfig.DeSerializeFromXML(UserConfigPath);
                // Throws if the XML had no baustelle element, because that property then stays
                // null.
                bauPath = dataFromUserConfig.baustelle.Config_previousBaustelle;
                PoPup_Baustelle pp = new PoPup_Baustelle();
                // Contains is an exact, case-sensitive match against the names returned by
                // GetBaustellen.
                List<string> baustellenListe = pp.GetBaustellen().ToList();
                //Falls die überhaupt nicht leer sind, also Programm schon mal gelaufen ist
                if (!String.IsNullOrEmpty(bauPath))
                {
                    //noch Prüfung,ob in aktuellen Pfaden der Bauname wirklich vorhanden ist
                    //falls True muss der letzte Bauname mit evtl. neuer Zeile in Config angezeigt werden
                    //dann die DataGrid neu aufbauen
                    bool vergleichListObject = baustellenListe.Contains(bauPath);
                    if (vergleichListObject)
                    {
                        obmeno_Init.TXT_bau.Text = bauPath;
                        //In "Controller" wird before_uncheck gefüllt - checkBox Property
                        string startPathHomogenBereiche = Controller.GetHomogenbereichePath(obmeno_Init.TXT_bau.Text);
                        // Counts the records that get a new key in this run. Subtracting it from
                        // the timestamp gives each one a different input within the same second,
                        // e.g. 1700000000, 1699999999, 1699999998.
                        int counter = 0;
                        //Falls Homogenbereiche direkt bei DataGridActivated angelegt wurde,ist ein if überflüssig.
                        if (!Directory.Exists(startPathHomogenBereiche))
                        {
                            // CreateDirectory also creates any missing parent folders.
                            Directory.CreateDirectory(startPathHomogenBereiche);
                        }
                        //Nachfolgend werden Directorys aufgelistet und vorhandene serialisierte Daten in den
                        //Datagrid eingetragen.
                        // GetDirectories takes the list before any folder below is renamed.
                        foreach(string Ordname in Directory.GetDirectories(startPathHomogenBereiche))
                        {
                            // Last path segment, which is the folder name itself.
                            string onlyOrdName = Ordname.Split('\\').Last();
                            // Folders whose name starts with _tmp are skipped and never enter the
                            // grid.
                            if (!onlyOrdName.StartsWith("_tmp"))
                            {
                                //letzter xml-File ist EIGENER Datensatz
                                string path = Ordname + "\\" + onlyOrdName + ".xml";
                                //Dateierweiterung holen und den letzten Teil des Ordnernamens ersetzen 
                                //(identisch mit letztem Teil des Filenames)
                                Controller.actAllController = NLocSerialize.DeSerializeFromXML(path);
                                
                                // Site and folder name are set from where the file was found,
                                // replacing whatever the file stored.
                                Controller.actAllController.CurrentBaustelle = obmeno_Init.TXT_bau.Text;
                                Controller.actAllController.FolderName = onlyOrdName;
                                //FileName besteht immer aus OrdnerName + eindeutigen Identifikator
                                //Identifikator wird hier mit einem Hashcode generiert
                                if (String.IsNullOrEmpty(Controller.actAllController.Identifikator))
                                {
                                    //MD5 ist nicht machbar wegen "erhöhter Kollisionswahrscheinlichkeit"
                                    obmeno.Util.IHash hashsingle = new obmeno.Util.Hash_Divisionsrest(6);

                                    OBMENO_HobA_Assistent.Konstrukte.UnixTimestamp ts = new OBMENO_HobA_Assistent.Konstrukte.UnixTimestamp();
                                    string hashedKey = hashsingle.GetHashAsString(ts.GetCurrentUnixTimestampInSeconds() - counter);

                                    //Umbenennung und neuer Pfad
                                    string oldPath = path;
                                    // Records without an Identifikator are saved again as
                                    // folder_key.xml and the old file is deleted afterwards, so a
                                    // failed save leaves the original file in place. The folder is
                                    // then renamed to folder_key as well, because every path is
                                    // built as <name>\<name>.xml.
                                    string oldfilename = Path.GetFileNameWithoutExtension(path);
                                    string newFileName = oldfilename + "_" + hashedKey;
                                    path = Path.Combine(Path.GetDirectoryName(path), newFileName + ".xml");
                                    

                                    //Zuweisung in aktueller Reihe: Zeile wird neu aufgebaut
                                    Controller.actAllController.Identifikator = hashedKey;
                                    //... und wieder ersetzt
                                    NLocSerialize.SerializeToXML(Controller.actAllController, path);
                                    //löschen - neue xml-Datei mit hashId wurde angelegt
                                    File.Delete(oldPath);
                                    Directory.Move(Ordname, Path.Combine(startPathHomogenBereiche, newFileName));
                                    onlyOrdName = newFileName;
                                    path = Controller.GetHomogenbereichXmlPath(obmeno_Init.TXT_bau.Text, onlyOrdName);
                                    counter++;
                                }

                                // key is the file name without extension, the same as the folder
                                // name; after renaming both end with the _key suffix.
                                string key = Path.GetFileNameWithoutExtension(path);




                                // Bez and Ein must each hold at least one entry; an empty list
                                // throws here and stops loading the remaining folders.
                                Controller.dgEntriesController.Add(new DGEntries(
                                        Controller.actAllController.Bez[0].LV,
                                        Controller.actAllController.Bez[0].Own,
                                        Controller.actAllController.Ein[0].Un,
                                        Controller.actAllController.Ein[0].Unprice,
                                        Controller.actAllController.Ein[0].Uncurrency,
                                        Controller.actAllController.Calc.Count(),
                                        Controller.actAllController.Merk.Count(),
                                        Controller.actAllController.Bild.Count(),
                                        path,
                                        key,
                                        Controller.GetHomogenbereichFolderPath(obmeno_Init.TXT_bau.Text, onlyOrdName),
                                        obmeno_Init.TXT_bau.Text)

                                    );
                                foreach (Impath imp in Controller.actAllController.Bild)
                                {
                                    initPictureList.Add(imp);
                                }
                            }
                        }
        

                        // Pictures from all records are collected first, then reduced to distinct
                        // Imipath values.
                        distinctListString = initPictureList.Select(p => p.Imipath).Distinct().ToList();
                        // ItemsSource is set only after all folders are read, so the grid binds to
                        // the complete list.
                        obmeno_Init.DG.ItemsSource = Controller.dgEntriesController;
                        obmeno_Init.DG.PreparingCellForEdit -= obmeno_Init.DG_PreparingCellForEdit;
                        obmeno_Init.DG.PreparingCellForEdit += obmeno_Init.DG_PreparingCellForEdit;
                        obmeno_Init.updateDataDridSerialize = obmeno_Init.UpDateDGserialize;

                        // Hier die Baustelle noch fixieren
                        PoPup_Baustelle pu = new PoPup_Baustelle();
                        pu.LBX_bau.SelectedItem = obmeno_Init.TXT_bau.Text;
                        pu.styleListBoxItem();
                        //WirklicheBauselle ist die CurrentBaustelle
                        obmeno_Init.propertyNeueBaustelle = obmeno_Init.TXT_bau.Text;
                    }
                    //wenn die vorhandene Baustelle nicht mehr existiert
                    else
                    {
                        //Neuanlegung von firstBauExplorClass notwendig,falls der Bau nicht mehr exisitiert
                        firstBauExplorClass = new DataUserConfig(new Baustelle(string.Empty),new Explorer(explorerPathDefault));
                        // Overwrites the stored site with an empty one, so the next start skips
                        // the reload.
                        SerializeUserConfig.SerializeToXML(firstBauExplorClass, UserConfigPath);
                        dataFromUserConfig = firstBauExplorClass;
                    }
                }
                else
                {
                    //dataFromUserConfig nicht null, sondern Path ist einfach leer
                }
            }
            //falls es überhaupt noch keine UserConfig gibt,wird diese hier neu angelegt
            //HINWEIS: Falls die UserConfig aus irgendeinem Grund gelöscht wird, wird diese hier neu
            //angelegt ,und der Explorer liegt wieder auf Default.
            else
            {
                // Also runs when the config was deleted; the explorer then returns to
                // explorerPathDefault.
                firstBauExplorClass = new DataUserConfig(new Baustelle(string.Empty), new Explorer(explorerPathDefault));
                SerializeUserConfig.SerializeToXML(firstBauExplorClass, UserConfigPath);
                dataFromUserConfig = firstBauExplorClass;
            }
        }
    }
}
