/*
 * Models an orbit as a pair of X and Y waveform entities hung under a shaft-relative processing
 * block. The persistence definition stores both waveforms and chains to the
 * GenericDynamicDataEntity definition, and its factory uses the private Guid constructor. Display
 * limits and sensor orientations are read through from the waveforms, and they come back null when
 * a waveform is missing. Validation first requires both waveforms. Only when both are present does
 * it compare their point counts and check each waveform's channel block against the matching X or
 * Y block of the shaft-relative parent.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using static ch.AlraBex.Lantaria.SystemRectifierProvider;
using static ch.AlraBex.Lantaria.SystemUnitsProvider;
using System;

namespace ch.AlraBex.Lantaria.Configuration.Generic
{
    public class GenericOrbitDataEntity : GenericDynamicDataEntity, IUnfilteredOrbitDataEntity, IGenericShaftRelativeDataEntity
    {
        /// <summary>
        /// Each waveform is registered with a getter and setter lambda. The base definition is
        /// passed last so the inherited persisted members are kept.
        /// </summary>
        public static readonly PersistedElementDefinition<GenericOrbitDataEntity> PersistanceDefinition = new(
            nameof(GenericOrbitDataEntity),
            [
                new ObjectDefinition<GenericOrbitDataEntity, GenericWaveformDataEntity>(nameof(XWaveform), n => n.XWaveform, (n, v) => n.XWaveform = v),
                new ObjectDefinition<GenericOrbitDataEntity, GenericWaveformDataEntity>(nameof(YWaveform), n => n.YWaveform, (n, v) => n.YWaveform = v),
            ],
            id => new GenericOrbitDataEntity(id),
            GenericDynamicDataEntity.PersistanceDefinition);

        protected override ConfigurationNodeType NodeType => GenericConfigurationNodeTypeProvider.GenericOrbitDataEntity;

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        public override DataType DataType => DataType.Orbit;

        /// <summary>
        /// The value is resolved through GetValue by its type, and the attribute ties it to the
        /// Parent property of IGenericShaftRelativeDataEntity.
        /// </summary>
        [DependsOnProperty(nameof(IGenericShaftRelativeDataEntity.Parent))]
        public GenericShaftRelativeProcessingBlock GenericShaftRelativeProcessingBlock => GetValue<GenericShaftRelativeProcessingBlock>();

        public override IPoint Point => GenericShaftRelativeProcessingBlock;

        /// <summary>
        /// Only the X waveform is read, and the result is 0 when XWaveform is null. Whether X and Y
        /// agree is checked separately in ValidateNode.
        /// </summary>
        public int PointCount => XWaveform?.PointCount ?? 0;

        public GenericWaveformDataEntity XWaveform { get; set; }

        public GenericWaveformDataEntity YWaveform { get; set; }

        IWaveformDataEntity IUnfilteredOrbitDataEntity.XWaveform => XWaveform;

        IWaveformDataEntity IUnfilteredOrbitDataEntity.YWaveform => YWaveform;

        IDataEntity IDualChannelDataEntity.XDataEntity => XWaveform;

        IDataEntity IDualChannelDataEntity.YDataEntity => YWaveform;

        /// <summary>
        /// The full display limits store nothing of their own and simply forward to the waveform
        /// defaults below.
        /// </summary>
        public PhysicalValue XMaxFullDisplayValue => XDefaultMaxFullDisplayValue;

        public PhysicalValue XMinFullDisplayValue => XDefaultMinFullDisplayValue;

        public PhysicalValue YMaxFullDisplayValue => YDefaultMaxFullDisplayValue;

        public PhysicalValue YMinFullDisplayValue => YDefaultMinFullDisplayValue;

        public PhysicalValue XDefaultMaxFullDisplayValue => XWaveform?.DefaultMaxFullDisplayValue;

        public PhysicalValue XDefaultMinFullDisplayValue => XWaveform?.DefaultMinFullDisplayValue;

        public PhysicalValue YDefaultMaxFullDisplayValue => YWaveform?.DefaultMaxFullDisplayValue;

        public PhysicalValue YDefaultMinFullDisplayValue => YWaveform?.DefaultMinFullDisplayValue;

        /// <summary>
        /// This is null when the waveform or its channel processing block is missing.
        /// </summary>
        public AngleValue XSensorOrientation => XWaveform?.GenericChannelProcessingBlock?.Angle;

        public AngleValue YSensorOrientation => YWaveform?.GenericChannelProcessingBlock?.Angle;

        public GenericOrbitDataEntity() { }

        private GenericOrbitDataEntity(Guid id) : base(id) { }

        /// <summary>
        /// For example, OrderTracked maps to TrackedTime and FixedFrequency maps to Time. Any other
        /// sampling mode throws NotSupportedException.
        /// </summary>
        public PhysicalQuantity GetTimePhysicalQuantity(SamplingMode samplingMode)
        {
            return samplingMode switch
            {
                SamplingMode.FixedFrequency => PhysicalQuantities.Time,
                SamplingMode.OrderTracked => PhysicalQuantities.TrackedTime,
                _ => throw new NotSupportedException(),
            };
        }

        /// <summary>
        /// The `as` cast yields null when the block is not of type T.
        /// </summary>
        protected override T GetProcessingBlock<T>() { return GenericShaftRelativeProcessingBlock as T; }

        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);
            // The null checks run unconditionally, so a missing waveform is reported as an
            // activation error instead of failing inside the guarded checks.
            this.ValidateProperty(e => e.XWaveform, ValidationResultLevel.ActivationError, "red out", Singleton<NotNullValidator<GenericOrbitDataEntity, GenericWaveformDataEntity>>.Instance, results);
            this.ValidateProperty(e => e.YWaveform, ValidationResultLevel.ActivationError, "green in", Singleton<NotNullValidator<GenericOrbitDataEntity, GenericWaveformDataEntity>>.Instance, results);

            // This guard is required because every lambda below dereferences both waveforms.
            if (XWaveform is not null && YWaveform is not null)
            {
                // The X point count must equal the Y point count.
                this.ValidateProperty(e => e.XWaveform.PointCount, ValidationResultLevel.ActivationError, GenericValidationResultMessageProvider.NotSameXWaveformAndYWaveformPointCount, "red out", new EquatableWithValidator<GenericOrbitDataEntity, int>(e => e.YWaveform.PointCount, "green in", true), results);
                // The X waveform's channel block must equal the parent's XProcessingBlock, and the
                // Y waveform's block must equal YProcessingBlock.
                this.ValidateProperty(e => e.XWaveform.GenericChannelProcessingBlock, ValidationResultLevel.ActivationError, GenericValidationResultMessageProvider.XWaveformPbNotConsistentWithXPb, "red out", new EquatableWithValidator<GenericOrbitDataEntity, GenericChannelProcessingBlock>(e => e.GenericShaftRelativeProcessingBlock.XProcessingBlock, "green in", true), results);
                this.ValidateProperty(e => e.YWaveform.GenericChannelProcessingBlock, ValidationResultLevel.ActivationError, GenericValidationResultMessageProvider.YWaveformPbNotConsistentWithYPb, "green in", new EquatableWithValidator<GenericOrbitDataEntity, GenericChannelProcessingBlock>(e => e.GenericShaftRelativeProcessingBlock.YProcessingBlock, "green in", true), results);
            }
        }
    }
}
