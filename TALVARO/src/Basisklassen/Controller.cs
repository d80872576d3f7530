/*
 * Holds static state shared between the main window, the popups and the user controls, plus a
 * check for adding excavation words and helpers that build the folder and file paths of a site's
 * Homogenbereich data. Because every field is static, whichever window sets a reference last is
 * the one all others see. AushubList must be assigned before AushubAddController runs.
 */
using System;
using System.Collections.Generic;
using TALVARO.userControls;
using TALVARO.external_windows;
using System.Windows;
using OBMENOMessageBoxen;

namespace TALVARO.Basisklassen
{
    public static class Controller
    {
        #region PROPERTIES
        public static Object globalitemBaustelle = null;

        public static MainWindow mainWindowPage = null;

        public static OBMENO_WPF_Template_Start m_WPF_TemplateStart = null;

        public static SerializationNHBA actAllController = null;

        public static List<DGEntries> dgEntriesController = null;

        public static Aushub AushubList { get; set; }

        public static List<UserControl_Aushub_add> aushubUserControlAdd_List = new List<UserControl_Aushub_add>();

        public static UserControl_Aushub_add AushubUserControlAdd = new UserControl_Aushub_add();

        public static UserControl_Aushub AushubUserControl { get; set; }

        #endregion

        #region Methoden

        /// <summary>
        /// Rejects aushubWort when it is empty or when an entry in AushubList.ListAushub already
        /// has exactly that Eintrag, then shows a message and removes ctrl from its popup. The
        /// match is ordinal and case-sensitive, so laden and Laden differ. Otherwise it fills and
        /// checks ctrl, records it and keeps the word in TXT_work_Controller_Text.
        /// </summary>
        public static void AushubAddController(UserControl_Aushub_add ctrl, string aushubWort)
        {
            // The popup that holds ctrl, from which a rejected control is removed.
            PopUp_Aushub popUpAushub = (PopUp_Aushub)Window.GetWindow(ctrl);

            if (Basisklassen.Controller.AushubList.ListAushub.Exists(x => x.Eintrag == aushubWort) || aushubWort == "")
            {
                using(ObmenoMessageBox msg = new ObmenoMessageBox(MsgTitle.Obmeno, ButLayout.Ok, "\r\nEintrag existiert schon! \n Oder kein Eintrag vorhanden!", new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560)))
                {
                    msg.ShowDialog();
                }
                // ctrl must sit inside a PopUp_Aushub window, because the cast above throws for
                // any other window type.
                popUpAushub.ITC_popub_aushub.Items.Remove(ctrl);
            }
            else 
            {
                ctrl.TXT_aushub_add.Text = aushubWort;
                ctrl.CHX_aushub_add.IsChecked = true;
                aushubUserControlAdd_List.Add(ctrl);
                TXT_work_Controller_Text = aushubWort;
            }
        }
        public static string TXT_work_Controller_Text { get; set; }

        #region PfadMethoden

        /// <summary>
        /// Each of the following path helpers appends to this one. A site B1 and an area H1 give
        /// ...\Baustelle\B1\Homogenbereichsassistent\Homogenbereiche\H1\H1.xml, with images in
        /// ...\H1\Bilder. Names are not checked, so a backslash inside one adds folder levels.
        /// </summary>
        public static string GetHomogenbereichsassistentPath(string baustelle)
        {
            return @"C:\obmeno-pilot-data\current\Baustelle\" + baustelle + @"\Homogenbereichsassistent";
        }

        public static string GetHomogenbereichePath(string baustelle)
        {
            return GetHomogenbereichsassistentPath(baustelle) + @"\Homogenbereiche";
        }

        public static string GetHomogenbereichFolderPath(string baustelle, string homogenbereichName)
        {
            return GetHomogenbereichePath(baustelle) + @"\" + homogenbereichName;
        }

        public static string GetHomogenbereichXmlPath(string baustelle, string homogenbereichName)
        {
            return GetHomogenbereichFolderPath(baustelle, homogenbereichName) + @"\" + homogenbereichName + ".xml";
        }

        public static string GetHomogenbereichBilderPath(string baustelle, string homogenbereichName)
        {
            return GetHomogenbereichFolderPath(baustelle, homogenbereichName) + @"\Bilder";
        }

        public static bool IsToughpadStatic { get; set; }

        #endregion
        #endregion
    }
}
