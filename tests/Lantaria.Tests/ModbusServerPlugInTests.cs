using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.RalvaNex.ModbusServer.Panes;
using ch.AlraBex.Lantaria.ModbusServer;
using ch.AlraBex.Lantaria.ModbusServer.Core;
using Xunit;

namespace Lantaria.Tests
{
    public class ModbusServerPlugInTests
    {
        [Fact]
        public void MonitoringPaneListsNewestEventFirstAndKeepsTwoHundredRows()
        {
            using (var pane = new ModbusServerCommunicationMonitoringPane())
            {
                for (var i = 0; i <= 200; i++)
                {
                    var pdu = new byte[] { 3, 0x00, (byte)i, 0x00, 4 };
                    var monitoringEvent = new CommunicationMonitoringEvent("Interface " + i, DateTime.UtcNow, 3, pdu, pdu);
                    pane.OnCommunicationMonitoringEventReceived(null, new EventArgs<CommunicationMonitoringEvent>(monitoringEvent));
                }

                var listView = FindListView(pane);
                Assert.Equal(200, listView.Items.Count);
                var newest = listView.Items[0];
                Assert.Equal("Interface 200", newest.Text);
                Assert.EndsWith("(3)", newest.SubItems[2].Text);
                Assert.Equal("200", newest.SubItems[3].Text);
                Assert.Equal("4", newest.SubItems[4].Text);
                Assert.Equal("Interface 1", listView.Items[199].Text);
            }
        }

        [Fact]
        public void MonitoringPaneRowCanBeSelectedWithoutAServerConfiguration()
        {
            using (var pane = new ModbusServerCommunicationMonitoringPane())
            {
                var pdu = new byte[] { 3, 0x00, 1, 0x00, 4 };
                pane.OnCommunicationMonitoringEventReceived(null, new EventArgs<CommunicationMonitoringEvent>(new CommunicationMonitoringEvent("Interface", DateTime.UtcNow, 3, pdu, pdu)));

                pane.CreateControl();
                var row = FindListView(pane).Items[0];
                row.Selected = true;
                Assert.True(row.Selected);
            }
        }

        [Fact]
        public void ScaledValueAtTheTopOfA64BitRangeSaturates()
        {
            Assert.Equal(long.MaxValue, ch.AlraBex.Lantaria.Common.Configuration.Modbus.ModbusHelper.ConvertToInt64(1f, true, 0f, 1f, 0, long.MaxValue));
            Assert.Equal(ulong.MaxValue, ch.AlraBex.Lantaria.Common.Configuration.Modbus.ModbusHelper.ConvertToUInt64(1f, true, 0f, 1f, 0, ulong.MaxValue));
            Assert.Equal(long.MaxValue, ModbusHelper.ConvertToInt64(1f, true, 0f, 1f, 0, long.MaxValue));
        }

        [Fact]
        public void MonitoringHandlerLeavingWhileNotifiedLetsTheOthersReceiveTheEvent()
        {
            var manager = new CommunicationMonitoringManager();
            var calls = 0;
            EventHandler<ICommunicationMonitoringManager, EventArgs<CommunicationMonitoringEvent>> leaving = null;
            leaving = (sender, args) =>
            {
                calls++;
                manager.MonitoringEventReceived -= leaving;
            };
            manager.MonitoringEventReceived += leaving;
            manager.MonitoringEventReceived += (sender, args) => calls++;
            var pdu = new byte[] { 3, 0, 0, 0, 1 };
            var monitoringEvent = new CommunicationMonitoringEvent("Interface", DateTime.UtcNow, 3, pdu, pdu);

            typeof(CommunicationMonitoringManager).GetMethod("EmitMonitoringEventReceived", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(manager, new object[] { new EventArgs<CommunicationMonitoringEvent>(monitoringEvent) });

            Assert.Equal(2, calls);
        }

        private static ListView FindListView(Control control)
        {
            foreach (Control child in control.Controls)
            {
                var found = child as ListView ?? FindListView(child);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }
}
