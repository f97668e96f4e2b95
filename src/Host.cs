using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;

namespace WoL_Manager
{
    /// <summary>
    /// A host of the local network with its addresses, its description, its ping status and the
    /// thread which pings it. The static part keeps the list of all hosts for the run.
    /// </summary>
    public class Host
    {
        // The status values index IconList, whose icons are in the order gray, green, red, yellow
        private const int STATUS_UNKNOWN = 0;
        private const int STATUS_ONLINE = 1;
        private const int STATUS_OFFLINE = 2;
        private const int STATUS_WAKING = 3;
        private static readonly string[] statusStrings = { "Unknown", "Online", "Offline", "Waking" };
        // Guards the status against the ping threads and the window changing it at once
        private static readonly object statusLock = new object();

        /// <summary>
        /// The status icons, assigned by MainWindow_Load
        /// </summary>
        public static Icon[] IconList;

        // The list of all hosts, which lives in memory for the run
        private static List<Host> hostList = new List<Host>();

        /// <summary>
        /// The name, the address which is pinged, the address the magic packet is sent to, the MAC
        /// address as 12 upper-case hex digits and a free text, as given in NewHostWindow
        /// </summary>
        public string Name { get; set; }
        public IPAddress IP { get; set; }
        public IPAddress Broadcast { get; set; }
        public string MAC { get; set; }
        public string Description { get; set; }

        /// <summary>
        /// The thread which pings this host, or null if it has none yet
        /// </summary>
        public PingThread pingThread;

        private int status = STATUS_UNKNOWN;
        // The time of the last wake, needed to know how long the host stays waking
        private DateTime wakeTime;

        /// <summary>
        /// Creates a host and adds it to the host list
        /// </summary>
        /// <returns>the new host</returns>
        public static Host createHost(string name, IPAddress ip, string mac, IPAddress broadcast, string description)
        {
            Host host = new Host();
            host.Name = name;
            host.IP = ip;
            host.MAC = mac;
            host.Broadcast = broadcast;
            host.Description = description;
            lock (hostList)
            {
                hostList.Add(host);
            }
            return host;
        }

        /// <summary>
        /// Returns a copy of the host list
        /// </summary>
        public static Host[] getHostList()
        {
            lock (hostList)
            {
                return hostList.ToArray();
            }
        }

        /// <summary>
        /// Removes the host from the host list and stops its ping thread
        /// </summary>
        public static void deleteHost(Host host)
        {
            lock (hostList)
            {
                hostList.Remove(host);
            }
            if (host.pingThread != null)
            {
                host.pingThread.stopThread();
                host.pingThread = null;
            }
        }

        /// <summary>
        /// Returns the icon of the current status as an image for the grid, or null while
        /// MainWindow_Load has not yet assigned IconList
        /// </summary>
        public Image getStatusIcon()
        {
            return IconList == null ? null : IconList[status].ToBitmap();
        }

        /// <summary>
        /// Returns the text of the current status for the grid
        /// </summary>
        public string getStatusString()
        {
            return statusStrings[status];
        }

        /// <summary>
        /// Sends the Wake-on-LAN magic packet (6 times 0xFF, then the MAC address 16 times) to the
        /// broadcast address and marks the host as waking
        /// </summary>
        public void wakeHost()
        {
            byte[] packet = new byte[102];
            for (int i = 0; i < 6; i++)
                packet[i] = 0xFF;
            for (int i = 6; i < packet.Length; i++)
                packet[i] = Convert.ToByte(MAC.Substring((i % 6) * 2, 2), 16);
            using (UdpClient client = new UdpClient())
            {
                client.EnableBroadcast = true;
                client.Send(packet, packet.Length, new IPEndPoint(Broadcast, 9));
            }
            lock (statusLock)
            {
                wakeTime = DateTime.Now;
                setStatus(STATUS_WAKING);
            }
        }

        /// <summary>
        /// Takes the result of a ping: an answer makes the host online, no answer offline, except
        /// while it is waking for less than ManagerSettings.WakeWaitTime seconds
        /// </summary>
        /// <param name="answered">true if the host answered the ping</param>
        internal void pingResult(bool answered)
        {
            lock (statusLock)
            {
                if (answered)
                    setStatus(STATUS_ONLINE);
                else if (status != STATUS_WAKING || DateTime.Now - wakeTime >= TimeSpan.FromSeconds(ManagerSettings.WakeWaitTime))
                    setStatus(STATUS_OFFLINE);
            }
        }

        /// <summary>
        /// Sets the status and lets each open main window show it on its own thread
        /// </summary>
        private void setStatus(int newStatus)
        {
            if (status == newStatus)
                return;
            status = newStatus;
            FormCollection forms = Application.OpenForms;
            for (int i = 0; i < forms.Count; i++)
            {
                MainWindow window = forms[i] as MainWindow;
                if (window != null && window.IsHandleCreated)
                    window.BeginInvoke(new MethodInvoker(window.updateDataView));
            }
        }
    }
}
