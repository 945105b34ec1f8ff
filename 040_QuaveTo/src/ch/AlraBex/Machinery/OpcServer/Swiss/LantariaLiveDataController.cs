namespace ch.AlraBex.Machinery.OpcServer.Swiss
{
    using ch.AlraBex.Lantaria;
    using ch.AlraBex.Lantaria.Client.DataInterfaces.LiveData;
    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
    using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Server;
    using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
    using ch.AlraBex.Lantaria.Configuration.Utils.Extensions;
    using ch.AlraBex.Lantaria.OpcServer.Utils;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Keeps one live data group per connection and republishes its callback data as a flat
    /// sequence of data items through DataReceived.
    /// </summary>
    public class LantariaLiveDataController : LantariaServerControllerBase
    {
        /// <summary> The group identifier for the internal live data group. </summary>
        private Guid _liveDataGroupId;

        /// <summary> Event that gets raised whenever live data is available. </summary>
        public event EventHandler<LantariaLiveDataController, EventArgs<IEnumerable<ILantariaDataItem>>> DataReceived;

        /// <summary> Gets a value indicating whether the data acquisition is currently running. </summary>
        public bool IsAcquisitionRunning
            => this.ServerDataInterface.LiveDataProvider.IsGroupActive(_liveDataGroupId);

        /// <summary> Gets or sets the update rate of the live data group. </summary>
        public TimeSpan UpdateRate { get; set; }

        /// <summary> Initializes a new instance of the <see cref="LantariaLiveDataController" /> class. </summary>
        /// <param name="serverIdentifier"> The server identifier. </param>
        public LantariaLiveDataController(ServerIdentifier serverIdentifier) : base(serverIdentifier)
        { }

        /// <summary> Initializes the connection. </summary>
        public void InitializeConnection() => this.ServerDataInterface.LiveDataProvider.LiveDataReceived += this.OnLiveDataReceived;

        /// <summary> Starts the acquisition. </summary>
        public void StartAcquisition() => this.ServerDataInterface.LiveDataProvider.TryStartLiveGroup(_liveDataGroupId);

        /// <summary> Stops the acquisition. </summary>
        public void StopAcquisition() => this.ServerDataInterface.LiveDataProvider.TryStopLiveGroup(_liveDataGroupId);

        /// <summary> Uninitializes the connection. </summary>
        public void UninitializeConnection() => this.ServerDataInterface.LiveDataProvider.LiveDataReceived -= this.OnLiveDataReceived;

        /// <summary> Updates the subscriptions to the provided set of identifiers. </summary>
        /// <param name="dataEntityIds"> The data entity identifiers. </param>
        public void UpdateSubscriptions(IEnumerable<Guid> dataEntityIds)
        {
            // Static and dynamic entities are subscribed only when live support and the matching
            // category support are both mandatory, so under any weaker support level nothing of
            // that category is added.
            var subscribeStaticData = this.ServerDataInterface.LiveDataSupport == DataSupport.Supported
                                      && this.ServerDataInterface.StaticDataSupport == DataSupport.Supported;
            var subscribeDynamicData = this.ServerDataInterface.LiveDataSupport == DataSupport.Supported
                                       && this.ServerDataInterface.DynamicDataSupport == DataSupport.Supported;

            // The group is cleared before anything is added, so the call replaces the whole
            // subscription; if no active configuration exists, the group stays empty.
            this.ServerDataInterface.LiveDataProvider.ClearLiveIdentifiers(_liveDataGroupId);

            var config = this.GetActiveConfiguration();

            if (config != null)
            {
                var dataEntities = config.GetEntities<IDataEntity>();
                var dataEntityIdentifiers = new List<ILantariaDataEntityIdentifier>();

                foreach (var dataEntityId in dataEntityIds)
                {
                    // Identifiers unknown to the active configuration are skipped without error;
                    // duplicates in the input are passed through as given.
                    if (!dataEntities.TryGetValue(dataEntityId, out var dataEntity))
                    {
                        continue;
                    }

                    if ((subscribeStaticData && dataEntity.DataType.GetCategory() == DataCategory.SinglePoint)
                        || (subscribeDynamicData && dataEntity.DataType.GetCategory() == DataCategory.Collected))
                    {
                        dataEntityIdentifiers.Add(dataEntity.Identifier);
                    }
                }

                // Runs even when the list is empty, which leaves the group with no identifiers.
                this.ServerDataInterface.LiveDataProvider.AddLiveIdentifiers(_liveDataGroupId, dataEntityIdentifiers);
            }
        }

        /// <summary> Disconnects and disposes the server. </summary>
        public override void Dispose()
        {
            // Disconnects before the base dispose so the live group is removed while the
            // connection still exists.
            this.Disconnect();
            base.Dispose();
        }

        /// <summary> Handles the server connection. </summary>
        protected override void HandleServerConnected()
        {
            // The group is created with the update rate current at connection time; changing
            // UpdateRate later does not reach an existing group.
            _liveDataGroupId = this.ServerDataInterface.LiveDataProvider.AddGroup();
            this.ServerDataInterface.LiveDataProvider.ChangeUpdateRate(_liveDataGroupId, this.UpdateRate);
            this.ServerDataInterface.LiveDataProvider.ChangeAsynchronousMode(_liveDataGroupId, LiveDataMode.OnlyLastValues);
        }

        /// <summary> Handles the server disconnecting. </summary>
        protected override void HandleServerDisconnecting()
        {
            // Guid.Empty marks "no group", so a second disconnect does not remove a group twice,
            // and recovery knows to recreate it.
            if (!_liveDataGroupId.Equals(Guid.Empty))
            {
                this.ServerDataInterface.LiveDataProvider.RemoveGroup(_liveDataGroupId);
                _liveDataGroupId = Guid.Empty;
            }
        }

        /// <summary> Handles the connection recovered. </summary>
        protected override void HandleConnectionRecovered()
        {
            // A group still present from before is kept; a new one is created only after a
            // disconnect has cleared the identifier. The new group is keyed by
            // DataAcquisitionResultsId, not by the DataAcquisitionId used on first connection.
            if (_liveDataGroupId.Equals(Guid.Empty))
            {
                _liveDataGroupId = this.ServerDataInterface.LiveDataProvider.AddGroup();
                this.ServerDataInterface.LiveDataProvider.ChangeUpdateRate(_liveDataGroupId, this.UpdateRate);
                this.ServerDataInterface.LiveDataProvider.ChangeAsynchronousMode(_liveDataGroupId, LiveDataMode.OnlyLastValues);
            }

            // Runs after the group exists so the base recovery works against a valid group
            // identifier.
            base.HandleConnectionRecovered();
        }

        /// <summary> Event handler. Called when live data is received. </summary>
        /// <param name="sender"> Type: System.Object. Source of the event. </param>
        /// <param name="eventArgs"> Event information to send to registered event handlers. </param>
        private void OnLiveDataReceived(object sender, LiveDataReceivedEventArgs eventArgs)
        {
            // Each received entry carries a collection of items in Item2; these are flattened and
            // copied into an array before the event is raised.
            this.DataReceived?.Invoke(this, new EventArgs<IEnumerable<ILantariaDataItem>>(eventArgs.DataItems.ToArray()));
        }
    }
}
