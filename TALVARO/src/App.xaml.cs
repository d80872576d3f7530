/*
 * At startup, asks WMI for the computer-system model and sets a flag when it begins with "FZ",
 * copying the flag to a static on Controller for other code to read.
 */
using System.Windows;

namespace TALVARO
{
    /// <summary>
    /// Interaktionslogik für App.xaml
    /// </summary>
    public partial class App : Application
    {
        public bool IsToughpad = false;

        private App()
        {
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            string isModel = string.Empty;

            System.Management.ManagementObjectSearcher searcher = new System.Management.ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_ComputerSystem");
            // With several results the last model wins, and with none the empty string leaves the
            // flag false.
            foreach (System.Management.ManagementObject queryObj in searcher.Get())
            {
                isModel = queryObj["Model"].ToString();
            }

            if (isModel.StartsWith("FZ")) IsToughpad = true;
            else IsToughpad = false;

            TALVARO.Basisklassen.Controller.IsToughpadStatic = IsToughpad;
        }
    }
}
