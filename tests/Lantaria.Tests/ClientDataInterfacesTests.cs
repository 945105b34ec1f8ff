using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;
using ch.AlraBex.Lantaria.Client.DataInterfaces.HistoricalData;
using ch.AlraBex.Lantaria.Client.DataInterfaces.LiveData;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Connectivity;
using Xunit;

namespace Lantaria.Tests
{
    public class ClientDataInterfacesTests
    {
        [Fact]
        public void NodeOfAnUnregisteredTypeHasNoDeviceTypeInformation()
        {
            Assert.Null(GenericDeviceTypeInformationProvider.Instance.GetDeviceTypeInformation(new Node(Guid.NewGuid())));
        }

        [Fact]
        public void HistoricalRequestFinishesWhenOneOfTwoProvidersFails()
        {
            var facade = new HistoricalDataFacade(new ConfigurationFacade());
            var add = typeof(HistoricalDataFacade).GetMethod("AddHistoricalDataProvider", BindingFlags.NonPublic | BindingFlags.Instance);
            add.Invoke(facade, new object[] { new DevicesDataInterfaceIdentifier(Array.Empty<IDeviceSubDataInterfaceIdentifier>()), new HistoricalDataProvider(false) });
            add.Invoke(facade, new object[] { new DevicesDataInterfaceIdentifier(Array.Empty<IDeviceSubDataInterfaceIdentifier>()), new HistoricalDataProvider(true) });
            var requestId = Guid.NewGuid();
            var finished = new ManualResetEventSlim();
            facade.RequestLoadingFinished += (sender, args) => { if (args.RequestId == requestId) finished.Set(); };

            Task.Run(() => facade.GetData(requestId, new DataFilter(), (id, items) => { }));

            Assert.True(finished.Wait(TimeSpan.FromSeconds(10)));
        }

        [Fact]
        public void LiveDataOfOneGroupReachesOnlyThatGroupsCallback()
        {
            var facade = new LiveDataFacade(new ConfigurationFacade());
            var provider = new LiveDataProvider();
            var add = typeof(LiveDataFacade).GetMethod("AddLiveDataProvider", BindingFlags.NonPublic | BindingFlags.Instance);
            add.Invoke(facade, new object[] { new DevicesDataInterfaceIdentifier(Array.Empty<IDeviceSubDataInterfaceIdentifier>()), provider });
            var first = facade.AddNewGroup();
            var second = facade.AddNewGroup();
            var firstCalls = 0;
            var secondCalls = 0;
            first.Start(items => firstCalls++);
            second.Start(items => secondCalls++);

            provider.Raise(provider.Groups[0]);

            Assert.Equal(1, firstCalls);
            Assert.Equal(0, secondCalls);
        }

        private sealed class LiveDataProvider : ILiveDataProvider
        {
            public readonly List<Guid> Groups = new List<Guid>();
            public event EventHandler<LiveDataReceivedEventArgs> LiveDataReceived;
            public event EventHandler<EventArgs<ConnectedObjectConnectionState>> ConnectionStatusChanged { add { } remove { } }
            public ConnectedObjectConnectionState ConnectionState => ConnectedObjectConnectionState.Connected;
            public Type ProviderType => GetType();
            public bool IsConnected => true;
            public IEnumerable<ILantariaDataEntityIdentifier> Identifiers => Array.Empty<ILantariaDataEntityIdentifier>();
            public int GroupCount => Groups.Count;
            public Guid AddGroup() { var id = Guid.NewGuid(); Groups.Add(id); return id; }
            public bool ContainsGroup(Guid groupId) => Groups.Contains(groupId);
            public void RemoveGroup(Guid groupId) => Groups.Remove(groupId);
            public void Clear() => Groups.Clear();
            public bool IsGroupActive(Guid groupId) => true;
            public void AddLiveIdentifiers(Guid groupId, IEnumerable<ILantariaDataEntityIdentifier> identifiers) { }
            public void RemoveLiveIdentifiers(Guid groupId, IEnumerable<ILantariaDataEntityIdentifier> identifiers) { }
            public void ClearLiveIdentifiers(Guid groupId) { }
            public ILantariaDataEntityIdentifier[] GetLiveIdentifiers(Guid groupId) => Array.Empty<ILantariaDataEntityIdentifier>();
            public void ChangeUpdateRate(Guid groupId, TimeSpan rate) { }
            public void ChangeAsynchronousMode(Guid groupId, LiveDataMode asynchronousMode) { }
            public bool TryStartLiveGroup(Guid localId) => true;
            public bool TryStopLiveGroup(Guid groupId) => true;
            public void Raise(Guid groupId) => LiveDataReceived?.Invoke(this, new LiveDataReceivedEventArgs(groupId, Array.Empty<ILantariaDataItem>()));
        }

        private sealed class Node : INetworkNode, INetworkNodeIdentifier
        {
            public Node(Guid type) { NetworkNodeType = type; }
            public event EventHandler ServiceAvailabilityChanged { add { } remove { } }
            public string NodeName => "Node";
            public string SerialNumber => "1";
            public Guid NetworkNodeType { get; }
            public INetworkNodeIdentifier Identifier => this;
            public IEnumerable<INetworkNodeService> NetworkNodeServices => Array.Empty<INetworkNodeService>();
            public void AddService(INetworkService service) { }
            public void RemoveService(INetworkService service) { }
            public bool Equals(INetworkNode other) => ReferenceEquals(this, other);
        }

        private sealed class HistoricalDataProvider : IHistoricalDataProvider
        {
            private readonly bool _answers;
            public HistoricalDataProvider(bool answers) { _answers = answers; }
            public event EventHandler<HistoricalItemReceivedEventArgs<ILantariaDataItem>> HistoricalItemReceived;
            public event EventHandler<EventArgs<ConnectedObjectConnectionState>> ConnectionStatusChanged { add { } remove { } }
            public ConnectedObjectConnectionState ConnectionState => ConnectedObjectConnectionState.Connected;
            public Type ProviderType => GetType();
            public bool IsConnected => true;
            public bool SupportDataAvailabilityRequests => false;
            public bool SupportReaderRequests => false;
            public IEnumerable<DataAvailabilityInfo> GetDataAvailability(DataFilter dataFilter) => null;
            public bool TryGetDataRange(out TimeRange dataRange) { dataRange = null; return false; }
            public void CancelRequest(Guid requestId) { }
            public long GetDataCount(DataFilter dataFilter) => 0;
            public ILantariaDataReader GetDataReader(DataFilter filter, bool headerOnly) => null;
            public Guid OpenReader(DataFilter filter) => Guid.Empty;
            public bool TryReadData(Guid readerId, int numberOfItemsToRead, out IEnumerable<ILantariaDataItem> dataItems) { dataItems = null; return false; }
            public void CloseItemReader(Guid readerId) { }

            public void GetData(Guid requestId, DataFilter dataFilter)
            {
                if (!_answers)
                    throw new InvalidOperationException();
                HistoricalItemReceived?.Invoke(this, new HistoricalItemReceivedEventArgs<ILantariaDataItem>(requestId, Array.Empty<ILantariaDataItem>(), null, DataPacketIdentifier.LastPacket, 1));
            }
        }
    }
}
