/*
 * Serves historical state items from an Hda repository. Live state groups and identifiers are not
 * supported, and every live member throws NotSupportedException. Like the data provider, it holds
 * the repository's states access only while connected: the recovery handler sets it and the loss
 * handler clears it, and the query methods check the connection before using it. States can be
 * fetched in one call, counted, tested for existence, streamed through the base class's
 * asynchronous reading, or pulled by the caller through a wrapping reader.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.DataInterfaces.States;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.States;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hda;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Hda
{
    internal sealed class HdaDataInterfaceStateProvider : HdaHistoricalItemProvider<ILantariaStateItem, IStatesReader>, IStatesProvider
    {
        private IStatesAccess _statesAccess;

        public event EventHandler<LiveStatesReceivedEventArgs> LiveStatesReceived;

        public bool AreLiveStatesSupported => false;

        public bool AreHistoricalStatesSupported => true;

        public HdaDataInterfaceStateProvider(HdaDataInterface hdaDataInterface) : base(hdaDataInterface)
        {
            // Runs the recovery handler at once when already connected, so _statesAccess is set
            // from the start.
            if (hdaDataInterface.IsConnected)
            {
                OnDataInterfaceConnectionRecovered(hdaDataInterface, EventArgs.Empty);
            }
        }

        public IEnumerable<ILantariaStateItem> GetStates(StatesFilter filter)
        {
            CheckIsConnected();
            // The using block disposes the reader as soon as GetItems returns, so this call leaves
            // no reader open.
            using (var reader = _statesAccess.GetReader(filter))
            {
                return GetItems(reader);
            }
        }

        public long GetStatesCount(StatesFilter filter, System.Threading.CancellationToken cancellationToken = default)
        {
            CheckIsConnected();
            // The cancellation token is passed through unchanged to the states access.
            return _statesAccess.GetStatesCount(filter, cancellationToken);
        }

        public bool HasStates(StatesFilter filter)
        {
            CheckIsConnected();
            return _statesAccess.HasStates(filter);
        }

        /// <summary>
        /// The async reader owns the reader and disposes it when the request completes or is
        /// cancelled.
        /// </summary>
        public void GetStatesAsync(Guid requestId, StatesFilter filter)
        {
            CheckIsConnected();
            GetItemsAsync(requestId, _statesAccess.GetReader(filter));
        }

        public IDataInterfaceStatesReader GetReader(StatesFilter filter)
        {
            // The returned wrapper is the caller's to dispose, and disposing it also disposes the
            // underlying states reader.
            return new HdaDataInterfaceState(_statesAccess.GetReader(filter));
        }

        public Guid AddLiveGroup()
        {
            // Each live-group and live-identifier member throws, in line with
            // AreLiveStatesSupported returning false.
            throw new NotSupportedException($"{nameof(AddLiveGroup)} not supported");
        }

        public bool ContainsLiveGroup(Guid groupId)
        {
            throw new NotSupportedException($"{nameof(ContainsLiveGroup)} not supported");
        }

        public void RemoveLiveGroup(Guid groupId)
        {
            throw new NotSupportedException($"{nameof(RemoveLiveGroup)} not supported");
        }

        public void ClearLiveGroups()
        {
            throw new NotSupportedException($"{nameof(ClearLiveGroups)} not supported");
        }

        public void AddLiveIdentifiers(Guid groupId, IEnumerable<ILantariaStateEntityIdentifier> identifiers)
        {
            throw new NotSupportedException($"{nameof(AddLiveIdentifiers)} not supported");
        }

        public bool ContainsLiveIdentifier(Guid groupId, ILantariaStateEntityIdentifier identifier)
        {
            throw new NotSupportedException($"{nameof(ContainsLiveIdentifier)} not supported");
        }

        public bool RemoveLiveIdentifiers(Guid groupId, IEnumerable<ILantariaStateEntityIdentifier> identifiers)
        {
            throw new NotSupportedException($"{nameof(RemoveLiveIdentifiers)} not supported");
        }

        public void ClearLiveIdentifiers(Guid groupId)
        {
            throw new NotSupportedException($"{nameof(ClearLiveIdentifiers)} not supported");
        }

        public IEnumerable<ILantariaStateEntityIdentifier> GetLiveIdentifiers(Guid groupId)
        {
            throw new NotSupportedException($"{nameof(GetLiveIdentifiers)} not supported");
        }

        public bool TryStartLiveGroup(Guid groupId, bool notifyCurrentStates)
        {
            throw new NotSupportedException($"{nameof(TryStartLiveGroup)} not supported");
        }

        public bool TryStopLiveGroup(Guid groupId)
        {
            throw new NotSupportedException($"{nameof(TryStopLiveGroup)} not supported");
        }

        protected override void OnDataInterfaceConnectionRecovered(IDataInterface sender, EventArgs args)
        {
            // Fetched before the base handler runs, so the field is in place while that handler
            // executes.
            _statesAccess = HdaDataInterface.DataRepository.StatesAccess;
            base.OnDataInterfaceConnectionRecovered(sender, args);
        }

        protected override void OnDataInterfaceConnectionLost(IDataInterface sender, EventArgs args)
        {
            // Here the base handler runs first and the field is cleared afterwards, the reverse of
            // the data provider's order.
            base.OnDataInterfaceConnectionLost(sender, args);
            _statesAccess = null;
        }

        protected override bool ReadItem(IStatesReader reader, out ILantariaStateItem item)
        {
            // Adapts IStatesReader.TryRead to the base class's per-item read hook.
            return reader.TryRead(out item);
        }
    }
}
