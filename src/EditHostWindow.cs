using System.Net;

namespace WoL_Manager
{
    /// <summary>
    /// This class creates a form which allows the user to change an existing host. It runs the
    /// same checks as NewHostWindow, but changes its host instead of creating a new one.
    /// </summary>
    public class EditHostWindow : NewHostWindow
    {
        // The host which is edited
        private Host host;

        /// <summary>
        /// Creates the form and fills its fields from the host
        /// </summary>
        /// <param name="host">the host to edit</param>
        public EditHostWindow(Host host)
        {
            this.host = host;
            InitializeComponent();
            InputName.Text = host.Name;
            InputIP.Text = host.IP.ToString();
            InputBroadcast.Text = host.Broadcast.ToString();
            InputMAC.Text = host.MAC;
            InputDescription.Text = host.Description;
        }

        /// <summary>
        /// Changes the host. A changed IP address stops the host's ping thread and clears it, so
        /// the main window starts a new one for the new address.
        /// </summary>
        protected override void saveHost(string name, IPAddress ip, string mac, IPAddress broadcast, string description)
        {
            if (!ip.Equals(host.IP) && host.pingThread != null)
            {
                host.pingThread.stopThread();
                host.pingThread = null;
            }
            host.Name = name;
            host.IP = ip;
            host.MAC = mac;
            host.Broadcast = broadcast;
            host.Description = description;
        }

        /// <summary>
        /// Don't touch this method :-|
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // EditHostWindow
            // 
            this.Name = "EditHostWindow";
            this.Text = "Edit Host";
            this.ResumeLayout(false);

        }
    }
}
