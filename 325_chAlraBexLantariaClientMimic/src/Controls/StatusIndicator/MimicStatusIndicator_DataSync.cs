using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Mimic.Common;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Base;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;

namespace ch.AlraBex.Lantaria.Client.Mimic.Controls.StatusIndicator
{
    partial class MimicStatusIndicator
    {
        #region Fields
        private readonly object _lastIdsByLevelLock = new object();

        private System.Windows.Forms.Timer _refreshTimer;

        private Dictionary<MimicSeverityLevel, List<Guid>> _lastIdsByLevel;
        private IDataEntity[] _dataEntities;

        private bool _isRefreshing;
        #endregion

        #region Properties
        /// <summary>
        /// Gets whether this component is running.
        /// </summary>
        public bool IsRunning { get; private set; }

        /// <summary>
        /// Gets the associated data entities of this component.
        /// These might be null when the indicator is not associated with any data entity.
        /// </summary>
        public IEnumerable<IDataEntity> DataEntities
        {
            get
            {
                // Resolved lazily and cached; HandleConfigurationNodesChanged rebuilds the cache
                // when the binding changes. Without a node it is an empty array, not null.
                _dataEntities ??= GetDataEntities().ToArray();

                return _dataEntities;
            }
        }
        #endregion

        #region IMimicRuntimeComponent Implementation
        public void Start(MimicRuntimeContext context)
        {
            // An empty item list seeds the level map from entity states alone, so disabled and
            // faulty entities count before any data arrives and ReceiveEvents has a map to update.
            CalculateSeverityLevel(new ILantariaScalarDataItem[] { });

            IsRunning = true;

            _refreshTimer = new System.Windows.Forms.Timer();
            _refreshTimer.Tick += RefreshTimerTick;
            // The counts are pushed to the model at the GUI update rate, not every time an event
            // arrives.
            _refreshTimer.Interval = context.GuiUpdateRateInMs;
            _refreshTimer.Start();
        }

        public void Stop()
        {
            IsRunning = false;
            if (_refreshTimer != null)
            {
                _refreshTimer.Stop();
                _refreshTimer.Tick -= RefreshTimerTick;
                _refreshTimer = null;
            }
        }

        public bool ReceiveLiveData(IEnumerable<ILantariaDataItem> data, DateTime sendingTime)
        {
            return false;
        }
        
        /// <summary>
        /// Recursively goes through all children of all levels
        /// </summary>
        /// <param name="node">The parent node and the starting point.</param>
        /// <returns>List of all children.</returns>
        public List<IConfigurationNode> RecursivelyGetChildren(IConfigurationNode node)
        {
            // Create list of children of current level
            IReadOnlyList<IConfigurationNode> result = node.GetChildren().ToList();

            // The direct children come first, followed by the descendants of each child in turn,
            // depth first.
            List<IConfigurationNode> r = new List<IConfigurationNode>(result);

            foreach (var child in result)
            {
                // Returns everything on lower levels
                r.AddRange(RecursivelyGetChildren(child));
            }

            return r;
        }

        /// <summary>
        /// Calculates the severity level of the status indicator based on the current static data items and the
        /// existence of faulty speed references on its associated data entities.
        /// </summary>
        /// <param name="staticDataItems">Static data items to check for a severity level.</param>
        public void SynchronizeFromData(IEnumerable<ILantariaStaticDataItem> staticDataItems)
        {
            CalculateSeverityLevel(staticDataItems);
        }
        
        /// <summary>
        /// Updates the last event item severity state based on the received events.
        /// </summary>
        /// <param name="eventItems">Event items to process for updating states.</param>
        public void ReceiveEvents(IEnumerable<ILantariaEventItem> eventItems)
        {
            lock (_lastIdsByLevelLock)
            {
                // Events that arrive before the first calculation are dropped, because there are
                // no lists to move IDs between yet.
                if (_lastIdsByLevel == null)
                {
                    return;
                }

                foreach (var eventItem in eventItems.OfType<LantariaAlarmEventItem>()
                                                    .Where(i => DataEntities.Contains(i.Configuration.ConfigurationNode
                                                                                       .DataEntity)))
                {
                    var previousSeverity = MimicHelper.SeverityLevelToMimicLevel(eventItem.SeverityFrom);
                    var newSeverity = MimicHelper.SeverityLevelToMimicLevel(eventItem.SeverityTo);
                    var id = eventItem.Configuration.ConfigurationNode.DataEntity.Id;

                    // An entity moves from its previous list to its new one. Remove does nothing
                    // when the ID is not in the old list, and Add does not check for duplicates.
                    _lastIdsByLevel[previousSeverity].Remove(id);
                    _lastIdsByLevel[newSeverity].Add(id);
                }
            }
        }
        #endregion

