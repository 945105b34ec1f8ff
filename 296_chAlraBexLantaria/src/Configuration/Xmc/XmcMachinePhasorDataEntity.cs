/*
 * Describes a phasor taken from an XMC frequency-domain extraction as a static data entity with
 * three scalar components, amplitude, phase and frequency, which Initialize builds from both
 * constructors. Quantities, rectifiers and display limits come from the Extraction value and are
 * null when it is missing. The phase quantity is the exception: it is fixed and doesn't depend on
 * the extraction. The X and Y display ranges are mirrored around zero from the inherited
 * MaxFullDisplayValue. No values of its own are persisted, so the persistence definition only
 * builds on the base static entity definition.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Model;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
    /// <summary>
    /// Represents a phasor, coming from an XMC machine (i.e. extracted from FFT data)
    /// </summary>
    public class XmcMachinePhasorDataEntity : XmcMachineStaticDataEntity, Common.Configuration.DataEntities.IPhasorDataEntity, Common.Configuration.DataEntities.IFrequencyLineDataEntity
    {
        #region Ctors

        /// <summary>
        /// Initializes a new instance of the <see cref="XmcMachinePhasorDataEntity"/> class.
        /// </summary>
        public XmcMachinePhasorDataEntity()
        {
            // Initialize runs in both constructors, so the three components exist however the
            // entity is created.
            Initialize();
        }

        /// <summary>
        /// Initializes a new instance with a specific id of the <see cref="XmcMachinePhasorDataEntity"/> class.
        /// </summary>
        /// <param name="id">The id.</param>
        private XmcMachinePhasorDataEntity(Guid id) : base(id)
        {
            // This constructor is reached only through the factory lambda in the static
            // constructor, which rebuilds a persisted entity under its stored id.
            Initialize();
        }

        #endregion

        #region Private members
        /// <summary>
        /// The fields are declared in a different order from the one ScalarComponents returns them
        /// in, which is amplitude, phase, frequency.
        /// </summary>
        private XmcPhasorFrequencyScalarComponent _frequencyScalarComponent;
        private XmcPhasorPhaseScalarComponent _phaseScalarComponent;
        private XmcPhasorAmplitudeScalarComponent _amplitudeScalarComponent;

        #endregion

        #region Overrides of DataEntity

        internal override int DeviceOutputCount
        {
            // Three outputs, one for each scalar component.
            get { return 3; }
        }

        protected override int AmplitudeComponentOutputIndex
        {
            // Amplitude is output 0, which matches its first place in ScalarComponents.
            get { return 0; }
        }

        protected override ConfigurationNodeType NodeType
        {
            get { return XmcConfigurationNodeTypeProvider.XmcPhasorDataEntity; }
        }

        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        public override IEnumerable<Common.Configuration.DataEntities.IScalarComponent> ScalarComponents
        {
            // A new array is built on every call. The order here, amplitude, phase, frequency, is
            // the order callers see.
            get { return new Common.Configuration.DataEntities.IScalarComponent[] { _amplitudeScalarComponent, _phaseScalarComponent, _frequencyScalarComponent }; }
        }

        #endregion

        #region Public properties

        /// <inheritdoc />
        [DependsOnProperty("Parent")]
        public XmcFrequencyDomainExtraction Extraction
        {
            get
            {
                // Looked up under ExtractionValueName. The attribute marks this property as
                // depending on Parent.
                return GetValue<XmcFrequencyDomainExtraction>(ExtractionValueName);
            }
        }

        #endregion

        #region Public Physicals and Rectifiers

        public override Common.Configuration.DataType DataType
        {
            get { return Common.Configuration.DataType.Phasor; }
        }

        public override PhysicalQuantity PhysicalQuantity
        {
            // Returns null when there is no extraction. Otherwise it asks for the quantity at the
            // amplitude output index, reading Extraction a second time for that index.
            get { return Extraction?.GetPhysicalQuantity(Extraction.OutputAmplitude.Index); }
        }

        public override Rectifier PreferredRectifier
        {
            get { return Extraction?.GetPreferredRectifier(Extraction.OutputAmplitude.Index); }
        }

        public override Rectifier MeasuredDataRectifier
        {
            get { return Extraction?.GetMeasuredDataRectifier(Extraction.OutputAmplitude.Index); }
        }

        public Rectifier PhasePreferredRectifier
        {
            // The phase rectifiers use the extraction's phase output index rather than the
            // amplitude index.
            get { return Extraction?.GetPreferredRectifier(Extraction.OutputPhase.Index); }
        }

        public Rectifier PhaseMeasuredDataRectifier
        {
            get { return Extraction?.GetMeasuredDataRectifier(Extraction.OutputPhase.Index); }
        }

        public PhysicalQuantity PhasePhysicalQuantity
        {
            // This is a fixed quantity, so unlike the neighbouring getters it is available even
            // without an extraction.
            get { return SystemUnitsProvider.PhysicalQuantities.Phase; }
        }

        [NotNullValidation]
        public PhysicalValue PhaseMaxFullDisplayValue
        {
            // The constant 1 is passed to the extraction unchanged. When there is no extraction
            // the result is null, and the validation attribute flags it.
            get { return Extraction?.GetDefaultMaxFullDisplayValue(1); }
        }

        [NotNullValidation]
        public PhysicalValue PhaseMinFullDisplayValue
        {
            get { return Extraction?.GetDefaultMinFullDisplayValue(1); }
        }

        public PhysicalQuantity FrequencyPhysicalQuantity
		{
			get
			{
                if (Extraction != null)
                {
                    // A Hz band maps to frequency and an Order band maps to tracked frequency. Any
                    // other band unit throws NotSupportedException.
                    switch (Extraction.BandUnit)
                    {
                        case XmcFrequencyBandUnit.Hz:
                            return SystemUnitsProvider.PhysicalQuantities.Frequency;
                        case XmcFrequencyBandUnit.Order:
                            return SystemUnitsProvider.PhysicalQuantities.TrackedFrequency;
                        default:
                            throw new NotSupportedException();
                    }
                }
                // Without an extraction there is no band unit to map, so the quantity is null.
                return null;
			}
		}

        [NotNullValidation]
        public PhysicalValue FrequencyMaxFullDisplayValue
        {
            // The constant 2 is passed unchanged. The result is null without an extraction.
            get { return Extraction?.GetDefaultMaxFullDisplayValue(2); }
        }

        [NotNullValidation]
        public PhysicalValue FrequencyMinFullDisplayValue
        {
            get { return Extraction?.GetDefaultMinFullDisplayValue(2); }
        }

        [NotNullValidation]
        public PhysicalValue XMaxFullDisplayValue
		{
            // X and Y share the inherited amplitude maximum, so both axes of the phasor plot use
            // the same scale.
            get { return MaxFullDisplayValue; }
        }
        [NotNullValidation]
        public PhysicalValue XMinFullDisplayValue
        {
            // The minimum is the maximum multiplied by -1, so the range is symmetric around zero;
            // a maximum of 10 gives a minimum of -10.
            get { return MaxFullDisplayValue * -1f; }
        }

        [NotNullValidation]
        public PhysicalValue YMaxFullDisplayValue
        {
            get { return MaxFullDisplayValue; }
        }
        [NotNullValidation]
        public PhysicalValue YMinFullDisplayValue
        {
            get { return MaxFullDisplayValue * -1f; }
        }

        #endregion

        #region Methods

        private void Initialize()
        {
            // Order matters only as far as all three components must exist before ScalarComponents
            // is read. Each one gets this entity as its owner.
            _amplitudeScalarComponent = new XmcPhasorAmplitudeScalarComponent(this);
            _phaseScalarComponent = new XmcPhasorPhaseScalarComponent(this);
            _frequencyScalarComponent = new XmcPhasorFrequencyScalarComponent(this);
        }

        #endregion

        #region Persistance

        public static readonly PersistedElementDefinition<XmcMachinePhasorDataEntity> PersistanceDefinition;

        static XmcMachinePhasorDataEntity()
        {
            // The property list is empty, so only the values defined by the base static entity
            // definition are saved and restored.
            PersistanceDefinition = new PersistedElementDefinition<XmcMachinePhasorDataEntity>(
                nameof(XmcMachinePhasorDataEntity),
                new IPropertyDefinition<XmcMachinePhasorDataEntity>[]{},
                id => new XmcMachinePhasorDataEntity(id), 
                XmcMachineStaticDataEntity.PersistanceDefinition);
        }

        #endregion
    }
}
