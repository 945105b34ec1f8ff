/*
 * Abstract configuration node for a hydro probe that ties together an input channel point, a
 * waveform data entity belonging to that channel, a pole gap group and a collection of hydro data
 * entities, and declares how they are persisted. Subclasses supply the machinery node, source
 * entities, parent and processing block. Assigning the input channel moves the point's machinery
 * association to this probe's machinery node. Changes to the waveform or entity collection push
 * the current waveform into each shape entity. RemoveReference, CopyFrom and ValidateNode keep
 * these links consistent when referenced nodes are deleted, cloned or checked.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Configuration.Hydro.Configuration.Validation;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Hydro
{
    public abstract class OldHydroProbeBase : ConfigurationNode, IHydroProbeBase, IPoleGapGroupOwner, IHydroDataEntityParent
    {
        #region Fields

        /// <summary>
        /// Held in a plain field rather than through GetValue/SetValue like the other stored
        /// properties, so assigning it does not pass through HandleAfterNewValueSet.
        /// </summary>
        private IPoint _inputChannel;
        /// <summary>
        /// Cache filled only by the SensorLocation getter and never reset here, so once set it
        /// keeps the first angle even if the input channel or waveform later changes.
        /// </summary>
        private AngleValue _sensorLocation;

        /// <summary>
        /// Stored through GetValue/SetValue; both constructors assign a fresh empty collection, but
        /// the getters below still guard against null.
        /// </summary>
        public ItemCollection<HydroDataEntity> HydroDataEntities
        {
            get { return GetValue<ItemCollection<HydroDataEntity>>(); }
            set { SetValue(value, nameof(HydroDataEntities)); }
        }

        #endregion

        #region Persistence

        /// <summary>
        /// Persistence layout under the element name "HydroProbe", chained to the base node
        /// definition; collection entries are restored one at a time through Add and removed
        /// through Remove rather than by replacing the collection.
        /// </summary>
        public new static readonly PersistedElementDefinition<OldHydroProbeBase> PersistanceDefinition =
            new PersistedElementDefinition<OldHydroProbeBase>(
                "HydroProbe",
                new IPropertyDefinition<OldHydroProbeBase>[]
                {
                    new ObjectDefinition<OldHydroProbeBase, IPoint>(nameof(InputChannel),
                        n => n.InputChannel, (n, v) => n.InputChannel = v, false),
                    new CollectionDefinition<OldHydroProbeBase, HydroDataEntity>(nameof(HydroDataEntities),
                        n => n.HydroDataEntities, (n, v) => n.HydroDataEntities.Add(v), (n, v) => n.HydroDataEntities.Remove(v), true),
                    new ObjectDefinition<OldHydroProbeBase, IWaveformDataEntity>(nameof(Waveform),
                        n => n.Waveform, (n, v) => n.Waveform = v, false),
                    new ObjectDefinition<OldHydroProbeBase, HydroPoleGapGroup>(nameof(PoleGapGroup),
                        n => n.PoleGapGroup, (n, v) => n.PoleGapGroup = v, true)
                },
                ConfigurationNode.PersistanceDefinition,
                null);

        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }
        #endregion
        
        #region Other properties

        public abstract MachineryConfigurationNode MachineryNode { get; }
        
        public abstract IEnumerable<ILantariaEntity> SourcesEntities { get; }
        
        public IPoint InputChannel
        {
            get { return _inputChannel; }
            set
            {
                // Detach the outgoing point first so a point dropped from this probe no longer
                // refers to this probe's machinery node.
                if (_inputChannel != null)
                {
                    _inputChannel.AssociatedMachineryNode = null;
                }

                _inputChannel = value;

                // If no machinery node is known yet, the association is made later when
                // HandleAfterNewValueSet sees MachineryNode change.
                if (_inputChannel != null && MachineryNode != null)
                {
                    _inputChannel.AssociatedMachineryNode = MachineryNode;
                }
            }
        }

        /// <summary>
        /// Exposes the protected NodeType publicly.
        /// </summary>
        public ConfigurationNodeType InnerNodeType
        {
            get { return NodeType; }
        }

        protected override ConfigurationNodeType NodeType
        {
            get { return HydroConfigurationNodeTypeProvider.ProbeBase; }
        }

        public IPoint Point
        {
            get { return Waveform?.Point; }
        }
        
        public int PointCount
        {
            // Zero when there is no valid waveform.
            get { return Waveform?.PointCount ?? 0; }
        }

        public AngleValue SensorLocation
        {
            get
            {
                // Computed only when the point is an ISinglePoint; for any other point the result
                // stays null and is re-evaluated on every read.
                if (_sensorLocation == null)
                {
                    if (Point is ISinglePoint singlePoint)
                    {
                        _sensorLocation = singlePoint.Angle;
                    }
                }
            
                return _sensorLocation;
            }
        }
        
        public IWaveformDataEntity Waveform
        {
            get
            {
                // The stored waveform is returned only while it is one of the current input
                // channel's waveform entities. Example: waveform W is stored, then InputChannel is
                // switched to a point whose entities do not include W; this getter now returns
                // null although W is still stored, and validation reports the waveform as not set.
                var waveform = GetValue<IWaveformDataEntity>();

                if (waveform != null && _inputChannel != null)
                {
                    var entitiesByPoint = _inputChannel.GetEntities<IWaveformDataEntity>();

                    if (entitiesByPoint.Values.Contains(waveform))
                    {
                        return waveform;
                    }
                }

                return null;
            }
            set { SetValue(value); }
        }

        public ItemCollection<HydroDataEntity> Items
        {
            get { return HydroDataEntities; }
        }

        public int SortIndex
        {
            // Constant; every probe sorts at the same position.
            get { return 0; }
        }

        public override bool IsHierarchicalEndPoint
        {
            get { return true; }
        }

        public override bool IsActive
        {
            get
            {
                // A missing input channel does not make the probe inactive; validation reports
                // that case as an activation error instead.
                return base.IsActive
                    && (InputChannel == null || InputChannel.IsActive);
            }
        }

        /// <summary>
        /// SingleOrDefault returns null when there is no shape entity and throws when the
        /// collection holds more than one.
        /// </summary>
        [DependsOnProperty(nameof(HydroDataEntities))]
        public HydroShapeDataEntity HydroShapeDataEntity
        {
            get { return HydroDataEntities.OfType<HydroShapeDataEntity>().SingleOrDefault(); }
        }
        
        public HydroPoleGapGroup PoleGapGroup
        {
            get { return GetValue<HydroPoleGapGroup>(); }
            set { SetValue(value); }
        }
        #endregion
        
        #region Constructors
        protected OldHydroProbeBase()
        {
            HydroDataEntities = new ItemCollection<HydroDataEntity>();
        }

        protected OldHydroProbeBase(Guid id) : base(id)
        {
            HydroDataEntities = new ItemCollection<HydroDataEntity>();
        }
        #endregion constructors
        
        #region Methods
        
        /// <summary>
        /// Adds matching entities keyed by Id into the caller's dictionary; Dictionary.Add throws
        /// if an Id is already present, so callers must not pass a dictionary that already holds
        /// these entities.
        /// </summary>
        public virtual void GetEntities<T>(Dictionary<Guid, T> entities) where T : class, IDataEntity
        {
            if (HydroDataEntities != null)
            {
                foreach (var t in HydroDataEntities.OfType<T>())
                {
                    entities.Add(t.Id, t);
                }
            }
        }
        
        IEnumerable<HydroDataEntity> IHydroProbeBase.GetProbeEntities()
        {
            return HydroDataEntities;
        }

        public IScalarDataEntity GetSpeedReference()
        {
            // Null when there is no valid waveform, as defined by the Waveform getter.
            return Waveform != null ? HydroAdapter.GetSpeedReference(Waveform) : null;
        }

        public ISamplingSettings GetSamplingSettings()
        {
            return Waveform?.Sampling;
        }

        public PhysicalValue GetSamplingDuration()
        {
            return Waveform?.SamplingDuration;
        }

        public abstract HydroProcessingBlockBase GetProcessingBlock();

        public abstract void RemoveReference(HydroPoleGapGroupPoleDataEntity dateEntity);
        
        /// <summary>
        /// The branches are exclusive and tested in order; only removing a data entity records this
        /// node in modifiedObjects, added at most once. Removing the input channel also clears the
        /// waveform, since a waveform is only valid for its channel. The base handling runs in
        /// every case.
        /// </summary>
        public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
        {
            if (objToRemove is HydroDataEntity hydroDataEntity &&
                HydroDataEntities != null &&
                HydroDataEntities.Contains(hydroDataEntity))
            {
                HydroDataEntities.Remove(hydroDataEntity);
                if (!modifiedObjects.Contains(this))
                {
                    modifiedObjects.Add(this);
                }
            }
            else if (Waveform != null && objToRemove is IWaveformDataEntity && Waveform.Equals(objToRemove))
            {
                Waveform = null;
            }
            else if (InputChannel != null && objToRemove is IPoint && InputChannel.Equals(objToRemove))
            {
                InputChannel = null;
                Waveform = null;
            }

            base.RemoveReference(objToRemove, modifiedObjects);
        }

        public abstract override IConfigurationNode GetParent(ConfigurationView view);

        public override string GetName(ConfigurationView configurationView)
        {
            // The hardware view shows the probe's own Name; every other view shows the channel's
            // point name when a channel is assigned.
            if (!Equals(configurationView, ConfigurationView.Hardware) && InputChannel != null) // We need to know it the view of who is calling it is hardware. If it's not hardware, then return InputChannel name
            {
                return InputChannel.PointName;
            }
            return Name;
        }

        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            // Base copy first, then the probe's own links; each data entity is cloned through the
            // clone manager.
            base.CopyFrom(sourceNode, cloneManager);

            if (sourceNode is OldHydroProbeBase hydroProbe)
            {
                foreach (var dataEntity in hydroProbe.HydroDataEntities)
                {
                    HydroDataEntities.Add(cloneManager.GetClone(dataEntity));
                }
                // When the clone originates from a Probe node, the copy starts without input
                // channel and waveform.
                if (!cloneManager.Origin.Is(HydroConfigurationNodeTypeProvider.Probe))
                {
                    if (hydroProbe._inputChannel != null)
                    {
                        // Assigned to the field directly, bypassing the InputChannel setter, so
                        // the clone's point gets no machinery association here. It is set before
                        // the waveform so the clone's Waveform getter can find the waveform among
                        // this channel's entities.
                        _inputChannel = cloneManager.GetClone(hydroProbe._inputChannel);
                    }

                    // Uses the source's filtered getter, so a stored waveform that does not belong
                    // to the source's channel is not copied.
                    if (hydroProbe.Waveform != null)
                    {
                        Waveform = cloneManager.GetClone(hydroProbe.Waveform);
                    }
                }
                
                IsDisabled = hydroProbe.IsDisabled;
            }
        }

        protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
        {
            // Base handling first; a change of either the entity collection or the waveform
            // reapplies the waveform to the shape entities, so newly added shape entities receive
            // it too.
            base.HandleAfterNewValueSet(propertyName, previousValue, newValue);
            switch (propertyName)
            {
                case nameof(HydroDataEntities):
                case nameof(Waveform):
                    if (Waveform != null)
                    {
                        SetWaveFormToSubEntities(Waveform);
                    }
                    break;
                case nameof(MachineryNode):
                    // A machinery node that becomes null does not clear the existing association.
                    if (_inputChannel != null && MachineryNode != null)
                    {
                        _inputChannel.AssociatedMachineryNode = MachineryNode;
                    }
                    break;
            }
        }

        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);

            // Checks are nested: waveform checks run only with a channel, and the waveform's
            // active state and speed reference only with a valid waveform. A missing channel,
            // waveform or speed reference is an activation error; a disabled channel or waveform
            // is only a warning.
            this.ValidateProperty(n => n.InputChannel,
                ValidationResultLevel.ActivationError, HydroValidationResultMessageProvider.ProbeInputChannelNotSet,
                nameof(InputChannel), Singleton<NotNullValidator<OldHydroProbeBase, IPoint>>.Instance, results);

            if (InputChannel != null)
            {
                this.ValidateProperty(r => r.InputChannel.IsActive,
                    ValidationResultLevel.Warning,
                    HydroValidationResultMessageProvider.ProbeInputChannelDisabled,
                    nameof(InputChannel),
                    new EquatableValidator<OldHydroProbeBase, bool>(true),
                    results);

                this.ValidateProperty(n => n.Waveform,
                ValidationResultLevel.ActivationError, HydroValidationResultMessageProvider.ProbeWaveformNotSet,
                nameof(Waveform), Singleton<NotNullValidator<OldHydroProbeBase, IWaveformDataEntity>>.Instance, results);

                if (Waveform != null)
                {
                    this.ValidateProperty(r => r.Waveform.IsActive,
                           ValidationResultLevel.Warning,
                           HydroValidationResultMessageProvider.ProbeWaveformDisabled,
                           nameof(Waveform),
                           new EquatableValidator<OldHydroProbeBase, bool>(true),
                           results);

                    this.ValidateProperty(n => n.Waveform.SpeedReference,
                        ValidationResultLevel.ActivationError, HydroValidationResultMessageProvider.ProbeWaveformSpeedNotSet,
                        nameof(Waveform), Singleton<NotNullValidator<OldHydroProbeBase, IScalarDataEntity>>.Instance, results);
                }
            }
        }

        protected override void GetChildren(List<IConfigurationNode> children)
        {
            // Only the data entities are children; the channel, waveform and pole gap group are
            // referenced, not contained.
            if (HydroDataEntities != null)
            {
                foreach (var child in HydroDataEntities)
                {
                    children.Add(child);
                }
            }
        }

        /// <summary>
        /// Sets the waveform as the typed source on each shape entity in the collection; other
        /// entity types are left unchanged.
        /// </summary>
        private void SetWaveFormToSubEntities(IWaveformDataEntity value)
        {
            if (HydroDataEntities != null)
            {
                foreach (var child in HydroDataEntities.OfType<HydroShapeDataEntity>())
                {
                    child.TypedSourceDataEntity = value;
                }
            }
        }
        #endregion

    }
}
