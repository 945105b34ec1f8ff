using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Events;
using ch.AlraBex.Lantaria.Client.SystemManager;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Controls;
using ch.AlraBex.Lantaria.Client.SystemManager.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Providers;
using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Providers;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.Threading;
using Nevron.UI.WinForm.Controls;
using Xunit;

namespace Lantaria.Tests
{
    public class SystemManagerTests
    {
        private sealed class DeviceNode : SystemManagerBaseNode
        {
            private readonly string _text;

            private readonly ISystemManagerNode[] _children;

            public DeviceNode(string text, params ISystemManagerNode[] children)
            {
                _text = text;
                _children = children;
            }

            public override string Text => _text;

            public override IEnumerable<ISystemManagerNode> Children => _children;
        }

        // A plug-in's root node provider, as the system manager loads it from a RalvaNex*.dll.
        private sealed class DeviceProvider : ISystemManagerRootNodeProvider
        {
            private readonly List<ISystemManagerNode> _nodes = new List<ISystemManagerNode>();

            public SystemManagerNodeCategory NodesCategory => SystemManagerNodeCategory.Devices;

            public event EventHandler<EventArgs<ISystemManagerNode>> ChildAdded;

            public event EventHandler<EventArgs<ISystemManagerNode>> ChildRemoved;

            public void Initialize()
            {
            }

            public void ForceFullRefresh()
            {
            }

            public void Dispose()
            {
            }

            public void Add(ISystemManagerNode node)
            {
                _nodes.Add(node);
                ChildAdded?.Invoke(this, new EventArgs<ISystemManagerNode>(node));
            }

            public void Remove(ISystemManagerNode node)
            {
                _nodes.Remove(node);
                ChildRemoved?.Invoke(this, new EventArgs<ISystemManagerNode>(node));
            }

            public IEnumerator<ISystemManagerNode> GetEnumerator() => _nodes.ToList().GetEnumerator();

            IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        }

        private sealed class Category : BaseCategoryDescriptor
        {
            private readonly int _sortIndex;

            public Category(string identifier, int sortIndex) : base(identifier)
            {
                _sortIndex = sortIndex;
            }

            public override string Text => Identifier;

            public override Image Icon => null;

            public override int SortIndex => _sortIndex;
        }

        private sealed class Action : BaseActionDescriptorOld
        {
            private readonly ICategoryDescriptor _category;

            public Action(string identifier, ICategoryDescriptor category) : base(identifier)
            {
                _category = category;
            }

            public override string Text => Identifier;

            public override Image Icon => null;

            public override ICategoryDescriptor Category => _category;

            public override void Execute(IWin32Window owner, IEnumerable<ISystemManagerNode> nodes)
            {
            }
        }

        [Fact]
        public void DeviceTreeListsProviderNodesSortedAndFollowsAddsAndRemoves()
        {
            var provider = new DeviceProvider();
            provider.Add(new DeviceNode("XMC16 2", new DeviceNode("Card 1")));
            using (var view = new SystemManagerTreeView())
            {
                view.Providers.Add(provider);
                var tree = view.Controls.OfType<NTreeViewEx>().Single();
                Assert.Equal(new[] { "XMC16 2" }, tree.Nodes.Cast<NTreeNode>().Select(n => n.Text));
                Assert.Equal("Card 1", tree.Nodes.Cast<NTreeNode>().Single().Nodes.Cast<NTreeNode>().Single().Text);

                var first = new DeviceNode("XMC16 1");
                provider.Add(first);
                provider.Add(new DeviceNode("XMC16 1"));
                provider.Add(new DeviceNode("XMC16 3"));
                Assert.Equal(new[] { "XMC16 1", "XMC16 2", "XMC16 3" }, tree.Nodes.Cast<NTreeNode>().Select(n => n.Text));

                provider.Remove(first);
                Assert.Equal(new[] { "XMC16 2", "XMC16 3" }, tree.Nodes.Cast<NTreeNode>().Select(n => n.Text));
            }
        }

        [Fact]
        public void DeviceTreeUnhooksARootSkippedForItsDuplicateText()
        {
            var provider = new DeviceProvider();
            var duplicate = new DeviceNode("XMC16 1");
            using (var view = new SystemManagerTreeView())
            {
                view.Providers.Add(provider);
                provider.Add(new DeviceNode("XMC16 1"));
                provider.Add(duplicate);
                var updated = typeof(SystemManagerBaseNode).GetField("Updated", BindingFlags.NonPublic | BindingFlags.Instance);
                Assert.Null(updated.GetValue(duplicate));
            }
        }

