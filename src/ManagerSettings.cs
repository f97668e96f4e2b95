using System;
using System.Windows.Forms;
using System.IO;
using System.Xml;

namespace WoL_Manager
{
    /// <summary>
    /// Class <classname>ManagerSettings</classname> contains public variables which are used by the complete
    /// program.
    /// 
    /// The <methodname>readFromFile</methodname> method reads the settings from a Xml file.
    /// The <methodname>writeToFile</methodname> method writes the settings to a Xml file.
    /// </summary>
    class ManagerSettings
    {
        // Setting for creating a timeout for ping requests
        public static int PingTimeOut {
            get {
                return ping_timeout;
            }
            set {
                ping_timeout = value;
            }
        }
        /// <summary>
        /// The timeout in milliseconds which PingThread passes to Ping. readFromFile only accepts
        /// 1 to 30000.
        /// </summary>
        private static int ping_timeout = 1000;

        // Setting for waiting between the ping requests
        public static int PingWaitTime {
            get {
                return ping_waittime;
            }
            set {
                ping_waittime = value;
            }
        }
        /// <summary>
        /// This default of 3 is also the value written out until a setting changes it. Files that
        /// are read back must hold a value from 1 to 30000.
        /// </summary>
        private static int ping_waittime = 3;

        // Setting for the time in seconds it takes before the host is considered running
        public static int WakeWaitTime {
            get {
                return wake_waittime;
            }
            set {
                wake_waittime = value;
            }
        }
        /// <summary>
        /// At 300 seconds this is five minutes. A file value above 30000 is rejected, not clamped.
        /// </summary>
        private static int wake_waittime = 300;

        // Variable needed by the xml reader (is set to false in the delegate method if there is a parsing error)
        private static bool validationResult = true;

        /// <summary>
        /// This method writes the Dtd file which is used by the reader method to read the Xml file
        /// </summary>
        /// <param name="file">path and filename of the Dtd file</param>
        public static void createDTD(string file) {
            // The DTD only fixes the element order and allows any text. The numeric ranges are
            // checked in readFromFile, not here.
            const string str_dtd = "<?xml version='1.0' encoding='utf-8'?>\n\n<!ELEMENT settings (ping_timeout, ping_waittime, wake_waittime)>\n"
                + "<!ELEMENT ping_timeout (#PCDATA)>\n<!ELEMENT ping_waittime (#PCDATA)>\n<!ELEMENT wake_waittime (#PCDATA)>";

            File.WriteAllText(@file, str_dtd);
        }

        /// <summary>
        /// Writes the current set settings as a Xml file
        /// </summary>
        /// <param name="file">Path of the file to write</param>
        public static void writeToFile(string file) {
            // The DOCTYPE names 'settings.dtd' as a relative SYSTEM id, so the reader resolves it
            // next to this file. createDTD must have written it there or readFromFile will fail.
            string filetext = "<?xml version='1.0' encoding='utf-8'?>\n<!DOCTYPE settings SYSTEM 'settings.dtd'>\n\n<settings>";

            // Write the settings concerning the ping and wake timeouts
            filetext += "\n<ping_timeout>" + ManagerSettings.PingTimeOut.ToString() + "</ping_timeout>";
            // The element order must match the DTD content model (ping_timeout, ping_waittime,
            // wake_waittime). readFromFile also reads the three values by position in this order.
            filetext += "\n<ping_waittime>" + ManagerSettings.PingWaitTime.ToString() + "</ping_waittime>";
            filetext += "\n<wake_waittime>" + ManagerSettings.WakeWaitTime.ToString() + "</wake_waittime>";

            filetext += "\n</settings>";

            File.WriteAllText(@file, filetext);
        }

        /// <summary>
        /// This method is called if the Dtd validation determined a parsing error
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private static void validationEventHandler(object sender, System.Xml.Schema.ValidationEventArgs args) {
            // readFromFile sets this static flag back to true before each file
            validationResult = false;
        }

        /// <summary>
        /// This method initializes the XmlReader with the correct settings and parses the file with the
        /// correct Dtd file. If the reader returns valid values within the allowed ranges the ping and
        /// wake settings are assigned.
        /// </summary>
        /// <param name="file">The path and filename of the xml file containing the settings</param>
        /// <returns>true if the settings file was successfully read</returns>
        public static bool readFromFile(string file) {
            // Create the xml reader settings
            XmlReaderSettings readerSettings = new XmlReaderSettings();
            readerSettings.IgnoreWhitespace = true;
            readerSettings.IgnoreComments = true;
            readerSettings.IgnoreProcessingInstructions = true;
            // DTD processing has to be allowed, or the DOCTYPE in the settings file would throw
            // before validation could run.
            readerSettings.ProhibitDtd = false;
            readerSettings.ValidationType = ValidationType.DTD;
            readerSettings.XmlResolver = new XmlUrlResolver();
            readerSettings.ValidationEventHandler += new System.Xml.Schema.ValidationEventHandler(ManagerSettings.validationEventHandler);

            // An invalid file read before must not refuse this one
            validationResult = true;

            // Create the xml reader with our settings
            XmlReader reader = XmlReader.Create(file, readerSettings);
            try {
                while (reader.Read()) {
                    // Parse element "settings"
                    if (reader.NodeType == XmlNodeType.Element && (reader.LocalName.CompareTo("settings") == 0)) {
                        // Parse the content of "settings"
                        reader.Read();
                        // This assumes each Read lands on the next child element, so ReadString
                        // returns its text. It depends on IgnoreWhitespace and IgnoreComments, because
                        // otherwise a whitespace or comment node would be read instead.
                        string str_timeout = reader.ReadString();
                        reader.Read();
                        string str_waittime = reader.ReadString();
                        reader.Read();
                        string str_waketime = reader.ReadString();

                        // Convert the written values into numbers
                        int timeout, waittime, waketime;
                        // An empty element gives "" and int.Parse throws on it. Values like "1e3" or
                        // "1,000" also fail, so the whole file is rejected.
                        try {
                            // Convert the strings into numbers
                            timeout = int.Parse(str_timeout);
                            waittime = int.Parse(str_waittime);
                            waketime = int.Parse(str_waketime);
                        }
                        catch (Exception) {
                            // Close the reader and return false
                            reader.Close();
                            return false;
                        }

                        // Check if the values are stored within the valid ranges
                        if (timeout < 1 || timeout > 30000) {
                            // Close the reader and return false
                            reader.Close();
                            return false;
                        }

                        // All three values share the same 1 to 30000 range, whatever their units. For
                        // example, a wake wait of 30001 fails even though the timeout would allow it.
                        if (waittime < 1 || waittime > 30000) {
                            // Close the reader and return false
                            reader.Close();
                            return false;
                        }

                        if (waketime < 1 || waketime > 30000) {
                            // Close the reader and return false
                            reader.Close();
                            return false;
                        }

                        // Read the rest of the file first, so that errors reported by later nodes
                        // are caught here too
                        while (reader.Read()) { }

                        // Check if the validation determined an error and return false if so
                        if (!validationResult) {
                            // Close the reader and return false
                            reader.Close();
                            return false;
                        }

                        // Set the variables
                        ManagerSettings.PingTimeOut = timeout;
                        // The three settings are assigned only after every check has passed, so a
                        // rejected file never leaves them partly updated.
                        ManagerSettings.PingWaitTime = waittime;
                        ManagerSettings.WakeWaitTime = waketime;
                    }
                }
            }
            catch (XmlException) {
                // Badly formed XML: the file is refused
                return false;
            }
            finally {
                reader.Close();
            }

            // A file without the settings element fails the validation as well
            return validationResult;
        }
    }
}
