/*
 * Presents the X and Y channels of a dual channel as one unfiltered orbit entity. The path goes
 * from EntityOwner's processing block to its Mpc4g2DualChannel, then to the single channel in each
 * slot, then to the waveform entity of that channel's monitoring block. Most properties then
 * delegate to the X or Y waveform or input channel. Each is re-resolved on every read and yields
 * null when any link is missing. Persistence rebuilds instances through the private id
 * constructor.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    /// <summary>
    /// MPC4G2 implementation of IUnfilteredOrbitDataEntity
    /// <para>Allows to access two waveform in channels and merge them in a single entity</para>
    /// </summary>
    public class Mpc4g2OrbitDataEntity : Mpc4g2DataEntity, IMpc4g2UnfilteredOrbitDataEntity
    {
        /// <summary>
        /// The factory lambda can call the private id constructor because it is declared inside the
        /// class; no properties are added beyond the base data entity's.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2OrbitDataEntity> PersistanceDefinition =
            new PersistedElementDefinition<Mpc4g2OrbitDataEntity>(
                "Mpc4g2OrbitDataEntity",
                new IPropertyDefinition<Mpc4g2OrbitDataEntity>[0],
                (id) => new Mpc4g2OrbitDataEntity(id),
                Mpc4g2DataEntity.PersistanceDefinition);

        #region XWaveformInChannel and YWaveformInChannel

        /// <summary>
        /// Null when there is no owner, block or channel, or when the channel is not an
        /// Mpc4g2DualChannel or the slot holds no Mpc4g2SingleChannel.
        /// </summary>
        private Mpc4g2SingleChannel XSingleChannel => (EntityOwner?.ProcessingBlock?.Channel as Mpc4g2DualChannel)?.XSingleChannelSlot?.Object as Mpc4g2SingleChannel;

        private Mpc4g2SingleChannel YSingleChannel => (EntityOwner?.ProcessingBlock?.Channel as Mpc4g2DualChannel)?.YSingleChannelSlot?.Object as Mpc4g2SingleChannel;
    
        #endregion XWaveformInChannel and YWaveformInChannel

        #region Protected methods

        protected override Common.Configuration.ConfigurationNodeType NodeType =>
            Mpc4g2.Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2OrbitDataEntity;

        #endregion Protected methods

        #region Public properties

        public override global::ch.AlraBex.Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition => PersistanceDefinition;

        public override Common.Configuration.DataType DataType => Common.Configuration.DataType.Orbit;

        /// <summary>
        /// Read from the stored property values rather than computed from Parent.
        /// </summary>
        [DependsOnProperty(nameof(Parent))]
        public IMpc4g2DataEntityOwner EntityOwner => GetValue<IMpc4g2DataEntityOwner>(nameof(EntityOwner));

        /// <inheritdoc /> 
        public override Rectifier MeasuredDataRectifier => null;

        #endregion

        #region Implementation of Mpc4g2RelatedDataEntity

        #region Public properties

        /// <summary>
        /// Once a single channel is resolved, its ProcessingBlock must be non-null, since
        /// Monitoring is read without a null check. The result is null if monitoring does not own a
        /// waveform.
        /// </summary>
        public IMpc4g2WaveformDataEntity XWaveform => (XSingleChannel?.ProcessingBlock.Monitoring as IMpc4g2WaveformDataEntityOwner)?.Waveform;
        public IMpc4g2WaveformDataEntity YWaveform => (YSingleChannel?.ProcessingBlock.Monitoring as IMpc4g2WaveformDataEntityOwner)?.Waveform;

        /// <summary>
        /// The explicit interface members return the same waveforms typed as the general
        /// interfaces, so both views always agree.
        /// </summary>
        IWaveformDataEntity IUnfilteredOrbitDataEntity.XWaveform => XWaveform;

        IWaveformDataEntity IUnfilteredOrbitDataEntity.YWaveform => YWaveform;

        IDataEntity IDualChannelDataEntity.XDataEntity => XWaveform;

        IDataEntity IDualChannelDataEntity.YDataEntity => YWaveform;

        #endregion Public properties

        #endregion Implementation of Mpc4g2RelatedDataEntity

        #region Public properties

        /// <summary>
        /// X's quantity wins; Y's is used only when X is missing or has none.
        /// </summary>
        public override PhysicalQuantity PhysicalQuantity => XWaveform?.PhysicalQuantity ?? YWaveform?.PhysicalQuantity;

        /// <summary>
        /// Each axis's limits come only from its own waveform and are null if that waveform is
        /// unresolved.
        /// </summary>
        public PhysicalValue XMaxFullDisplayValue => XWaveform?.MaxFullDisplayValue;

        public PhysicalValue XMinFullDisplayValue => XWaveform?.MinFullDisplayValue;

        public PhysicalValue YMaxFullDisplayValue => YWaveform?.MaxFullDisplayValue;

        public PhysicalValue YMinFullDisplayValue => YWaveform?.MinFullDisplayValue;

        public PhysicalValue XDefaultMaxFullDisplayValue => XWaveform?.DefaultMaxFullDisplayValue;

        public PhysicalValue XDefaultMinFullDisplayValue => XWaveform?.DefaultMinFullDisplayValue;

        public PhysicalValue YDefaultMaxFullDisplayValue => YWaveform?.DefaultMaxFullDisplayValue;

        public PhysicalValue YDefaultMinFullDisplayValue => YWaveform?.DefaultMinFullDisplayValue;

        /// <summary>
        /// Orientation comes from the single channel's input channel, not from the waveform.
        /// </summary>
        public  AngleValue XSensorOrientation => XSingleChannel?.InputChannel?.SensorOrientation;

        public AngleValue YSensorOrientation => YSingleChannel?.InputChannel?.SensorOrientation;

        /// <summary>
        /// The cast gives both operands of ?? a common type. X's sampling is used when X exists,
        /// otherwise Y's.
        /// </summary>
        public ISamplingSettings Sampling => (XWaveform ?? (IMpc4g2DynamicDataEntity)YWaveform)?.Sampling;

        /// <summary>
        /// Falls back to 0 when X is missing, even if a Y waveform exists.
        /// </summary>
        public int PointCount => XWaveform?.PointCount ?? 0;

        /// <summary>
        /// Always two elements in X, Y order, and either may be null.
        /// </summary>
        public override IEnumerable<ILantariaEntity> SourceEntities => new ILantariaEntity[]{ XWaveform, YWaveform};

        #endregion Public properties

        #region public methods

        /// <summary> Default constructor </summary>
        public Mpc4g2OrbitDataEntity()
        { }

        private Mpc4g2OrbitDataEntity(Guid id)
            : base(id)
        { }

        /// <summary>
        /// FixedFrequency maps to Time and OrderTracked maps to TrackedTime.
        /// </summary>
        public PhysicalQuantity GetTimePhysicalQuantity(Common.Configuration.SamplingMode samplingMode )
        {
            switch ( samplingMode )
            {
                case Common.Configuration.SamplingMode.FixedFrequency:
                    return SystemUnitsProvider.PhysicalQuantities.Time;
                case Common.Configuration.SamplingMode.OrderTracked:
                    return SystemUnitsProvider.PhysicalQuantities.TrackedTime;
            }
            // Reached by every other sampling mode.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Fixed localized text that does not depend on the channels.
        /// </summary>
        public override string GetDefaultName()
        {
            return Localization.Packages.Vm600.DataEntities.DataEntityDefaultName_UnfilteredOrbit;
        }

        /// <summary>
        /// Null when there is no owner or when its block is not a T.
        /// </summary>
        protected override T GetProcessingBlock <T> () => Mpc4g2DataEntityOwner?.ProcessingBlock as T;

        #endregion public methods

    }
}
