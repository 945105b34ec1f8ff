/*
 * Models a configured orbit plot as a pair of X and Y waveform data entities that belong to an XMC
 * dual-shaft relative processing block, and adds three small scalar components that read
 * amplitude, frequency and phase out of XMC phasor data items. Most orbit properties are derived:
 * quantity, sampling and display limits are read through the parent dual-shaft block's X or Y
 * processing block, while measurement mode, update rate and activation state are combined from the
 * two waveforms. Persistence stores only the sort index and the two waveform references, and the
 * parent block reference is resolved by property name. Cloning, reference removal and
 * linked-entity lookup all treat the two waveforms as this entity's sources.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.MetaData;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.Data.Xmc;
using ch.AlraBex.Lantaria.Model;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
    /// <summary>
    /// Represents an orbit plot data entity.
    /// </summary>
    public class XmcOrbitDataEntity : XmcDataEntity, IXmcDualShaftRelativeDataEntity, IUnfilteredOrbitDataEntity
    {
        /// <summary>
        /// Persistance definition of this object. Contains mappings between database columns/tables and definition of the object.
        /// </summary>
        public static readonly PersistedElementDefinition<XmcOrbitDataEntity> PersistanceDefinition
            = new PersistedElementDefinition<XmcOrbitDataEntity>(
                "e415004a-43f4-4752-9a3f-c6f72dd11bad",
                new IPropertyDefinition<XmcOrbitDataEntity>[]
                    {
                        new ObjectDefinition<XmcOrbitDataEntity, int>(
                            Lantaria.Persistance.Definitions.PropertyNames.SortIndex, 
                            orb => orb.SortIndex, 
                            (orb, v) => orb.SortIndex = v, 
                            true
                            ),
                        new ObjectDefinition<XmcOrbitDataEntity, XmcWaveformDataEntity>(
                            Lantaria.Persistance.Definitions.PropertyNames.XWaveform,
                            orb => orb.XWaveform,
                            (orb, v) => orb.XWaveform = v,
                            false
                            ),
                        new ObjectDefinition<XmcOrbitDataEntity, XmcWaveformDataEntity>(
                            Lantaria.Persistance.Definitions.PropertyNames.YWaveform,
                            orb => orb.YWaveform,
                            (orb, v) => orb.YWaveform = v,
                            false
                            )
                    },
                id => new XmcOrbitDataEntity(id),
                XmcDataEntity.PersistanceDefinition
                );


        /// <summary>
        /// Identifies this node as the XMC orbit entity type in the configuration tree.
        /// </summary>
        protected override ConfigurationNodeType NodeType
        {
            get
            {
                return XmcConfigurationNodeTypeProvider.XmcOrbitDataEntity;
            }
        }
     
        /// <summary>
        /// Gets the element definition.
        /// </summary>
        public override Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition
        {
            get
            {
                return XmcOrbitDataEntity.PersistanceDefinition;
            }
        }

        /// <summary>
        /// Gets or sets the sort index of the orbit data entity within the owning XMC processing block.
        /// </summary>
        /// <remarks>This property supports automatic naming.</remarks>
        public int SortIndex { get; set; }

        /// <summary>
        /// Gets the data type of the data channel.
        /// </summary>
        /// <value>The data type.</value>
        public override DataType DataType
        {
            get
            {
                return DataType.Orbit;
            }
        }

        /// <summary>
        /// Gets the parent dual-shaft relative processing block this data entity belongs to.
        /// </summary>
        [Lantaria.DependsOnProperty("Parent")]
        public XmcDualShaftRelativeProcessingBlock DualShaftRelativeProcessingBlock
        {
            get
            {
                // Resolved by property name through the base value store and recalculated when
                // Parent changes; it can be null, so every caller in this class checks it before
                // use.
                return this.GetValue<XmcDualShaftRelativeProcessingBlock>("DualShaftRelativeProcessingBlock");
            }
        }

        public override XmcMeasurementMode MeasurementMode
        {
            get
            {
                // Reports Unknown unless both waveforms exist and agree; for example, an orbit
                // with X set and Y still null yields Unknown even though X has a mode.
                if ((this.XWaveform == null) || (this.YWaveform == null)
                    || (this.XWaveform.MeasurementMode != this.YWaveform.MeasurementMode))
                {
                    return XmcMeasurementMode.Unknown;
                }
                else
                {
                    return this.XWaveform.MeasurementMode;
                }
            }
        }

        /// <summary>
        /// Gets the activation state of this orbit data entity.
        /// </summary>
        public override ActivationState ActivationState
        {
            get
            {
                // Combines this entity's own disabled flag with the state of the parent and of
                // both waveforms, so a missing or inactive waveform can affect the orbit's state.
                return ConfigurationNode.DetermineActivationState(this.IsDisabled, this.Parent, this.XWaveform, this.YWaveform);
            }
        }

        public override Lantaria.PhysicalQuantity PhysicalQuantity
        {
            get
            {
                Lantaria.PhysicalQuantity q = null;
                // Prefers the X processing block and falls back to Y only when X is absent; the
                // result is null when there is no parent block or neither side is assigned.
                if (this.DualShaftRelativeProcessingBlock != null)
                {
                    if (this.DualShaftRelativeProcessingBlock.XProcessingBlock != null)
                    {
                        q = this.DualShaftRelativeProcessingBlock.XProcessingBlock.GetTimeDomainPhysicalQuantity();
                    }
                    else if (this.DualShaftRelativeProcessingBlock.YProcessingBlock != null)
                    {
                        q = this.DualShaftRelativeProcessingBlock.YProcessingBlock.GetTimeDomainPhysicalQuantity();
                    }
                }
                return q;
            }
        }

        public override Lantaria.Rectifier MeasuredDataRectifier
        {
            get
            {
                // An orbit reports no rectifier for its measured data.
                return null;
            }
        }

        public ISamplingSettings Sampling
        {
            get
            {
                ISamplingSettings sampling = null;
                // Uses the same X-first, then Y fallback as PhysicalQuantity, so both values come
                // from one block when X exists.
                if (this.DualShaftRelativeProcessingBlock != null)
                {
                    if (this.DualShaftRelativeProcessingBlock.XProcessingBlock != null)
                    {
                        sampling = this.DualShaftRelativeProcessingBlock.XProcessingBlock.SamplingSettings;
                    }
                    else if (this.DualShaftRelativeProcessingBlock.YProcessingBlock != null)
                    {
                        sampling = this.DualShaftRelativeProcessingBlock.YProcessingBlock.SamplingSettings;
                    }
                }
                return sampling;
            }
        }

        /// <summary>
        /// A missing X waveform is an activation error; only X carries the orbit waveform size
        /// check, while the processing block check shares its identifier with the one on YWaveform.
        /// </summary>
        [Lantaria.Common.Configuration.Validation.Attributes.NotNullValidation("DE4EFF83-929D-4576-907B-5DD3CF84FBC7", Lantaria.Common.Configuration.Validation.ValidationResultLevel.ActivationError)]
        [Configuration.Validation.OrbitWaveformSizeValidation("C92A1777-7BE4-4390-8C4F-E14A207DD0D3")]
        [Configuration.Validation.RelativeShaftDataEntityProcessingBlockValidation("742A9593-136E-4282-BDBB-210AC520607C")]
        public XmcWaveformDataEntity XWaveform
        {
            get;
            set;
        }
        /// <summary>
        /// A missing Y waveform is also an activation error; unlike X, it has no waveform size
        /// check.
        /// </summary>
        [Lantaria.Common.Configuration.Validation.Attributes.NotNullValidation("6D2EDF0F-686A-4b6c-9ABB-C449ADF4CF8C", Lantaria.Common.Configuration.Validation.ValidationResultLevel.ActivationError)]
        [Configuration.Validation.RelativeShaftDataEntityProcessingBlockValidation("742A9593-136E-4282-BDBB-210AC520607C")]
        public XmcWaveformDataEntity YWaveform
        {
            get;
            set;
        }

        /// <summary>
        /// Represents the unfiltered X waveform of an unfiltered orbit display
        /// </summary>
        IWaveformDataEntity IUnfilteredOrbitDataEntity.XWaveform
        {
            // Exposes the same stored waveform through the unfiltered orbit interface, so both
            // views always return the same object.
            get { return this.XWaveform; }
        }
        /// <summary>
        /// Represents the unfiltered Y-waveform of an unfiltered orbit display
        /// </summary>
        IWaveformDataEntity IUnfilteredOrbitDataEntity.YWaveform
        {
            get { return this.YWaveform; }
        }

        /// <summary>
        /// Maps the dual-channel X and Y entities onto the two waveforms, letting generic
        /// dual-channel code treat the orbit as a channel pair.
        /// </summary>
        IDataEntity IDualChannelDataEntity.XDataEntity
        {
            get { return this.XWaveform; }
        }

        IDataEntity IDualChannelDataEntity.YDataEntity
        {
            get { return this.YWaveform; }
        }

        public override TimeSpan QuickestUpdateRate
        {
            get
            {
                // Takes the smallest of the base rate and each present waveform's rate; for
                // example base 1 s, X 200 ms and Y 500 ms give 200 ms, and a null waveform is
                // simply skipped.
                var currentValue = base.QuickestUpdateRate;

                if (this.XWaveform != null)
                {
                    if (this.XWaveform.QuickestUpdateRate.CompareTo(currentValue) < 0)
                    {
                        currentValue = this.XWaveform.QuickestUpdateRate;
                    }
                }
                if (this.YWaveform != null)
                {
                    if (this.YWaveform.QuickestUpdateRate.CompareTo(currentValue) < 0)
                    {
                        currentValue = this.YWaveform.QuickestUpdateRate;
                    }
                }
                return currentValue;
            }
        }

        public override string AutoUserId
        {
            get
            {
                var autoAssignIdResult = new StringBuilder("Orbit");
                // Sorts sibling orbits in the same processing block by measurement mode, then by
                // SortIndex; the list is null when there is no processing block.
                var siblingOrbitEntities = ProcessingBlock?.GetEntities<XmcOrbitDataEntity>().Values.OrderBy(orb => orb.MeasurementMode).ThenBy(orb => orb.SortIndex).ToList();

                // With no block or a single orbit the id stays "Orbit"; a null count compares as
                // false here.
                if (siblingOrbitEntities?.Count > 1)
                {
                    // Appends the 1-based position as two digits, so the third of three sorted
                    // orbits becomes "OrbitXY03".
                    autoAssignIdResult.Append("XY" + (siblingOrbitEntities.IndexOf(this) + 1).ToString("D2"));
                }

                return autoAssignIdResult.ToString();
            }
        }

        /// <summary>
        /// Point count is taken from the X waveform alone and is 0 when X is not set.
        /// </summary>
        public int PointCount {get { return XWaveform?.PointCount ?? 0; } }

        /// <summary>
        /// Reads the display range from the principal waveform processing of the X block; any
        /// missing link in the chain yields null, which the not-null validation reports as an
        /// activation error.
        /// </summary>
        [Lantaria.Common.Configuration.Validation.Attributes.NotNullValidation(Lantaria.Common.Configuration.Validation.ValidationResultLevel.ActivationError)]
        public PhysicalValue XMaxFullDisplayValue { get { return this.DualShaftRelativeProcessingBlock?.XProcessingBlock?.PrincipalProcessing?.Waveform?.MaxFullDisplayValue; } }

        [Lantaria.Common.Configuration.Validation.Attributes.NotNullValidation(Lantaria.Common.Configuration.Validation.ValidationResultLevel.ActivationError)]
        public PhysicalValue XMinFullDisplayValue { get { return this.DualShaftRelativeProcessingBlock?.XProcessingBlock?.PrincipalProcessing?.Waveform?.MinFullDisplayValue; } }

        /// <summary>
        /// Same chain as the X limits but through the Y processing block.
        /// </summary>
        [Lantaria.Common.Configuration.Validation.Attributes.NotNullValidation(Lantaria.Common.Configuration.Validation.ValidationResultLevel.ActivationError)]
        public PhysicalValue YMaxFullDisplayValue { get { return this.DualShaftRelativeProcessingBlock?.YProcessingBlock?.PrincipalProcessing?.Waveform?.MaxFullDisplayValue; } }

        [Lantaria.Common.Configuration.Validation.Attributes.NotNullValidation(Lantaria.Common.Configuration.Validation.ValidationResultLevel.ActivationError)]
        public PhysicalValue YMinFullDisplayValue { get { return this.DualShaftRelativeProcessingBlock?.YProcessingBlock?.PrincipalProcessing?.Waveform?.MinFullDisplayValue; } }

        /// <summary>
        /// Default limits follow the same null-propagating chains but carry no validation, so null
        /// is accepted here.
        /// </summary>
        public PhysicalValue XDefaultMaxFullDisplayValue { get { return this.DualShaftRelativeProcessingBlock?.XProcessingBlock?.PrincipalProcessing?.Waveform?.DefaultMaxFullDisplayValue; } }
        public PhysicalValue XDefaultMinFullDisplayValue { get { return this.DualShaftRelativeProcessingBlock?.XProcessingBlock?.PrincipalProcessing?.Waveform?.DefaultMinFullDisplayValue; } }

        public PhysicalValue YDefaultMaxFullDisplayValue { get { return this.DualShaftRelativeProcessingBlock?.YProcessingBlock?.PrincipalProcessing?.Waveform?.DefaultMaxFullDisplayValue; } }
        public PhysicalValue YDefaultMinFullDisplayValue { get { return this.DualShaftRelativeProcessingBlock?.YProcessingBlock?.PrincipalProcessing?.Waveform?.DefaultMinFullDisplayValue; } }

        /// <summary>
        /// Sensor orientation comes from the input channel of the X or Y processing block; it is
        /// null when the parent block or that processing block is missing.
        /// </summary>
        public AngleValue XSensorOrientation { get { return this.DualShaftRelativeProcessingBlock?.XProcessingBlock?.InputChannel.SensorOrientation; } }
        public AngleValue YSensorOrientation { get { return this.DualShaftRelativeProcessingBlock?.YProcessingBlock?.InputChannel.SensorOrientation; } }

        /// <summary>
        /// Always returns a two-element array in X, Y order; an unset waveform appears as a null
        /// element.
        /// </summary>
        public override IEnumerable<Common.Configuration.Items.ILantariaEntity> SourceEntities { get { return new [] { this.XWaveform, this.YWaveform }; } }


        /// <summary>
        /// Initializes a new instance of the <see cref="XmcOrbitDataEntity"/> class.
        /// </summary>
        public XmcOrbitDataEntity()
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="XmcOrbitDataEntity"/> class.
        /// </summary>
        /// <param name="id">The id.</param>
        private XmcOrbitDataEntity(Guid id)
            : base(id)
        { }


        /// <summary>
        /// Returns the physical quantity for a measurement made in <paramref name="samplingMode"/>.
        /// </summary>
        /// <remarks>
        /// The physical quantity for an XY waveform is always an elapsed time.
        /// </remarks>
        /// <exception cref="System.NotSupportedException">For sampling modes other than time and tracked.</exception>
        public Lantaria.PhysicalQuantity GetTimePhysicalQuantity(SamplingMode samplingMode)
        {
            // Chooses the time quantity from the sampling mode: FixedFrequency gives plain time,
            // OrderTracked gives tracked time, and any other mode throws NotSupportedException.
            switch (samplingMode)
            {
                case SamplingMode.FixedFrequency:
                    return Lantaria.SystemUnitsProvider.PhysicalQuantities.Time;

                case SamplingMode.OrderTracked:
                    return Lantaria.SystemUnitsProvider.PhysicalQuantities.TrackedTime;

                default:
                    throw new System.NotSupportedException();
            }
        }

        public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
        {
            bool objMayHaveBeenModified = false;

            // Clears X when the removed node is an XMC waveform equal to it; the Y check below
            // runs independently, so one waveform used for both axes clears both.
            if ((objToRemove is XmcWaveformDataEntity) && (this.XWaveform != null) && (this.XWaveform == objToRemove))
            {
                this.XWaveform = null;
                objMayHaveBeenModified = true;
            }

            if ((objToRemove is XmcWaveformDataEntity) && (this.YWaveform != null) && (this.YWaveform == objToRemove))
            {
                this.YWaveform = null;
                objMayHaveBeenModified = true;
            }

            // Records this entity as modified at most once, even when both axes were cleared.
            if (objMayHaveBeenModified && !modifiedObjects.Contains(this))
            {
                modifiedObjects.Add(this);
            }
            // The base removal runs after the waveform references are handled, so base processing
            // sees the already cleared state.
            base.RemoveReference(objToRemove, modifiedObjects);
        }

        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            // Base state is copied first; the orbit-specific fields are then copied only when the
            // source really is an orbit entity.
            base.CopyFrom(sourceNode, cloneManager);

            var orbitEntity = sourceNode as XmcOrbitDataEntity;
            if (orbitEntity != null)
            {
                this.SortIndex = orbitEntity.SortIndex;

                // When the clone started from an orbit data entity or an XMC dual-shaft relative
                // processing block, the waveform references are not set here; otherwise each
                // present source waveform is replaced by its clone from the clone manager.
                if (!cloneManager.Origin.Is(ConfigurationNodeTypeProvider.OrbitDataEntity)
                    && !cloneManager.Origin.Is(XmcConfigurationNodeTypeProvider.XmcDualShaftRelativeProcessingBlock))
                {
                    if (orbitEntity.XWaveform != null)
                    {
                        this.XWaveform = cloneManager.GetClone<XmcWaveformDataEntity>(orbitEntity.XWaveform);
                    }
                    if (orbitEntity.YWaveform != null)
                    {
                        this.YWaveform = cloneManager.GetClone<XmcWaveformDataEntity>(orbitEntity.YWaveform);
                    }
                }
            }
        }


        /// <summary>
        /// The owning processing block is the dual-shaft block; the result is null when it is
        /// absent or not of type T.
        /// </summary>
        protected override T GetProcessingBlock<T>()
        {
            return this.DualShaftRelativeProcessingBlock as T;
        }

        protected override void GetParents(List<IConfigurationNode> parents)
        {
            // Base parents come first, then the dual-shaft block is appended, even when it is
            // null.
            base.GetParents(parents);
            parents.Add(this.DualShaftRelativeProcessingBlock);
        }

        public override IConfigurationNode GetParent(ConfigurationView view)
        {
            // In the hardware view the parent is the dual-shaft block; every other view uses the
            // base parent.
            if (view.Equals(ConfigurationView.Hardware))
            {
                IConfigurationNode parentDistributionBlockModule = this.DualShaftRelativeProcessingBlock;

                return parentDistributionBlockModule;
            }
            else
            {
                return base.GetParent(view);
            }
        }
        protected override void GetLinkedDataEntities<T>(DataEntityLink link, Predicate<T> filter, List<T> entities)
        {
            switch (link)
            {
                // Extraction sources are the X then Y waveform, each added only if it is of type T
                // and passes the filter.
                case DataEntityLink.ExtractionSource:
                    {
                        T x = this.XWaveform as T;
                        if (x != null)
                        {
                            if (filter(x))
                                entities.Add(x);
                        }
                        T y = this.YWaveform as T;
                        if (y != null)
                        {
                            if (filter(y))
                                entities.Add(y);
                        }
                    }
                    break;
                case DataEntityLink.ExtractionResult:
                    // Extraction results are all sibling entities in the dual-shaft block of the
                    // two listed types that match T and the filter, added type by type; nothing is
                    // added when there is no parent block.
                    if (this.DualShaftRelativeProcessingBlock != null)
                    {
                        entities.AddRange(this.DualShaftRelativeProcessingBlock.Entities.OfType<XmcSElteToEntity>().OfType<T>().Where(e => filter(e)));
                        entities.AddRange(this.DualShaftRelativeProcessingBlock.Entities.OfType<XmcFilteredOrbitDataEntity>().OfType<T>().Where(e => filter(e)));
                    }
                    break;
                // Any other link kind is handled by the base implementation.
                default:
                    base.GetLinkedDataEntities(link, filter, entities);
                    break;
            }
        }
        protected override void FillMetaData(MetaDataCollection collection)
        {
            // Appends sampling mode, bandwidth and waveform resolution after the base metadata, in
            // that order.
            base.FillMetaData(collection);

            collection.Add(XmcMetaData.SamplingMode);
            collection.Add(XmcMetaData.Bandwidth);
            collection.Add(XmcMetaData.WaveformResolution);
        }
    }

    /// <summary>
    ///     Internal class used to model the phasor amplitude to enable the adoption of a meaningful name in the
    ///     <see cref="XmcMachinePhasorDataEntity" /> Entities collection.
    /// </summary>
    internal class XmcPhasorAmplitudeScalarComponent : ScalarComponent
    {
        #region Fields -- Class

        /// <summary>
        /// Fixed identifier passed to the base so this amplitude component is identified the same
        /// way in every instance.
        /// </summary>
        private static readonly Guid _scalarGuid = new Guid("aab1b212-17dd-498c-a309-ed9b45c92d03");

        #endregion Fields -- Class

        #region Properties -- Public

        public override string Name {
            get {
                // The display name comes from localized resources rather than from the data.
                return global::ch.AlraBex.Lantaria.Xmc.Properties.Resources.ScalarComponent_Amplitude;
            }
        }

        #endregion Properties -- Public

        #region Constructors -- Public

        /// <summary>
        /// Internal class used to model the phasor amplitude to enable the adoption of a meaningful name in the
        ///     <see cref="XmcMachinePhasorDataEntity" /> Entities collection.
        /// </summary>
        /// <param name="entity">
        ///     The <see cref="ch.AlraBex.Lantaria.Common.Configuration.DataEntities.IStaticDataEntity"/> (maybe null).
        /// </param>
        public XmcPhasorAmplitudeScalarComponent(IStaticDataEntity entity)
            : base(entity, XmcPhasorAmplitudeScalarComponent._scalarGuid, ScalarComponentDimension.Amplitude) {
            // The base constructor has already run with the entity when this check rejects null.
            if (entity == null)
                throw new ArgumentNullException("entity");
        }

        #endregion Constructors -- Public

        #region Methods -- Public

        public override float GetValue(Lantaria.Common.Configuration.Items.Data.ILantariaStaticDataItem item) {
            Lantaria.Data.Xmc.XmcPhasorDataItem phasorDataItem = item as XmcPhasorDataItem;
            // Rejects any item that is not an XMC phasor data item, including null, before reading
            // its amplitude.
            if (!(item is XmcPhasorDataItem))
                throw new ArgumentException("item should be of type: XmcPhasorDataItem", "item");

            return phasorDataItem.Value.Amplitude;
        }

        #endregion Methods -- Public
    }

    /// <summary>
    ///     Internal class used to model the phasor frequency to enable the adoption of a meaningful name in the
    ///     <see cref="XmcMachinePhasorDataEntity" /> Entities collection.
    /// </summary>
    internal class XmcPhasorFrequencyScalarComponent : ScalarComponent
    {
        #region Fields -- Class

        /// <summary>
        /// Fixed identifier passed to the base for the frequency component.
        /// </summary>
        private static readonly Guid m_scalarGuid = new Guid("6df7d584-09d8-468f-8e38-db356900b34c");

        #endregion Fields -- Class

        #region Fields -- Instance

        /// <summary>
        /// Typed reference to the owning phasor entity, used for the frequency quantity and display
        /// range.
        /// </summary>
        private readonly XmcMachinePhasorDataEntity m_entity;

        #endregion Fields -- Instance

        #region Properties -- Public

        public override string Name {
            get {
                return global::ch.AlraBex.Lantaria.Xmc.Properties.Resources.ScalarComponent_Frequency;
            }
        }

        public override Lantaria.PhysicalQuantity PhysicalQuantity
        {
            get
            {
                // The frequency quantity is defined by the owning phasor entity, not by the
                // component.
                return m_entity.FrequencyPhysicalQuantity;
            }
        }

        public override Lantaria.Rectifier PreferredRectifier
        {
            get
            {
                // Frequency has neither a preferred nor a measured-data rectifier.
                return null;
            }
        }

        public override Lantaria.Rectifier MeasuredDataRectifier
        {
            get
            {
                return null;
            }
        }
        public override Lantaria.PhysicalValue MaxFullDisplayValue
        {
            get
            {
                // Display limits are delegated to the phasor entity's frequency range.
                return m_entity.FrequencyMaxFullDisplayValue;
            }
        }

        public override Lantaria.PhysicalValue MinFullDisplayValue
        {
            get
            {
                return m_entity.FrequencyMinFullDisplayValue;
            }
        }

        #endregion Properties -- Public

        #region Constructors -- Public

        /// <summary>
        /// Initializes a new instance of the XmcPhasorFrequencyScalarComponent class.
        /// </summary>
        /// <param name="entity">The entity.</param>
        public XmcPhasorFrequencyScalarComponent(IStaticDataEntity entity)
            : base(entity, XmcPhasorFrequencyScalarComponent.m_scalarGuid, ScalarComponentDimension.Frequency)
        {
            // Accepts only an XMC machine phasor entity; null or any other static entity throws
            // ArgumentException, which is stricter than the amplitude component.
            this.m_entity = entity as XmcMachinePhasorDataEntity;
            if (this.m_entity == null)
                throw new ArgumentException("entity should be of type: XmcMachinePhasorDataEntity", "entity");

        }

        #endregion Constructors -- Public

        #region Methods -- Public

        public override float GetValue(Lantaria.Common.Configuration.Items.Data.ILantariaStaticDataItem item)
        {
            Lantaria.Data.Xmc.XmcPhasorDataItem phasorDataItem = item as XmcPhasorDataItem;
            // Same type check as the amplitude component; the returned value is the item's
            // frequency.
            if (!(item is XmcPhasorDataItem))
                throw new ArgumentException("item should be of type: XmcPhasorDataItem", "item");

            return phasorDataItem.Value.Frequency;
        }

        #endregion Methods -- Public
    }

    /// <summary>
    ///     Internal class used to model the phasor phase to enable the adoption of a meaningful name in the
    ///     <see cref="XmcMachinePhasorDataEntity" /> Entities collection.
    /// </summary>
    internal class XmcPhasorPhaseScalarComponent : ScalarComponent
    {
        #region Fields -- Class

        /// <summary>
        /// Fixed identifier passed to the base for the phase component.
        /// </summary>
        private static readonly Guid m_scalarGuid = new Guid("afab61b7-f6ed-4417-a910-6853e920684a");

        #endregion Fields -- Class

        #region Fields -- Instance

        /// <summary>
        /// Typed reference to the owning phasor entity, which supplies the phase quantity,
        /// rectifiers and display range.
        /// </summary>
        private readonly XmcMachinePhasorDataEntity m_entity;

        #endregion Fields -- Instance

        #region Properties -- Public

        public override string Name {
            get {
                return global::ch.AlraBex.Lantaria.Xmc.Properties.Resources.ScalarComponent_Phase;
            }
        }

        public override Lantaria.PhysicalQuantity PhysicalQuantity
        {
            get
            {
                // Phase quantity, rectifiers and limits all come from the phasor entity, so
                // changes there are reflected here without copying.
                return m_entity.PhasePhysicalQuantity;
            }
        }

        public override Lantaria.Rectifier PreferredRectifier
        {
            get
            {
                // Unlike frequency, phase takes its preferred rectifier from the entity.
                return m_entity.PhasePreferredRectifier;
            }
        }

        public override Lantaria.Rectifier MeasuredDataRectifier
        {
            get
            {
                return m_entity.PhaseMeasuredDataRectifier;
            }
        }

        public override Lantaria.PhysicalValue MaxFullDisplayValue
        {
            get
            {
                return m_entity.PhaseMaxFullDisplayValue;
            }
        }

        public override Lantaria.PhysicalValue MinFullDisplayValue
        {
            get
            {
                return m_entity.PhaseMinFullDisplayValue;
            }
        }

        #endregion Properties -- Public

        #region Constructors -- Public

        /// <summary>
        /// Initializes a new instance of the XmcPhasorPhaseScalarComponent class.
        /// </summary>
        /// <param name="entity">The entity.</param>
        public XmcPhasorPhaseScalarComponent(IStaticDataEntity entity)
            : base(entity, XmcPhasorPhaseScalarComponent.m_scalarGuid, ScalarComponentDimension.Phase)
        {
            // Rejects null or any entity that is not an XMC machine phasor entity with
            // ArgumentException.
            this.m_entity = entity as XmcMachinePhasorDataEntity;
            if (this.m_entity == null)
                throw new ArgumentException("entity should be of type: XmcMachinePhasorDataEntity", "entity");

        }

        #endregion Constructors -- Public

        #region Methods -- Public

        public override float GetValue(Lantaria.Common.Configuration.Items.Data.ILantariaStaticDataItem item)
        {
            Lantaria.Data.Xmc.XmcPhasorDataItem phasorDataItem = item as XmcPhasorDataItem;
            // Rejects null or non-phasor items; the returned value is the item's phase.
            if (!(item is XmcPhasorDataItem))
                throw new ArgumentException("item should be of type: XmcPhasorDataItem", "item");

            return phasorDataItem.Value.Phase;
        }

        #endregion Methods -- Public
    }
}
