using System;
using System.IO;
using System.Windows.Forms;

namespace WoL_Manager
{
    /// <summary>
    /// Starts the program: reads the settings file, shows the main window and stops the ping
    /// threads once the window is closed.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// The settings file, kept next to the program's exe, with settings.dtd beside it
        /// </summary>
        public static readonly string SettingsFile = Path.Combine(Path.GetDirectoryName(typeof(Program).Assembly.Location), "settings.xml");

        /// <summary>
        /// The entry point of the program
        /// </summary>
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Write the Dtd next to the settings file and read the settings if there are any
            ManagerSettings.createDTD(Path.Combine(Path.GetDirectoryName(SettingsFile), "settings.dtd"));
            if (File.Exists(SettingsFile) && !ManagerSettings.readFromFile(SettingsFile))
                MessageBox.Show("The settings file could not be read!\nThe default settings are used.", "ERROR", MessageBoxButtons.OK);

            MainWindow mainWindow = new MainWindow();
            Application.Run(mainWindow);
            // The ping threads are foreground threads and would keep the process alive
            mainWindow.deletePingThreads();
        }
    }
}
