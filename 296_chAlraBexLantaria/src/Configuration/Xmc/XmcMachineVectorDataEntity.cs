/*
 * Describes a machine-level vector data product as two scalar components, amplitude and phase,
 * which Initialize creates in both constructors. The amplitude-side quantity and rectifiers are
 * read from Extraction at its amplitude output index, and the phase rectifiers at its phase output
 * index. All of these values are null while Extraction is null. The persisted definition adds no
 * properties of its own and chains to the base definition. It rebuilds loaded instances through
 * the private Guid constructor, so the components exist after loading too. X and Y display ranges
 * are symmetric around zero and derived from MaxFullDisplayValue.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.MetaData;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
    public class XmcMachineVectorDataEntity : XmcMachineStaticDataEntity, IVectorDataEntity
    {
        /// <summary>
        /// Created once per instance by Initialize, each given this entity, and handed out by
        /// ScalarComponents.
        /// </summary>
        private XmcVectorAmplitudeScalarComponent _amplitudeScalarComponent;
        private XmcVectorPhaseScalarComponent _phaseScalarComponent;

        /// <summary>
        /// The empty property array means all persisted state comes from the chained base
        /// definition; the factory lambda goes through the private constructor, so Initialize still
        /// runs on load.
        /// </summary>
        public static readonly PersistedElementDefinition<XmcMachineVectorDataEntity> PersistanceDefinition = new PersistedElementDefinition<XmcMachineVectorDataEntity>(
                                XmcConfigurationNodeTypeProvider.XmcVectorDataEntity.Name,
                                new IPropertyDefinition<XmcMachineVectorDataEntity>[0],
                                id => new XmcMachineVectorDataEntity(id),
                                XmcMachineStaticDataEntity.PersistanceDefinition);

        /// <summary>
        /// Number of device outputs required to compute this data product.
        /// </summary>
        internal override int DeviceOutputCount => 2;

        /// <summary>
        /// Output index of the (complex) amplitude corresponding to this data product.
        /// </summary>
        protected override int AmplitudeComponentOutputIndex => 0;

        protected override ConfigurationNodeType NodeType
        {
            get { return XmcConfigurationNodeTypeProvider.XmcVectorDataEntity; }
        }

        /// <summary>
        /// Definition of the persisted element.
        /// </summary>
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// Builds a new two-element array on every read, with amplitude first and phase second.
        /// </summary>
        public override IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.DataEntities.IScalarComponent> ScalarComponents => new IScalarComponent[] { _amplitudeScalarComponent, _phaseScalarComponent };

        [DependsOnProperty(nameof(Parent))]
        public XmcFrequencyDomainExtraction Extraction => GetValue<XmcFrequencyDomainExtraction>(nameof(Extraction));

        public XmcMachineVectorDataEntity() { Initialize(); }

        private XmcMachineVectorDataEntity(Guid id) : base(id) { Initialize(); }

        public override DataType DataType => DataType.Vector;

        /// <summary>
        /// Extraction is read twice; the null-conditional stops before OutputAmplitude is touched
        /// when the first read yields null.
        /// </summary>
        public override PhysicalQuantity PhysicalQuantity => Extraction?.GetPhysicalQuantity(Extraction.OutputAmplitude.Index);

        public override Rectifier PreferredRectifier => Extraction?.GetPreferredRectifier(Extraction.OutputAmplitude.Index);

        public override Rectifier MeasuredDataRectifier => Extraction?.GetMeasuredDataRectifier(Extraction.OutputAmplitude.Index);

        public Rectifier PhasePreferredRectifier => Extraction?.GetPreferredRectifier(Extraction.OutputPhase.Index);

        public Rectifier PhaseMeasuredDataRectifier => Extraction?.GetMeasuredDataRectifier(Extraction.OutputPhase.Index);

        /// <summary>
        /// Unlike the other phase members, this does not depend on Extraction.
        /// </summary>
        public PhysicalQuantity PhasePhysicalQuantity => SystemUnitsProvider.PhysicalQuantities.Phase;

        #region IGraphable Members

        [Common.Configuration.Validation.Attributes.NotNullValidation(Common.Configuration.Validation.ValidationResultLevel.Warning)]
        public PhysicalValue PhaseMaxFullDisplayValue => Extraction?.GetDefaultMaxFullDisplayValue(1);

        [Common.Configuration.Validation.Attributes.NotNullValidation(Common.Configuration.Validation.ValidationResultLevel.Warning)]
        public PhysicalValue PhaseMinFullDisplayValue => Extraction?.GetDefaultMinFullDisplayValue(1);


        [Common.Configuration.Validation.Attributes.NotNullValidation(Common.Configuration.Validation.ValidationResultLevel.Warning)]
        public PhysicalValue XMaxFullDisplayValue => MaxFullDisplayValue;

        [Common.Configuration.Validation.Attributes.NotNullValidation(Common.Configuration.Validation.ValidationResultLevel.Warning)]
        public PhysicalValue XMinFullDisplayValue => MaxFullDisplayValue == null ? null : MaxFullDisplayValue * -1f;

        [Common.Configuration.Validation.Attributes.NotNullValidation(Common.Configuration.Validation.ValidationResultLevel.Warning)]
        public PhysicalValue YMaxFullDisplayValue => MaxFullDisplayValue;

        [Common.Configuration.Validation.Attributes.NotNullValidation(Common.Configuration.Validation.ValidationResultLevel.Warning)]
        public PhysicalValue YMinFullDisplayValue => MaxFullDisplayValue == null ? null : MaxFullDisplayValue * -1f;

        #endregion

        /// <summary>
        /// Must run in both constructors, because ScalarComponents hands out these fields and would
        /// otherwise return nulls.
        /// </summary>
        private void Initialize()
        {
            _amplitudeScalarComponent = new XmcVectorAmplitudeScalarComponent(this);
            _phaseScalarComponent = new XmcVectorPhaseScalarComponent(this);
        }
    }
}
