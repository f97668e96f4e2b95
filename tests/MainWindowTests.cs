using System;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace WoL_Manager.Tests
{
    /// <summary>
    /// The commands of the main window, with the window created and shown as Program does
    /// </summary>
    public class MainWindowTests : IDisposable
    {
        private MainWindow window;

        private DataGridView grid
        {
            get { return Ui.find<DataGridView>(window, "DataGridHosts"); }
        }

        private void show()
        {
            window = new MainWindow();
            window.Show();
        }

        private void toolbar(string name)
        {
            Ui.find<ToolStrip>(window, "ButtonBar1").Items[name].PerformClick();
        }

        private static Host localHost(string name)
        {
            return Host.createHost(name, IPAddress.Loopback, "00112233AABB", IPAddress.Loopback, "");
        }

        public void Dispose()
        {
            foreach (Host host in Host.getHostList())
                Host.deleteHost(host);
            window.Close();
            ManagerSettings.PingWaitTime = 3;
        }

        [Fact]
        public void StartShowsEmptyGridAndLoadsStatusIcons()
        {
            Host.IconList = null;
            show();
            Assert.True(window.Visible);
            Assert.Equal(4, Host.IconList.Length);
            Assert.Equal(0, grid.Rows.Count);
        }

        [Fact]
        public void AddHostListsItInTheGridAndPingsIt()
        {
            show();
            Ui.whenOpen("New Host", dialog =>
            {
                Ui.type(dialog, "InputName", " pc1 ");
                Ui.type(dialog, "InputIP", "127.0.0.1");
                Ui.type(dialog, "InputBroadcast", "127.0.0.1");
                Ui.type(dialog, "InputMAC", "00112233aabb");
                Ui.click(dialog, "OK");
            });
            toolbar("AddMenuItem1");
            Host host = Assert.Single(Host.getHostList());
            Assert.Equal("00112233AABB", host.MAC);
            Assert.Equal("pc1", grid.Rows[0].Cells[1].Value);
            Assert.Equal("127.0.0.1", grid.Rows[0].Cells[2].Value);
            Assert.NotNull(host.pingThread);
        }

        [Fact]
        public void AnsweredPingShowsTheHostOnline()
        {
            localHost("pc1");
            show();
            Assert.True(Ui.waitFor(() => "Online".Equals(grid.Rows[0].Cells[3].Value)));
            Assert.IsAssignableFrom<Image>(grid.Rows[0].Cells[0].Value);
        }

        [Fact]
        public void SelectionFillsTheTextPaneAndEnablesTheCommands()
        {
            localHost("pc1").Description = "in the cellar";
            show();
            grid.ClearSelection();
            grid.Rows[0].Selected = true;
            Assert.Contains("in the cellar", Ui.find<RichTextBox>(window, "OutputTextBox").Text);
            Assert.True(window.DeleteMenuItem1.Enabled);
            grid.ClearSelection();
            Assert.Equal("", Ui.find<RichTextBox>(window, "OutputTextBox").Text);
            Assert.False(window.DeleteMenuItem1.Enabled);
        }

        [Fact]
        public void EditWithNewIPRestartsPingingAndBadMACChangesNothing()
        {
            Host host = localHost("pc1");
            show();
            PingThread oldThread = host.pingThread;
            grid.Rows[0].Selected = true;
            Ui.whenOpen("Edit Host", dialog =>
            {
                Ui.type(dialog, "InputMAC", "00:11:22:33:AA:BB");
                Ui.click(dialog, "OK");
            });
            Ui.whenOpen("ERROR", box => Ui.click(box, "OK"));
            Ui.whenOpen("Edit Host", dialog => Ui.click(dialog, "Cancel"));
            toolbar("EditMenuItem1");
            Assert.Equal("00112233AABB", host.MAC);
            Assert.Same(oldThread, host.pingThread);

            Ui.whenOpen("Edit Host", dialog =>
            {
                Ui.type(dialog, "InputIP", "127.0.0.2");
                Ui.click(dialog, "OK");
            });
            toolbar("EditMenuItem1");
            Assert.Equal("127.0.0.2", grid.Rows[0].Cells[2].Value);
            Assert.Contains("127.0.0.2", Ui.find<RichTextBox>(window, "OutputTextBox").Text);
            Assert.NotNull(host.pingThread);
            Assert.NotSame(oldThread, host.pingThread);
        }

        [Fact]
        public void DeleteRemovesTheRowAndStopsPinging()
        {
            ManagerSettings.PingWaitTime = 1;
            Host host = localHost("pc1");
            show();
            Assert.True(Ui.waitFor(() => host.getStatusString() == "Online"));
            grid.Rows[0].Selected = true;
            Ui.whenOpen("Delete Host", box => Ui.click(box, "OK"));
            toolbar("DeleteMenuItem1");
            Assert.Equal(0, grid.Rows.Count);
            Assert.Empty(Host.getHostList());
            // A running thread would turn the waking host online again within a second
            host.wakeHost();
            Thread.Sleep(2500);
            Assert.Equal("Waking", host.getStatusString());
        }

        [Fact]
        public void WakeSendsTheMagicPacketAndShowsTheHostWaking()
        {
            show();
            Host.createHost("pc1", IPAddress.Loopback, "0011223344AB", IPAddress.Loopback, "");
            window.rebuildDataView();
            grid.Rows[0].Selected = true;
            using (UdpClient listener = new UdpClient(new IPEndPoint(IPAddress.Loopback, 9)))
            {
                listener.Client.ReceiveTimeout = 5000;
                toolbar("WakeMenuItem1");
                IPEndPoint sender = null;
                byte[] packet = listener.Receive(ref sender);
                Assert.Equal(102, packet.Length);
                for (int i = 0; i < 6; i++)
                    Assert.Equal(0xFF, packet[i]);
                for (int i = 6; i < 102; i += 6)
                    Assert.Equal(new byte[] { 0x00, 0x11, 0x22, 0x33, 0x44, 0xAB }, packet.Skip(i).Take(6));
            }
            Assert.True(Ui.waitFor(() => "Waking".Equals(grid.Rows[0].Cells[3].Value)));
        }
    }
}
