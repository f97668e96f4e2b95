/*
 * Tests that settings written to a file read back, that a file with a zero or a word as ping
 * timeout is refused and leaves the current values alone, and that the settings dialog's OK button
 * stores and saves its three fields. Each test gets its own temporary folder holding a
 * settings.dtd from createDTD. Dispose removes that folder, deletes the program's settings file
 * and puts back 1000, 3 and 300, the values the tests assume at the start.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace WoL_Manager.Tests
{
    /// <summary>
    /// The settings file and the settings dialog
    /// </summary>
    public class SettingsTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets a fresh random folder.
        /// </summary>
        private string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public SettingsTests()
        {
            Directory.CreateDirectory(folder);
            // The test files name settings.dtd as their DOCTYPE, so it is created beside them.
            ManagerSettings.createDTD(Path.Combine(folder, "settings.dtd"));
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
            File.Delete(Program.SettingsFile);
            ManagerSettings.PingTimeOut = 1000;
            ManagerSettings.PingWaitTime = 3;
            ManagerSettings.WakeWaitTime = 300;
        }

        private static void setValues(int timeOut, int waitTime, int wakeTime)
        {
            ManagerSettings.PingTimeOut = timeOut;
            ManagerSettings.PingWaitTime = waitTime;
            ManagerSettings.WakeWaitTime = wakeTime;
        }

        private static void assertValues(int timeOut, int waitTime, int wakeTime)
        {
            Assert.Equal(new[] { timeOut, waitTime, wakeTime },
                new[] { ManagerSettings.PingTimeOut, ManagerSettings.PingWaitTime, ManagerSettings.WakeWaitTime });
        }

        [Fact]
        public void WrittenFileReadsBack()
        {
            string file = Path.Combine(folder, "settings.xml");
            setValues(500, 7, 30000);
            ManagerSettings.writeToFile(file);
            // Overwriting with 1s first shows that the asserted values came from the file, not
            // from before.
            setValues(1, 1, 1);
            Assert.True(ManagerSettings.readFromFile(file));
            assertValues(500, 7, 30000);
        }

        [Fact]
        public void FileWithZeroOrAWordIsRefusedAndChangesNothing()
        {
            string file = Path.Combine(folder, "settings.xml");
            foreach (string timeOut in new[] { "0", "fast" })
            {
                File.WriteAllText(file, "<?xml version='1.0' encoding='utf-8'?>\n<!DOCTYPE settings SYSTEM 'settings.dtd'>\n<settings>\n"
                    + "<ping_timeout>" + timeOut + "</ping_timeout>\n<ping_waittime>5</ping_waittime>\n<wake_waittime>5</wake_waittime>\n</settings>");
                Assert.False(ManagerSettings.readFromFile(file));
                // Both "0" and "fast" must fail and keep the start values 1000, 3 and 300.
                assertValues(1000, 3, 300);
            }
        }

        [Fact]
        public void SettingsWindowOkSavesItsFields()
        {
            SettingsWindow dialog = new SettingsWindow();
            dialog.Show();
            Assert.Equal(1000, Ui.find<NumericUpDown>(dialog, "InputPingTimeOut").Value);
            Ui.find<NumericUpDown>(dialog, "InputPingTimeOut").Value = 200;
            Ui.find<NumericUpDown>(dialog, "InputPingWaitTime").Value = 9;
            Ui.find<NumericUpDown>(dialog, "InputWakeWaitTime").Value = 60;
            Ui.click(dialog, "OK");
            assertValues(200, 9, 60);
            // Puts a DTD beside the program's settings file too, as the constructor does for the
            // temporary folder, before reading that file back.
            ManagerSettings.createDTD(Path.Combine(Path.GetDirectoryName(Program.SettingsFile), "settings.dtd"));
            setValues(1, 1, 1);
            Assert.True(ManagerSettings.readFromFile(Program.SettingsFile));
            assertValues(200, 9, 60);
        }
    }
}
