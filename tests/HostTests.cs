using System;
using System.Linq;
using System.Net;
using System.Threading;
using Xunit;

namespace WoL_Manager.Tests
{
    /// <summary>
    /// The host's waking status, the MAC format and the edit dialog
    /// </summary>
    public class HostTests : IDisposable
    {
        private Host host = Host.createHost("pc1", IPAddress.Loopback, "00112233AABB", IPAddress.Loopback, "old");

        public void Dispose()
        {
            Host.deleteHost(host);
            ManagerSettings.WakeWaitTime = 300;
        }

        [Fact]
        public void WokenHostStaysWakingUntilItAnswersOrTheWakeWaitIsOver()
        {
            ManagerSettings.WakeWaitTime = 1;
            host.pingResult(false);
            Assert.Equal("Offline", host.getStatusString());
            host.wakeHost();
            host.pingResult(false);
            Assert.Equal("Waking", host.getStatusString());
            Thread.Sleep(1100);
            host.pingResult(false);
            Assert.Equal("Offline", host.getStatusString());
            host.wakeHost();
            host.pingResult(true);
            Assert.Equal("Online", host.getStatusString());
        }

        [Fact]
        public void CheckMACTakesTwelveUpperCaseHexDigitsOnly()
        {
            Assert.True(MainWindow.checkMAC("00AF2C4323D3"));
            Assert.False(MainWindow.checkMAC("00af2c4323d3"));
            Assert.False(MainWindow.checkMAC("00:AF:2C:43:23:D3"));
            Assert.False(MainWindow.checkMAC("00AF2C4323G3"));
        }

        [Fact]
        public void EditHostWindowChangesTheSameHost()
        {
            EditHostWindow dialog = new EditHostWindow(host);
            dialog.Show();
            Assert.Equal("00112233AABB", Ui.find<System.Windows.Forms.TextBox>(dialog, "InputMAC").Text);
            Ui.type(dialog, "InputName", "renamed");
            Ui.type(dialog, "InputDescription", "new");
            Ui.click(dialog, "OK");
            Assert.Same(host, Host.getHostList().Single());
            Assert.Equal("renamed", host.Name);
            Assert.Equal("new", host.Description);
            Assert.Equal(IPAddress.Loopback, host.IP);
        }
    }
}
