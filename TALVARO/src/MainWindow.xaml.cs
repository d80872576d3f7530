using System.IO;
using System.Windows;
using System.Windows.Navigation;
using TALVARO.Basisklassen;

namespace TALVARO
{
    /// <summary>
    /// Interaktionslogik für MainWindow.xaml: zeigt die Startseite OBMENO_WPF_Template_Start.
    /// </summary>
    public partial class MainWindow : NavigationWindow
    {
        public OBMENO_WPF_Template_Start m_clOBMENOTemplate = null;

        public MainWindow()
        {
            InitializeComponent();

            // The first start writes UserConfig.xml and lists the sites below these folders.
            Directory.CreateDirectory(@"C:\obmeno-pilot-data\OBMENO-HBA");
            Directory.CreateDirectory(@"C:\obmeno-pilot-data\current\Baustelle");

            m_clOBMENOTemplate = new OBMENO_WPF_Template_Start();
            m_clOBMENOTemplate.m_clParentPage = this;
            Controller.m_WPF_TemplateStart = m_clOBMENOTemplate;
            Controller.mainWindowPage = this;
            this.Navigate(m_clOBMENOTemplate);

            // Restores the site of the last run, then the on-screen keyboard on a Toughpad.
            m_clOBMENOTemplate.PriorBaustelle();
            m_clOBMENOTemplate.ToughPad();
        }

        public void MyClose()
        {
            this.Close();
        }

        public void NavigationWindow_Minimized()
        {
            this.WindowState = WindowState.Minimized;
        }
    }
}