        [Fact]
        public void ActionsBarGroupsActionsByCategoryAndRaisesTheClickedAction()
        {
            var maintenance = new Category("Maintenance", 1);
            var configuration = new Category("Configuration", 0);
            var upgrade = new Action("Upgrade firmware", maintenance);
            var reboot = new Action("Reboot", maintenance);
            var ip = new Action("IP configuration", configuration);
            using (var bar = new ActionsBar())
            {
                bar.Actions = new IActionDescriptor[] { upgrade, ip, reboot, upgrade };

                var expanders = bar.Controls[0].Controls.OfType<NExpander>().ToArray();
                Assert.Equal(new[] { "Configuration", "Maintenance" }, expanders.Select(e => e.Text));
                Assert.Equal(3, bar.Actions.Length);

                IActionDescriptor clicked = null;
                bar.ActionClick += (sender, e) => clicked = e.Data;
                var link = expanders[1].Controls.OfType<LinkLabel>().Single(l => l.Text == "Reboot");
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(link, new object[] { EventArgs.Empty });
                Assert.Same(reboot, clicked);

                bar.Actions = new IActionDescriptor[] { ip };
                Assert.Equal(new[] { "Configuration" }, bar.Controls[0].Controls.OfType<NExpander>().Select(e => e.Text));
            }
        }

        private sealed class DiagnosticEvent : DataDiagnosticEventItem
        {
            public DiagnosticEvent(int entity, int minute)
            {
                EntityIdentifier = new LantariaEventEntityIdentifier(new Guid(entity, 0, 0, new byte[8]), 0, Guid.Empty);
                TimeStamp = new DateTime(2024, 1, 1, 10, minute, 0);
            }
        }

        private static Type StandardType(string name) => typeof(ServerProvider).Assembly.GetType(name, true);

        [Fact]
        public void EventsMonitorKeepsEventsOfTheSameTimeAndOlderOnesWhileItHasRoom()
        {
            var type = StandardType("ch.AlraBex.Launcher.Dialogs.EventsMonitor");
            var monitor = Activator.CreateInstance(type, new object[] { null });
            var notifications = new[] { new DiagnosticEvent(1, 5), new DiagnosticEvent(2, 5), new DiagnosticEvent(1, 3) }
                .Select(e => new EventItemNotification(new EventItemNotificationInformation(LantariaItemNotificationType.Addition), e)).ToList();

            type.GetMethod("OnLiveEventsReceived", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(monitor, new object[] { null, new LiveEventsReceivedEventArgs(Guid.Empty, notifications) });

            Assert.Equal(3, ((ILantariaEventItem[])type.GetProperty("EventItems").GetValue(monitor)).Length);
        }

        [Fact]
        public void DataRepositoriesUpdateWithNothingToUpdateCompletes()
        {
            var worker = (IDataRepositoryUpdateBackgroundWorker)Activator.CreateInstance(StandardType("RalvaNex.Gui.DataRepositoriesUpdateBackgroundWorker"));
            worker.GetType().GetMethod("SetDataRepositoriesBackgroundWorkers").Invoke(worker, new object[] { new IDataRepositoryUpdateBackgroundWorker[0] });
            CompletionProgressChangedEventArgs completion = null;
            worker.RunWorkerCompleted += (sender, e) => completion = e;

            worker.RunAsync().Wait();

            Assert.False(completion.Cancelled);
            Assert.False(worker.IsBusy);
        }

        [Fact]
        public void LogMessagesViewShowsTheTimeAndLevelIconOfAMessage()
        {
            var time = new DateTime(2024, 1, 1, 10, 30, 15);
            using (var view = (UserControl)Activator.CreateInstance(StandardType("ch.AlraBex.Lantaria.Client.SystemManager.Standard.Panes.Controls.LogMessagesView")))
            {
                view.GetType().GetMethod("RegisterLogMessage").Invoke(view, new object[] { new TechnicalLogMessageEventArgs(new NLog.LogEventInfo(NLog.LogLevel.Warn, "Host", "Disk full") { TimeStamp = time }) });

                var item = view.Controls.OfType<ListView>().Single().Items[0];
                Assert.Equal("Warn.ico", item.ImageKey);
                Assert.Equal(time, DateTime.Parse(item.SubItems[1].Text));
            }
        }
    }
}