        protected override void HandleConfigurationNodesChanged()
        {
            // Rebuilt eagerly so that the cache never stays bound to the previous node; the button
            // texts go back to the default until new counts arrive.
            _dataEntities = GetDataEntities().ToArray();
            InitializeButtonsWithDefaultText();
        }

        /// <summary>
        /// Gets data entities that are currently associated with this component.
        /// </summary>
        /// <returns>List of data entities corresponding to the active configuration nodes.</returns>
        private IEnumerable<IDataEntity> GetDataEntities()
        {
            var node = ConfigurationNodes.FirstOrDefault();

            if (node == null)
            {
                return new IDataEntity[] { };
            }

            if (node is IDevice device)
            {
                return device.GetEntities<IDataEntity>().Values
                             .Where(i => i.DataDomain == DataDomain.Machine)
                             .ToArray();
            }
            
            if (node is MachineTrain machineTrain)
            {
                // A data entity shared by several points of the train is counted only once.
                return machineTrain.GetAssociatedPoints(FacilityPointFilter.Local | FacilityPointFilter.Down).Values
                    .SelectMany(point => point.GetEntities<IDataEntity>().Values
                        .Where(i => i.DataDomain == DataDomain.Machine)
                        )
                    .Distinct()
                    .ToArray();
            }

            return new List<IDataEntity>();
        }

        /// <summary>
        /// Calculates the severity level based on actual ID lists and the faults of the speed references on the data entities.
        /// </summary>
        private void CalculateSeverityLevel(IEnumerable<ILantariaStaticDataItem> staticDataItems)
        {
            // A fresh map with an empty list for every level is built and then swapped in under
            // the lock, so readers never see it half filled.
            var newLastIdsByLevel = new Dictionary<MimicSeverityLevel, List<Guid>>();

            foreach (MimicSeverityLevel level in Enum.GetValues(typeof(MimicSeverityLevel)))
            {
                newLastIdsByLevel.Add(level, new List<Guid>());
            }

            if (DataEntities != null && DataEntities.Any())
            {
                // before filling the dictionary based on received data, inactive data entities are disabled
                // and active ones without speed reference are faulty
                foreach (var dataEntity in DataEntities)
                {
                    // An inactive entity is always counted as disabled, even when it has no speed
                    // reference.
                    if (dataEntity.ActivationState != ActivationState.Active)
                    {
                        newLastIdsByLevel[MimicSeverityLevel.Disabled].Add(dataEntity.Id);
                    }
                    else if (dataEntity.SpeedReference == null)
                    {
                        newLastIdsByLevel[MimicSeverityLevel.FaultySpeed].Add(dataEntity.Id);
                    }
                }

                // fill the dictionary for all other items, where received data items are present
                foreach (var staticItem in staticDataItems
                    .Where(i => DataEntities.Contains(i.Configuration)))
                {
                    // Static data items can add an ID that is already counted as disabled or
                    // faulty, so one entity can appear under more than one level.
                    var level = MimicHelper.SeverityLevelToMimicLevel(staticItem.SeverityLevel);
                    newLastIdsByLevel[level].Add(staticItem.EntityIdentifier.Id);
                }
            }

            lock (_lastIdsByLevelLock)
            {
                _lastIdsByLevel = newLastIdsByLevel;
            }
        }

        private void RefreshTimerTick(object sender, System.EventArgs e)
        {
            // Guards against a new tick starting while the previous one is still being handled.
            if (_isRefreshing)
            {
                return;
            }

            _isRefreshing = true;
            try
            {
                // avoid condition race between tick event handling and any onevents/ondata calls
                lock (_lastIdsByLevelLock)
                {
                    _model.Counts = _lastIdsByLevel?.ToDictionary(p => p.Key, p => new List<Guid>(p.Value));
                }
            }
            finally
            {
                _isRefreshing = false;
            }
        }
    }
}
