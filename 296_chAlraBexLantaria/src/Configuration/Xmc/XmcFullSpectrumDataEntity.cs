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
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Configuration.Validation;
using ch.AlraBex.Lantaria.Model;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
    /// <summary>
    /// Full spectrum built from two perpendicular shaft spectra, X and Y, taken from a dual shaft
    /// relative processing block.
    /// </summary>
    [FullSpectrumPhysicalQuantitiesValidation("07EC4632-D378-43b7-A244-64CD6BCCAECF")]
    public class XmcFullSpectrumDataEntity : XmcDataEntity, IXmcDualShaftRelativeDataEntity, IXmcRelativeShaftSortedDataEntity, IXmcMultiChannelSpectrumDataEntity
    {
        #region PersistedElementDefinition
        /// <summary>
        /// Registers the persisted shape; the property names are the stored keys, so renaming them
        /// makes saved configurations unreadable.
        /// </summary>
        static XmcFullSpectrumDataEntity()
        {
            var dEntityType = "XmcFullSpectrumDataEntity";

            var pDefinitions = new IPropertyDefinition<XmcFullSpectrumDataEntity>[]
            {
                new ObjectDefinition<XmcFullSpectrumDataEntity, int>("SortIndex", n => n.SortIndex, (n, v) => n.SortIndex = v, true),
                new ObjectDefinition<XmcFullSpectrumDataEntity, XmcSpectrumDataEntity>("XSpectrum", n => n.XSpectrum, (n, v) => n.XSpectrum = v, false),
                new ObjectDefinition<XmcFullSpectrumDataEntity, XmcSpectrumDataEntity>("YSpectrum", n => n.YSpectrum, (n, v) => n.YSpectrum = v, false)
            };

            // Chains to the base persistence definition so inherited properties are stored too;
            // the factory uses the private constructor to keep the stored identifier.
            PersistanceDefinition = new PersistedElementDefinition<XmcFullSpectrumDataEntity>(
                dEntityType, pDefinitions, id => new XmcFullSpectrumDataEntity(id), XmcDataEntity.PersistanceDefinition, null);
        }

        /// <summary>
        /// Definition object
        /// </summary>
        public static readonly PersistedElementDefinition<XmcFullSpectrumDataEntity> PersistanceDefinition;

        #endregion

        #region Constructor

        /// <summary>
        /// Creates a new instance of the <c>XmcFullSpectrumDataEntity</c> class.
        /// </summary>
        public XmcFullSpectrumDataEntity() { }
        /// <summary>
        /// Creates a new instance of the <c>XmcFullSpectrumDataEntity</c> class with a predefined identifier.
        /// </summary>
        /// <param name="id">The identifier of the <c>XmcFullSpectrumDataEntity</c> to be created.</param>
        private XmcFullSpectrumDataEntity(Guid id)
            : base(id) { }

        #endregion

        #region Properties

        protected override ConfigurationNodeType NodeType => XmcConfigurationNodeTypeProvider.XmcFullSpectrumDataEntity;

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// Gets or sets the index of the spectrum inside the full spectrum.
        /// </summary>
        public int SortIndex { get; set; }

        /// <summary>
        /// Gets a value indicating whether or not the data are produced by a card.
        /// </summary>
        public bool IsDataProducedByCard => false;

        /// <summary>
        /// Gets the source spectrums of the full spectrum.
        /// </summary>
        public IEnumerable<ISpectrumDataEntity> SourceSpectrums
        {
            get
            {
                // Holds at most two entries; an unassigned spectrum is left out, so the result can
                // be empty but never holds null.
                var spectrums = new List<ISpectrumDataEntity>(2);
                if (XSpectrum != null)
                    spectrums.Add(XSpectrum);
                if (YSpectrum != null)
                    spectrums.Add(YSpectrum);
                return spectrums;
            }
        }

        /// <summary>
        /// Gets the data type.
        /// </summary>
        public override DataType DataType => DataType.Spectrum;

        /// <summary>
        /// Gets the physical quantity of the data.
        /// </summary>
        public override PhysicalQuantity PhysicalQuantity
        {
            get
            {
                PhysicalQuantity result = null;
                // The X block takes precedence; Y is used only when X is missing, and the result
                // is null when neither block exists.
                if (DualShaftRelativeProcessingBlock != null)
                {
                    if (DualShaftRelativeProcessingBlock.XProcessingBlock != null)
                        result = DualShaftRelativeProcessingBlock.XProcessingBlock.GetFrequencyDomainPhysicalQuantity(MeasurementMode);
                    else if (DualShaftRelativeProcessingBlock.YProcessingBlock != null)
                        result = DualShaftRelativeProcessingBlock.YProcessingBlock.GetFrequencyDomainPhysicalQuantity(MeasurementMode);
                }
                return result;
            }
        }

        public override Rectifier MeasuredDataRectifier
        {
            get
            {
                return XSpectrum != null
                    ? XSpectrum.MeasuredDataRectifier
                    : YSpectrum?.MeasuredDataRectifier;
            }
        }

        public override ActivationState ActivationState => ConfigurationNode.DetermineActivationState(IsDisabled, Parent, XSpectrum, YSpectrum);

        public override XmcMeasurementMode MeasurementMode
        {
            get
            {
                // Both spectra must exist and agree; a mismatch or a missing side gives Unknown
                // rather than picking one side.
                if (XSpectrum != null && YSpectrum != null &&
                     XSpectrum.MeasurementMode == YSpectrum.MeasurementMode)
                    return XSpectrum.MeasurementMode;
                return XmcMeasurementMode.Unknown;
            }
        }

        /// <summary>
        /// Gets the processing block.
        /// </summary>
        /// <value>The processing block.</value>
        [DependsOnProperty("Parent")]
        public XmcDualShaftRelativeProcessingBlock DualShaftRelativeProcessingBlock => GetValue<XmcDualShaftRelativeProcessingBlock>("DualShaftRelativeProcessingBlock");

        /// <summary>
        /// Gets the settings related to sampling.
        /// </summary>
        public XmcSamplingSettings Sampling
        {
            get
            {
                // Like PhysicalQuantity, this gives null when there is no dual shaft relative
                // processing block.
                if (DualShaftRelativeProcessingBlock?.XProcessingBlock != null)
                    return DualShaftRelativeProcessingBlock.XProcessingBlock.SamplingSettings;
                return DualShaftRelativeProcessingBlock?.YProcessingBlock?.SamplingSettings;
            }
        }

        /// <summary>
        /// Gets the settings related to sampling in base interface.
        /// </summary>
        ISamplingSettings IDynamicDataEntity.Sampling => Sampling;

        /// <summary>
        /// Gets the number of lines.
        /// </summary>
        public int LineCount
        {
            get
            {
                // Zero whenever either side is missing or empty. Otherwise the sides share one
                // line, for example 401 + 401 - 1 = 801 lines.
                if ((XSpectrum == null) || (YSpectrum == null) ||
                     (XSpectrum.LineCount <= 0) || (YSpectrum.LineCount <= 0))
                {
                    return 0;
                }
                return XSpectrum.LineCount + YSpectrum.LineCount - 1;
            }
        }

        /// <summary>
        /// Gets a value indicating whether or not the spectrum is a full spectrum.
        /// </summary>
        public bool IsFullSpectrum => true;

        /// <summary>
        /// Gets or sets the x spectrum.
        /// </summary>
        /// <value>The x spectrum.</value>
        [NotNullValidation("7C6394D3-FE9F-4d33-B3C0-4EDF01F6B16D", ValidationResultLevel.ActivationError)]
        [FullSpectrumSizeValidation("8BA1CE97-A359-48d3-8C79-CBFE1DADA177")]
        [RelativeShaftDataEntityProcessingBlockValidation("742A9593-136E-4282-BDBB-210AC520607C")]
        public XmcSpectrumDataEntity XSpectrum
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the y spectrum.
        /// </summary>
        /// <value>The y spectrum.</value>
        [NotNullValidation("F6482AAA-70CA-45f3-8139-BE41EC1216F8", ValidationResultLevel.ActivationError)]
        [RelativeShaftDataEntityProcessingBlockValidation("742A9593-136E-4282-BDBB-210AC520607C")]
        public XmcSpectrumDataEntity YSpectrum
        {
            get;
            set;
        }


        public override TimeSpan QuickestUpdateRate
        {
            get
            {
                // Keeps the shortest of the base rate and the two spectrum rates; a missing
                // spectrum does not take part.
                var result = base.QuickestUpdateRate;
                if (XSpectrum != null)
                {
                    if (XSpectrum.QuickestUpdateRate.CompareTo(result) < 0)
                    {
                        result = XSpectrum.QuickestUpdateRate;
                    }
                }
                if (YSpectrum != null)
                {
                    if (YSpectrum.QuickestUpdateRate.CompareTo(result) < 0)
                    {
                        result = YSpectrum.QuickestUpdateRate;
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Describes the maximum full display value.
        /// </summary>
        [NotNullValidation("DDC6FB81-A4D7-4ddc-9D20-D6E8BEC514AE", ValidationResultLevel.ActivationError)]
        public PhysicalValue MaxFullDisplayValue => DefaultMaxFullDisplayValue;

        /// <summary>
        /// Describes the minimum full display value.
        /// </summary>
        [NotNullValidation(ValidationResultLevel.ActivationError)]
        public PhysicalValue MinFullDisplayValue => DefaultMinFullDisplayValue;

        /// <summary>
        /// Describes the default maximum full display value.
        /// </summary>
        public PhysicalValue DefaultMaxFullDisplayValue => PhysicalValue.Max(XSpectrum?.DefaultMaxFullDisplayValue, YSpectrum?.DefaultMaxFullDisplayValue);

        /// <summary>
        /// Describes the default minimum full display value.
        /// </summary>
        public PhysicalValue DefaultMinFullDisplayValue => MeasuredMinValue;

        /// <summary>
        /// Describes the maximum spectrum for the overall spectrum.
        /// </summary>
        public PhysicalValue MeasuredMaxValue => PhysicalValue.Max(XSpectrum?.MeasuredMaxValue, YSpectrum?.MeasuredMaxValue);

        /// <summary>
        /// Describes the minimum spectrum for the overall spectrum.
        /// </summary>
        public PhysicalValue MeasuredMinValue => MeasuredMaxValue != null ? new PhysicalValue(0f, MeasuredMaxValue.Unit, true) : null;

        /// <summary>
        /// Gets the max frequency of the X or Y spectrum.
        /// </summary>
        [NotNullValidation(ValidationResultLevel.ActivationError)]
        public PhysicalValue FrequencyMaxFullDisplayValue => (XSpectrum != null) ? ((ISpectrumDataEntity)XSpectrum).FrequencyMaxFullDisplayValue : ((ISpectrumDataEntity)YSpectrum)?.FrequencyMaxFullDisplayValue;

        /// <summary>
        /// Gets the min frequency of the X or Y spectrum.
        /// </summary>
        [NotNullValidation(ValidationResultLevel.ActivationError)]
        public PhysicalValue FrequencyMinFullDisplayValue
        {
            get
            {
                // The frequency axis is symmetric around zero, so the minimum is the negated
                // maximum. For example, a maximum of 500 Hz gives -500 Hz.
                if (XSpectrum != null)
                    return ((ISpectrumDataEntity)XSpectrum).FrequencyMaxFullDisplayValue*(-1f);

                if (YSpectrum != null)
                    return ((ISpectrumDataEntity)YSpectrum).FrequencyMaxFullDisplayValue*(-1f);

                return null;
            }
        }

        /// <summary>
        /// Gets the string that should be displayed before the name when the entity name gets default value.
        /// </summary>
        public override string AutoUserId
        {
            get
            {
                // The ordinal is added only when the processing block holds more than one full
                // spectrum. The format "0#" pads to two digits, so the third entry gives XFC03.
                var sb = new StringBuilder(@"XFC");
                var processingBlock = ProcessingBlock;
                // The order by measurement mode and then sort index sets the number, so changing
                // SortIndex can renumber the other full spectra.
                var list = processingBlock?.GetEntities<XmcFullSpectrumDataEntity>().Values
                    .OrderBy(sp => sp.MeasurementMode)
                    .ThenBy(sp => sp.SortIndex)
                    .ToList();
                if (list?.Count > 1)
                {
                    sb.Append((list.IndexOf(this) + 1).ToString("0#"));
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// Gets the preferred rectifier for the phase part of the spectrum
        /// </summary>
        /// <exception cref="NotSupportedException">Since phase spectrums do not exist, it always throws NotSupportedException.</exception>
        public Rectifier PhasePreferredRectifier => throw new NotSupportedException();

        /// <summary>
        /// Gets the rectifier that is used to internally compute the measured data for the phase part of the spectrum.
        /// </summary>
        /// <exception cref="NotSupportedException">Since phase spectrums do not exist, it always throws NotSupportedException.</exception>
        public Rectifier PhaseMeasuredDataRectifier => throw new NotSupportedException();

        /// <summary>
        /// Describes the maximum full display value for the phase part of the spectrum.
        /// </summary>
        /// <exception cref="NotSupportedException">Since phase spectrums do not exist, it always throws NotSupportedException.</exception>
        public PhysicalValue PhaseMaxFullDisplayValue => throw new NotSupportedException();

        /// <summary>
        /// Describes the minimum full display value for the phase part of the spectrum.
        /// </summary>
        /// <exception cref="NotSupportedException">Since phase spectrums do not exist, it always throws NotSupportedException.</exception>
        public PhysicalValue PhaseMinFullDisplayValue => throw new NotSupportedException();

        /// <summary>
        /// Gets a value indicating whether or not the spectrum has phase information or not.
        /// </summary>
        public bool HasPhase => false;

        /// <summary>
        /// Gets a string that contains the information about the window type.
        /// </summary>
        public string WindowTypeInfo => XSpectrum != null ? XSpectrum.WindowType.ToLocalizedString() : YSpectrum?.WindowType.ToLocalizedString();

        /// <summary>
        /// Gets integration count of spectrum, (Not implemented for this implementation).
        /// </summary>
        int IXmcSpectrumDataEntity.IntegrationCount => 0;

        /// <summary>
        /// Gets the source configuration nodes of the duplication.
        /// </summary>
        public override IEnumerable<ILantariaEntity> SourceEntities => new ILantariaEntity[] { XSpectrum, YSpectrum };
        #endregion

        #region Public_Methods

        /// <summary>
        /// Obtains the physical quantity of a frequency scalar.
        /// </summary>
        /// <param name="samplingMode">The sampling mode in which the spectrum should be computed.</param>
        /// <returns>A physical quantity of a frequency scalar.</returns>
        public PhysicalQuantity GetFrequencyPhysicalQuantity(SamplingMode samplingMode) =>
            XSpectrum != null ? XSpectrum.GetFrequencyPhysicalQuantity(samplingMode)
                                : YSpectrum?.GetFrequencyPhysicalQuantity(samplingMode);

        /// <summary>
        /// Removes the reference of an object.
        /// </summary>
        /// <param name="objToRemove">The object to remove from the node.</param>
        /// <param name="modifiedObjects">A list that will contain the identifiers of the objects that have been modified.</param>
        public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
        {
            var modified = false;

            // Both sides are checked separately, because the same spectrum may be assigned to X
            // and Y and then both must be cleared.
            if (objToRemove is XmcSpectrumDataEntity && XSpectrum != null && XSpectrum == objToRemove)
            {
                XSpectrum = null;
                modified = true;
            }

            if (objToRemove is XmcSpectrumDataEntity && YSpectrum != null && YSpectrum == objToRemove)
            {
                YSpectrum = null;
                modified = true;
            }

            if (modified)
            {
                // Each node is added to the list only once, even if several removals touch it.
                if (!modifiedObjects.Contains(this))
                {
                    modifiedObjects.Add(this);
                }
            }
            // The base class is called afterwards so that its own references are removed as well.
            base.RemoveReference(objToRemove, modifiedObjects);
        }

        /// <summary>
        /// Validates the node.
        /// </summary>
        /// <param name="results">The validation result collection.</param>
        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);

            if (XSpectrum != null)
            {
                // A full spectrum cannot use phase, so a source spectrum with HasPhase true is
                // reported as an error.
                this.ValidateProperty(c => c.XSpectrum.HasPhase, ValidationResultLevel.ActivationError,
                    XmcValidationResultMessageProvider.XSpectrumHasPhase, "XSpectrum", new ComparisonValidator<XmcFullSpectrumDataEntity, bool>(ComparisonOperator.Equal, true), results);
            }

            if (YSpectrum != null)
            {
                this.ValidateProperty(c => c.YSpectrum.HasPhase, ValidationResultLevel.ActivationError,
                    XmcValidationResultMessageProvider.YSpectrumHasPhase, "YSpectrum", new ComparisonValidator<XmcFullSpectrumDataEntity, bool>(ComparisonOperator.Equal, true), results);
            }
        }

        /// <summary>
        /// Copies the node from the source node.
        /// </summary>
        /// <param name="sourceNode">The source node.</param>
        /// <param name="cloneManager">A dictionary of all configuration objects that have been copied and their respective correspondence.</param>
        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);

            var sourceFullSpectrum = sourceNode as XmcFullSpectrumDataEntity;
            if (sourceFullSpectrum != null)
            {
                SortIndex = sourceFullSpectrum.SortIndex;

                // The source spectra are cloned only when the copy started above the spectra and
                // the processing block. When the copy starts from one of them, the references are
                // kept instead, so no duplicate spectra are created.
                if (!cloneManager.Origin.Is(ConfigurationNodeTypeProvider.SpectrumDataEntity) &&
                     !cloneManager.Origin.Is(XmcConfigurationNodeTypeProvider.XmcDualShaftRelativeProcessingBlock))
                {
                    if (sourceFullSpectrum.XSpectrum != null)
                        XSpectrum = cloneManager.GetClone(sourceFullSpectrum.XSpectrum);

                    if (sourceFullSpectrum.YSpectrum != null)
                        YSpectrum = cloneManager.GetClone(sourceFullSpectrum.YSpectrum);
                }
            }
        }

        protected override void GetParents(List<IConfigurationNode> parents)
        {
            base.GetParents(parents);
            // Avoids adding the processing block twice when the base has already added it.
            if (!parents.Contains(DualShaftRelativeProcessingBlock))
                parents.Add(DualShaftRelativeProcessingBlock);
        }

        /// <summary>
        /// Returns the parent of the configuration node.
        /// </summary>
        /// <param name="view">The configuration view.</param>
        /// <returns>The parent configuration node.</returns>
        public override IConfigurationNode GetParent(ConfigurationView view)
        {
            // In the hardware view the parent is the dual shaft relative processing block rather
            // than the default parent.
            if (view.Equals(ConfigurationView.Hardware))
                return DualShaftRelativeProcessingBlock;

            return base.GetParent(view);
        }

        protected override T GetProcessingBlock<T>() => DualShaftRelativeProcessingBlock as T;

        protected override void FillMetaData(MetaDataCollection collection)
        {
            base.FillMetaData(collection);
            collection.Add(XmcMetaData.SamplingMode);
            collection.Add(XmcMetaData.Bandwidth);
            collection.Add(XmcMetaData.SpectrumResolution);
            collection.Add(XmcMetaData.WindowType);
        }

        protected override void GetLinkedDataEntities<T>(DataEntityLink link, Predicate<T> filter, List<T> entities)
        {
            // The internal link returns the X and Y source spectra that match the requested type
            // and pass the filter. Any other link is handled by the base class.
            if (link == DataEntityLink.ExtractionSource)
            {
                var xSpectrum = XSpectrum as T;
                if (xSpectrum != null && filter(xSpectrum))
                {
                    entities.Add(xSpectrum);
                }
                var ySpectrum = YSpectrum as T;
                if (ySpectrum != null && filter(ySpectrum))
                {
                    entities.Add(ySpectrum);
                }
            }
            else
            {
                base.GetLinkedDataEntities<T>(link, filter, entities);
            }
        }
        #endregion
    }
}
