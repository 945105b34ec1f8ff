/*
 * Describes one frequency line taken from an XMC frequency-domain extraction as a static data
 * entity with two scalar components, amplitude then frequency, which Initialize builds from both
 * constructors. Physical quantity, rectifiers and display limits are not stored here: each getter
 * reads the Extraction value and asks it, and returns null when no extraction is set.
 * ComplexAveraging is the only value this class holds. The static constructor registers it for
 * persistence on top of the base static entity definition, and CopyFrom carries it over after the
 * base copy.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Model;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
    /// <summary>
    /// Represents a frequency line coming from an XMC machine (i.e. extracted from FFT data)
    /// </summary>
    public class XmcMachineFrequencyLineDataEntity : XmcMachineStaticDataEntity, Common.Configuration.DataEntities.IFrequencyLineDataEntity
    {
        #region Ctors

        /// <summary>
        /// Initializes a new instance of the <see cref="XmcMachineFrequencyLineDataEntity"/> class.
        /// </summary>
        public XmcMachineFrequencyLineDataEntity()
        {
            // Both constructors run Initialize, so the scalar components exist whether the entity
            // is created fresh or rebuilt with a known id.
            Initialize();
        }

        /// <summary>
        /// Initializes a new instance with a specific id of the <see cref="XmcMachineFrequencyLineDataEntity"/> class.
        /// </summary>
        /// <param name="id">The id.</param>
        private XmcMachineFrequencyLineDataEntity(Guid id) : base(id)
        {
            // This constructor is reached through the factory lambda in the static constructor,
            // which recreates persisted entities under their stored id.
            Initialize();
        }

        #endregion

        #region Private members
        /// <summary>
        /// Each component gets this entity as its owner in Initialize, and ScalarComponents returns
        /// them in the order amplitude, frequency.
        /// </summary>
        private XmcFrequencyLineAmplitudeScalarComponent _amplitudeScalarComponent;
        private XmcFrequencyLineFrequencyScalarComponent _frequencyScalarComponent;

        #endregion

        #region Overrides of DataEntity

        internal override int DeviceOutputCount
        {
            // Two outputs, one for each scalar component this entity exposes.
            get { return 2; }
        }

        protected override int AmplitudeComponentOutputIndex
        {
            // The amplitude component is the first output, matching its first place in
            // ScalarComponents.
            get { return 0; }
        }

        protected override ConfigurationNodeType NodeType
        {
            get { return XmcConfigurationNodeTypeProvider.XmcFrequencyLineDataEntity; }
        }

        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        public override IEnumerable<Common.Configuration.DataEntities.IScalarComponent> ScalarComponents
        {
            // A new array is built on every call, so callers can't change the entity's component
            // list through it.
            get { return new Common.Configuration.DataEntities.IScalarComponent[] { _amplitudeScalarComponent, _frequencyScalarComponent }; }
        }

        #endregion

        #region Public properties

        /// <inheritdoc />
        [DependsOnProperty("Parent")]
        public XmcFrequencyDomainExtraction Extraction
        {
            // Read from the stored values under ExtractionValueName. The attribute ties this
            // property to Parent, so it follows the node's position in the configuration.
            get { return GetValue<XmcFrequencyDomainExtraction>(ExtractionValueName); }
        }

        public override Common.Configuration.DataType DataType
        {
            get { return Common.Configuration.DataType.FrequencyLine; }
        }

        /// <summary>
        /// flag that defines if the line extraction should use complex averaging or not
        /// </summary>
        public bool ComplexAveraging { get; set; }

        #endregion

        #region Public Physicals and Rectifiers

        public override PhysicalQuantity PhysicalQuantity
        {
            // When Extraction is null the whole expression is null. Otherwise the extraction is
            // asked for the quantity of its amplitude output, and the Extraction getter runs a
            // second time to pass that output's index.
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

        public PhysicalQuantity FrequencyPhysicalQuantity
		{
            get
            {
                // Without an extraction the band unit is unknown, so the getter falls through to
                // null.
                if( Extraction != null)
                {
                    // A Hz band maps to plain frequency and an Order band maps to tracked
                    // frequency. Any other band unit throws instead of returning null.
                    switch( Extraction.BandUnit)
                    {
                        case XmcFrequencyBandUnit.Hz:
                            return SystemUnitsProvider.PhysicalQuantities.Frequency;
                        case XmcFrequencyBandUnit.Order:
                            return SystemUnitsProvider.PhysicalQuantities.TrackedFrequency;
                        default:
                            throw new NotSupportedException();
                    }
                }
                return null;
            }
		}

        /// <summary>
        /// The getter yields null whenever Extraction is null, and the validation attribute then
        /// flags this property. The constant 2 is passed to the extraction unchanged.
        /// </summary>
        [NotNullValidation]
        public PhysicalValue FrequencyMaxFullDisplayValue
		{
            get { return Extraction?.GetDefaultMaxFullDisplayValue(2); }
        }

        [NotNullValidation]
        public PhysicalValue FrequencyMinFullDisplayValue
        {
            get { return Extraction?.GetDefaultMinFullDisplayValue(2); }
        }

        #endregion


        #region Methods

        /// <summary>
        /// Copy Values from a source node
        /// </summary>
        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            // The base copy runs first so shared state is in place. The flag is copied only when
            // the source has this same type; for other sources ComplexAveraging keeps its current
            // value.
            base.CopyFrom(sourceNode, cloneManager);

            var source = sourceNode as XmcMachineFrequencyLineDataEntity;
            if (source != null)
            {
                ComplexAveraging = source.ComplexAveraging;
            }
        }

        private void Initialize()
        {
            _amplitudeScalarComponent = new XmcFrequencyLineAmplitudeScalarComponent(this);
            _frequencyScalarComponent = new XmcFrequencyLineFrequencyScalarComponent(this);
        }

        #endregion

        #region Persistance

        public static readonly PersistedElementDefinition<XmcMachineFrequencyLineDataEntity> PersistanceDefinition;

        private const string ComplexAveragingValueName = nameof(ComplexAveraging);

        /// <summary>
        /// The static constructor runs before the first use of the type, so PersistanceDefinition
        /// is set before ElementDefinition can return it. The definition lists only
        /// ComplexAveraging, with a getter and setter lambda, and builds on the base static entity
        /// definition for the inherited values.
        /// </summary>
        static XmcMachineFrequencyLineDataEntity()
        {
            PersistanceDefinition = new PersistedElementDefinition<XmcMachineFrequencyLineDataEntity>(
                nameof(XmcMachineFrequencyLineDataEntity),
                new IPropertyDefinition<XmcMachineFrequencyLineDataEntity>[]
                {
                    new ObjectDefinition<XmcMachineFrequencyLineDataEntity, bool>(
                        ComplexAveragingValueName, n=> n.ComplexAveraging, (n,v) => n.ComplexAveraging = v, true),
                },
                id => new XmcMachineFrequencyLineDataEntity(id),
                XmcMachineStaticDataEntity.PersistanceDefinition);
        }

        #endregion
    }
}
