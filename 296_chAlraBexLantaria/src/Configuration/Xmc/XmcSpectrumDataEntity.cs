/*
 * Models a spectrum entry in a configuration tree and derives most of its values from the dynamic
 * processing and processing block above it. Four values are stored: the custom-range flag, the raw
 * custom min and max, and the phase flag. The persistence definition and CopyFrom both move
 * exactly these four, and read and write the fields directly. The ISpectrumDataEntity members
 * resolve the effective amplitude range by taking the custom value only when the flag is set, and
 * otherwise using defaults from the processing block. Frequency bounds come from the block's
 * sampling settings. Linked-entity lookup reaches the source waveform, extraction results and
 * multichannel spectra.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Configuration.Validation.Xmc;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
    public class XmcSpectrumDataEntity : XmcDynamicDataEntity, IXmcSpectrumDataEntity
    {
        #region Data

        /// <summary>
        /// Raw custom maximum, possibly null; persistence and CopyFrom use this field, not the
        /// property, so the fallback default is never stored in its place.
        /// </summary>
        private PhysicalValue _customMaxFullDisplayValue;

        /// <summary>
        /// Raw custom minimum, with the same handling as the maximum field.
        /// </summary>
        private PhysicalValue _customMinFullDisplayValue;

        #endregion

        #region Public properties

        /// <summary>
        /// The persistance definition.
        /// </summary>
        public static readonly PersistedElementDefinition<XmcSpectrumDataEntity> PersistanceDefinition =
            new PersistedElementDefinition<XmcSpectrumDataEntity>(LantariaNames.XmcSpectrumDataEntity,
                new IPropertyDefinition<XmcSpectrumDataEntity>[]
                {
                    new ObjectDefinition<XmcSpectrumDataEntity, bool>(LantariaNames.XmcSpectrumDataEntity_UseCustomFullDisplayValues,
                        n => n.UseCustomFullDisplayValues, (n, v) => n.UseCustomFullDisplayValues = v),
                    new ObjectDefinition<XmcSpectrumDataEntity, PhysicalValue>(LantariaNames.XmcSpectrumDataEntity_CustomLowFullDisplayValue,
                        n => n._customMinFullDisplayValue, (n, v) => n._customMinFullDisplayValue = v),
                    new ObjectDefinition<XmcSpectrumDataEntity, PhysicalValue>(LantariaNames.XmcSpectrumDataEntity_CustomHighFullDisplayValue,
                        n => n._customMaxFullDisplayValue, (n, v) => n._customMaxFullDisplayValue = v),
										new ObjectDefinition<XmcSpectrumDataEntity, bool>(LantariaNames.XmcSpectrumDataEntity_HasPhase,
                        n => n.HasPhase, (n, v) => n.HasPhase = v),
                }, id => new XmcSpectrumDataEntity(id), XmcDynamicDataEntity.PersistanceDefinition);

        /// <summary>
        /// Gets the persistance.
        /// </summary>
        /// <value>The persistance.</value>
        public override IElementDefinition ElementDefinition
        {
            // The static definition persists four values, chains to the base definition, and
            // creates instances through the private Guid constructor.
            get { return PersistanceDefinition; }
        }

        /// <summary>
        /// The node type.
        /// </summary>
        protected override ConfigurationNodeType NodeType
        {
            get { return XmcConfigurationNodeTypeProvider.XmcSpectrumDataEntity; }
        }

        /// <summary>
        /// Gets the data measurement type.
        /// </summary>
        /// <value>The data measurement.</value>
        public override DataType DataType
        {
            get { return DataType.Spectrum; }
        }

        /// <summary>
        /// Number of lines
        /// </summary>
        public int LineCount
        {
            get
            {
                // The waveform size divided by 2.56, with the cast truncating toward zero; for
                // example, a size of 1000 gives 390.625, which becomes 390 lines.
                return (int)(Processing.WaveformSize / 2.56f);
            }
        }

        public bool IsFullSpectrum
        {
            // A constant; no path here returns true.
            get { return false; }
        }

        /// <summary>
        /// Gets the physical quantity.
        /// </summary>
        /// <value>The name.</value>
        public override PhysicalQuantity PhysicalQuantity
        {
            // Null whenever Processing is null.
            get { return Processing?.FrequencyDomainPhysicalQuantity; }
        }

        /// <summary>
        /// Gets the measured data rectifier.
        /// </summary>
        /// <value>The measured data rectifier.</value>
        public override Rectifier MeasuredDataRectifier
        {
            get { return SystemRectifierProvider.FrequencyDomain.BandRms.ScaledPeak; }
        }

        /// <summary>
        /// Gets the preferred rectifier to use for the Phase Display
        /// </summary>
        public Rectifier PhasePreferredRectifier
        {
            get { return SystemRectifierProvider.Phase.PhaseCosLagAllPositive; }
        }

        /// <summary>
        /// Gets the measured data rectifier for a Phase.
        /// </summary>
        public Rectifier PhaseMeasuredDataRectifier
        {
            get { return SystemRectifierProvider.Phase.PhaseCosLeadNegativeAndPositive; }
        }

        public bool UseCustomFullDisplayValues { get; set; }

        public PhysicalValue CustomMinFullDisplayValue
        {
            get
            {
                // Passes the stored value, the current physical quantity and a fallback yielding
                // the default minimum; the fallback ignores its argument.
                return GetMatchingPhysicalValue(_customMinFullDisplayValue, PhysicalQuantity, pq => DefaultMinFullDisplayValue);
            }
            set { _customMinFullDisplayValue = value; }
        }

        public PhysicalValue CustomMaxFullDisplayValue
        {
            get
            {
                // Same pattern as the minimum, with the default maximum as fallback.
                return GetMatchingPhysicalValue(_customMaxFullDisplayValue, PhysicalQuantity, pq => DefaultMaxFullDisplayValue);
            }
            set { _customMaxFullDisplayValue = value; }
        }

        public PhysicalValue DefaultMinFullDisplayValue
        {
            get
            {
                // The default minimum is simply the measured minimum from the processing block.
                return MeasuredMinValue;
            }
        }

        public PhysicalValue DefaultMaxFullDisplayValue
        {
            get
            {
                // Passes true, whereas MeasuredMaxValue passes false for the same call; both are
                // null when Processing or its block is null.
                return Processing?.ProcessingBlock?.GetMaxFullDisplayValue(this, true);

            }
        }

        public PhysicalValue MeasuredMinValue
        {
            get
            {
                // Null when Processing or its block is missing.
                return Processing?.ProcessingBlock?.GetMinFullDisplayValue(this);
            }
        }

        public PhysicalValue MeasuredMaxValue
        {
            get
            {
                return Processing?.ProcessingBlock?.GetMaxFullDisplayValue(this, false);

            }
        }

        public XmcDynamicProcessingWindowType WindowType
        {
            get
            {
                // Window type is read from principal or auxiliary processing; any other
                // processing, or none, yields the enum's zero value.
                var p = Processing as XmcPrincipalDynamicProcessing;
                if (p != null)
                {
                    return p.WindowType;
                }
                var p1 = Processing as XmcAuxiliaryDynamicProcessing;
                if (p1 != null)
                {
                    return p1.WindowType;
                }
                else
                {
                    return 0;
                }
            }
        }

        public int IntegrationCount
        {
            get
            {
                // Only principal processing has an integration count; otherwise 0.
                var p = Processing as XmcPrincipalDynamicProcessing;
                if (p != null)
                {
                    return p.IntegrationCount;
                }
                return 0;
            }
        }

        #endregion

        public override string AutoUserId
        {
            get
            {
                // Builds an automatic name: "Spectrum", plus a 1-based position when the block
                // holds more than one spectrum.
                StringBuilder res = new StringBuilder("Spectrum");

				// Sorts the block's spectra by MeasurementMode; OrderBy is stable, so ties keep
				// the entity collection's order. The result is null when there is no block.
				List<XmcSpectrumDataEntity> byOrder = ProcessingBlock ?.GetEntities<XmcSpectrumDataEntity>().Values.OrderBy(sp=>sp.MeasurementMode).ToList();
                // With three spectra and this one second, the name is "Spectrum2". If this entity
                // is missing from the list, IndexOf gives -1, the value 0 formats as empty under
                // "#", and the name stays "Spectrum".
                if (byOrder?.Count > 1) { res.Append((byOrder.IndexOf(this) + 1).ToString("#;0",System.Globalization.CultureInfo.InvariantCulture)); } 
                return res.ToString();
            }

        }

		/// <summary>
		/// True if this spectrum has an additional Phase displayed
		/// </summary>
		public bool HasPhase { get; set; }

        /// <summary>
        /// Gets the max display range associated to a Phase
        /// </summary>
        public PhysicalValue PhaseMaxFullDisplayValue
        {
            get
            {
                // The phase display maximum is the preferred phase rectifier's maximum, converted
                // to the phase quantity's default unit.
                return SystemRectifierProvider.Phase.GetMaximumValue(PhasePreferredRectifier)
                                              .ConvertTo(SystemUnitsProvider.PhysicalQuantities.Phase.DefaultUnit);
            }
        }

        /// <summary>
        /// Gets the min display range associated to a Phase
        /// </summary>
        public PhysicalValue PhaseMinFullDisplayValue
        {
            get
            {
                // Minimum counterpart, using the same rectifier and unit conversion.
                return SystemRectifierProvider.Phase.GetMinimumValue(PhasePreferredRectifier)
                                              .ConvertTo(SystemUnitsProvider.PhysicalQuantities.Phase.DefaultUnit);
            }
        }

        #region Explicit implementation

        /// <summary>
        /// The range validation attribute reports at warning level.
        /// </summary>
        [FullDisplayRangeValidation("DC0C2A71-7B5B-4817-A697-1FC1D72DC90B", Level = ValidationResultLevel.Warning)]
        PhysicalValue ISpectrumDataEntity.MaxFullDisplayValue
        {
            get
            {
                var customMaxFullDisplayValue = CustomMaxFullDisplayValue;
                // The custom value wins only when the flag is set and the value is non-null;
                // otherwise the processing block default is used.
                if (UseCustomFullDisplayValues && customMaxFullDisplayValue != null)
                {
                    return customMaxFullDisplayValue;
                }
                return DefaultMaxFullDisplayValue;
            }
        }

        PhysicalValue ISpectrumDataEntity.MinFullDisplayValue
        {
            get
            {
                var customMinFullDisplayValue = CustomMinFullDisplayValue;
                // Same selection rule as the maximum, using the custom or default minimum.
                if (UseCustomFullDisplayValues && customMinFullDisplayValue != null)
                {
                    return customMinFullDisplayValue;
                }
                return DefaultMinFullDisplayValue;
            }
        }

        PhysicalValue ISpectrumDataEntity.FrequencyMaxFullDisplayValue
        {
            get
            {
                // The upper frequency bound is the sampling bandwidth; it is null when the block
                // is not an XmcDynamicProcessingBlock.
                return (ProcessingBlock as XmcDynamicProcessingBlock)?.SamplingSettings.BandwidthPhysicalValue;
            }
        }

        PhysicalValue ISpectrumDataEntity.FrequencyMinFullDisplayValue
        {
            get
            {
                var procBlock = ProcessingBlock as XmcDynamicProcessingBlock;
				if (procBlock != null)
				{
                    // The lower frequency bound is zero in the unit matching the sampling mode:
                    // hertz for fixed frequency, orders for order tracking. Any other mode throws.
                    switch (procBlock.SamplingSettings.Mode)
                    {
                        case SamplingMode.FixedFrequency:
                            return new PhysicalValue(0, SystemUnitsProvider.Units.Hertz);

                        case SamplingMode.OrderTracked:
                            return new PhysicalValue(0, SystemUnitsProvider.Units.Orders);

                        default:
                            throw new NotSupportedException();
                    }
                }
                // Reached only when there is no dynamic processing block.
                return null;
			}
        }

        #endregion

        public string WindowTypeInfo
        {
            get
            {
                // The display text for the window type derived above.
                return WindowType.ToLocalizedString();
            }
        }

        #region Construction

        /// <summary>
        /// Test constructor. Should be avoided.
        /// </summary>
        public XmcSpectrumDataEntity()
        {
        }

        /// <summary>
        /// User constructor
        /// </summary>
        private XmcSpectrumDataEntity(Guid id)
            : base(id)
        {
        }

        #endregion

        /// <summary>
        /// Gets the frequency physical quantity for the given sampling mode.
        /// </summary>
        /// <returns> The frequency physical quantity.</returns>
        public PhysicalQuantity GetFrequencyPhysicalQuantity(SamplingMode samplingMode)
        {
            // Maps a sampling mode to a physical quantity, in parallel with the mode switch in
            // FrequencyMinFullDisplayValue; unknown modes throw.
            switch (samplingMode)
            {
                case SamplingMode.FixedFrequency:
                    return SystemUnitsProvider.PhysicalQuantities.Frequency;

                case SamplingMode.OrderTracked:
                    return SystemUnitsProvider.PhysicalQuantities.TrackedFrequency;

                default:
                    throw new NotSupportedException();
            }
        }

        protected override void GetParents(List<IConfigurationNode> parents)
        {
            // Base parents come first, then the processing block, which is reached through
            // Processing without a null check.
            base.GetParents(parents);
            parents.Add(Processing.ProcessingBlock);
        }

        public override IConfigurationNode GetParent(ConfigurationView view)
        {
            // In the hardware view the processing block is the direct parent; every other view
            // defers to the base.
            if (view.Equals(ConfigurationView.Hardware))
            {
                return Processing.ProcessingBlock;

            }
            return base.GetParent(view);
        }


        protected override void CopyFrom(ConfigurationNode sourceNode, Lantaria.Common.Configuration.CloneManager.ConfigCloneManager cloneManager)
        {
            // Base state is copied first; the spectrum-specific values are copied only when the
            // source is also this type.
            base.CopyFrom(sourceNode, cloneManager);
            var sourceSpectrum = sourceNode as XmcSpectrumDataEntity;
            if (sourceSpectrum != null)
            {
                // Raw fields are copied rather than the getters, so a null custom value stays null
                // and keeps falling back to the default.
                _customMinFullDisplayValue = sourceSpectrum._customMinFullDisplayValue;
                _customMaxFullDisplayValue = sourceSpectrum._customMaxFullDisplayValue;
                UseCustomFullDisplayValues = sourceSpectrum.UseCustomFullDisplayValues;
                HasPhase = sourceSpectrum.HasPhase;
			}
        }

        protected override void GetLinkedDataEntities<T>(DataEntityLink link, Predicate<T> filter, List<T> entities)
        {
            switch (link)
            {
                // The extraction source is the waveform of principal processing, added only if it
                // is a T and passes the filter.
                case DataEntityLink.ExtractionSource:
                    var waveForm = (this.Processing as XmcPrincipalDynamicProcessing)?.Waveform as T;
                    if (waveForm != null && filter(waveForm))
                    {
                        entities.Add(waveForm);
                    }
                    break;

				// Extraction results are gathered from two places: entities produced by
				// frequency-domain extractions in this block, and multichannel spectra on the card
				// that list this spectrum as a source.
				case DataEntityLink.ExtractionResult:
					if (this.ProcessingBlock != null)
					{
						// Every entity of each frequency-domain extraction is gathered and then
						// filtered by type and predicate; this includes entities derived from
						// other spectra in the same block.
						entities.AddRange(
						  (from
							xmcExtraction in this.ProcessingBlock.Extractions
							let
							  xmcFrequencyDomainExtraction = xmcExtraction as XmcFrequencyDomainExtraction
							where xmcFrequencyDomainExtraction != null
							from machineStaticDataEntity in xmcFrequencyDomainExtraction.Entities
							select machineStaticDataEntity).OfType<T>().Where(e => filter(e)));
						// Find static Multichannel Spectra
						entities.AddRange(ProcessingBlock.Card.GetEntities<IXmcMultiChannelSpectrumDataEntity>().
							Where(e => e.Value.SourceSpectrums.Contains(this)).
							Select(p => p.Value).
							OfType<T>().
							Where(e => filter(e)));
					}
					// Nothing is added when there is no processing block.
					break;

                default:
                    // Other link kinds are resolved by the base class.
                    base.GetLinkedDataEntities(link, filter, entities);
                    break;
            }
        }

        /// <summary>
        /// Fill the meta data collection with all currently available and computable filters.
        /// </summary>
        /// <param name="collection"> The collection.</param>
        protected override void FillMetaData(Lantaria.Common.Configuration.MetaData.MetaDataCollection collection)
        {
            base.FillMetaData(collection);
            // After the base metadata, spectrum resolution and window type are added as filterable
            // entries.
            collection.Add(XmcMetaData.SpectrumResolution);
			collection.Add(XmcMetaData.WindowType);
		}

	}
}
