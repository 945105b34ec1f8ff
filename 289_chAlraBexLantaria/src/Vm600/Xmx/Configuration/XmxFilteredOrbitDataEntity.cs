/*
 * Builds an orbit data entity from two vector data entities, one for each axis of a dual channel.
 * For each axis it follows the owner's processing block to the dual channel, then to that axis's
 * single channel and its standard dynamic processing. From that processing's domain static
 * entities it picks the vector whose frequency parameters match Frequency. Sampling, point count
 * and physical quantity prefer the X axis and fall back to Y, while measurement mode comes from X
 * alone. Frequency is the only persisted property here, and the static definition lets the
 * persistence layer recreate the entity by id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Global.ProcessingBlocks;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Global.ProcessingBlocks.DynamicProcessing;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
    public class XmxFilteredOrbitDataEntity : XmxDataEntity, IXmxFilteredOrbitDataEntity
    {
        public static readonly PersistedElementDefinition<XmxFilteredOrbitDataEntity> PersistanceDefinition;

        /// <summary>
        /// Null when the owner, its processing block, the channel, the slot or its object is
        /// missing, when the channel is not an XmxDualChannel, or when the object is not an
        /// XmxSingleChannel; the Y getter below follows the same path.
        /// </summary>
        private XmxSingleChannel XSingleChannel => (EntityOwner?.ProcessingBlock?.Channel as XmxDualChannel)?.XSingleChannelSlot?.Object as XmxSingleChannel;

        private XmxSingleChannel YSingleChannel => (EntityOwner?.ProcessingBlock?.Channel as XmxDualChannel)?.YSingleChannelSlot?.Object as XmxSingleChannel;

        /// <summary>
        /// Only a processing block of type XmxDynamicWithProcessingsProcessingBlock yields standard
        /// processing; any other block type leaves this null, and the X vector, sampling and
        /// measurement mode follow from it.
        /// </summary>
        private XmxStandardDynamicProcessing XStandardProcessing => (XSingleChannel?.ProcessingBlock as XmxDynamicWithProcessingsProcessingBlock)?.Monitoring.StandardProcessing;

        private XmxStandardDynamicProcessing YStandardProcessing => (YSingleChannel?.ProcessingBlock as XmxDynamicWithProcessingsProcessingBlock)?.Monitoring.StandardProcessing;

        protected override ConfigurationNodeType NodeType => XmxConfigurationNodeTypeProvider.XmxFilteredOrbitDataEntity;

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        public override DataType DataType => DataType.Orbit;

        /// <summary>
        /// Recomputed by GetXVector on every read and never cached, so it reflects the current
        /// owner, channel wiring and Frequency.
        /// </summary>
        public XmxVectorDomainDataEntity XVector => GetXVector();

        IVectorDataEntity IFilteredOrbitDataEntity.XVector => XVector;

        public XmxVectorDomainDataEntity YVector => GetYVector();

        IVectorDataEntity IFilteredOrbitDataEntity.YVector => YVector;

        IDataEntity IDualChannelDataEntity.XDataEntity => XVector;

        IDataEntity IDualChannelDataEntity.YDataEntity => YVector;

        public PhysicalValue Frequency
        {
            get => GetValue<PhysicalValue>();
            set => SetValue(value);
        }

        public override Rectifier MeasuredDataRectifier => null;

        /// <summary>
        /// Uses the X processing's sampling when X processing exists, even if that sampling is
        /// null; only without X processing does it read Y's, and it is null when neither axis has
        /// processing.
        /// </summary>
        public ISamplingSettings Sampling => XStandardProcessing != null ? XStandardProcessing.Sampling : YStandardProcessing?.Sampling;

        /// <summary>
        /// Falls back from X to Y waveform point count, and is 0 when neither axis has a waveform.
        /// </summary>
        public int PointCount => XStandardProcessing?.Waveform?.PointCount ?? YStandardProcessing?.Waveform?.PointCount ?? 0;

        /// <summary>
        /// Read from the X axis only; a missing X processing gives Unknown even when Y processing
        /// is present.
        /// </summary>
        public override XmxMeasurementMode MeasurementMode => XStandardProcessing?.MeasurementMode ?? XmxMeasurementMode.Unknown;

        public PhysicalValue XMaxFullDisplayValue
        {
            get
            {
                // Returns null for a missing vector before GetMaxAbs is called; the max and min
                // getters pass the same two vector values and differ only in the invert flag.
                if (XVector == null)
                {
                    return null;
                }

                return PhysicalValue.GetMaxAbs(XVector?.MaxFullDisplayValue, XVector?.MinFullDisplayValue);
            }
        }

        public PhysicalValue XMinFullDisplayValue
        {
            get
            {
                if (XVector == null)
                {
                    return null;
                }

                return PhysicalValue.GetMaxAbs(XVector?.MaxFullDisplayValue, XVector?.MinFullDisplayValue, invert: true);
            }
        }

        public PhysicalValue YMaxFullDisplayValue
        {
            get
            {
                if (YVector == null)
                {
                    return null;
                }

                return PhysicalValue.GetMaxAbs(YVector?.MaxFullDisplayValue, YVector?.MinFullDisplayValue);
            }
        }

        public PhysicalValue YMinFullDisplayValue
        {
            get
            {
                if (YVector == null)
                {
                    return null;
                }

                return PhysicalValue.GetMaxAbs(YVector?.MaxFullDisplayValue, YVector?.MinFullDisplayValue, invert: true);
            }
        }

        public PhysicalValue XDefaultMaxFullDisplayValue
        {
            get
            {
                if (XVector == null)
                {
                    return null;
                }

                // Same combination as XMaxFullDisplayValue, but built from the vector's default
                // display range instead of its current one.
                return PhysicalValue.GetMaxAbs(XVector.DefaultMaxFullDisplayValue, XVector.DefaultMinFullDisplayValue);
            }
        }

        public PhysicalValue XDefaultMinFullDisplayValue
        {
            get
            {
                if (XVector == null)
                {
                    return null;
                }

                return PhysicalValue.GetMaxAbs(XVector.DefaultMaxFullDisplayValue, XVector.DefaultMinFullDisplayValue, invert: true);
            }
        }

        public PhysicalValue YDefaultMaxFullDisplayValue
        {
            get
            {
                if (YVector == null)
                {
                    return null;
                }

                return PhysicalValue.GetMaxAbs(YVector.DefaultMaxFullDisplayValue, YVector.DefaultMinFullDisplayValue);
            }
        }

        public PhysicalValue YDefaultMinFullDisplayValue
        {
            get
            {
                if (YVector == null)
                {
                    return null;
                }

                return PhysicalValue.GetMaxAbs(YVector.DefaultMaxFullDisplayValue, YVector.DefaultMinFullDisplayValue, invert: true);
            }
        }

        /// <summary>
        /// Taken from the X vector, or from the Y vector when no X vector matches; null when
        /// neither does.
        /// </summary>
        public override PhysicalQuantity PhysicalQuantity => XVector?.PhysicalQuantity ?? YVector?.PhysicalQuantity;

        /// <summary>
        /// Resolves the single channel along the same path as XSingleChannel, then reads the sensor
        /// orientation from its input channel.
        /// </summary>
        public AngleValue XSensorOrientation => ((EntityOwner?.ProcessingBlock?.Channel as XmxDualChannel)?.XSingleChannelSlot?.Object as XmxSingleChannel)?.InputChannel.SensorOrientation;

        public AngleValue YSensorOrientation => ((EntityOwner?.ProcessingBlock?.Channel as XmxDualChannel)?.YSingleChannelSlot?.Object as XmxSingleChannel)?.InputChannel.SensorOrientation;

        /// <summary>
        /// Stored as a property value and the root of every channel and processing lookup in this
        /// class; with no owner, both vectors and all derived values are null or defaults.
        /// </summary>
        public IXmxDataEntityOwner EntityOwner => GetValue<IXmxDataEntityOwner>();

        /// <summary>
        /// Always holds two entries, X then Y, and either entry can be null when no matching vector
        /// is found.
        /// </summary>
        public override IEnumerable<ILantariaEntity> SourceEntities => new ILantariaEntity[] { XVector, YVector };

        public XmxFilteredOrbitDataEntity()
        {
            // A new entity starts at a frequency of 1 in order units, so GetDefaultName formats
            // its name with 1.
            Frequency = new PhysicalValue(1, SystemUnitsProvider.Units.Orders, true);
        }

        /// <summary>
        /// Used only by the persistence factory; it leaves Frequency unset so the persisted value
        /// can be loaded.
        /// </summary>
        private XmxFilteredOrbitDataEntity(Guid id)
            : base(id)
        {
        }

        public PhysicalQuantity GetTimePhysicalQuantity(SamplingMode samplingMode)
        {
            // Fixed-frequency sampling maps to Time and order-tracked sampling maps to
            // TrackedTime; any other mode throws NotSupportedException.
            switch (samplingMode)
            {
                case SamplingMode.FixedFrequency:
                    return SystemUnitsProvider.PhysicalQuantities.Time;
                case SamplingMode.OrderTracked:
                    return SystemUnitsProvider.PhysicalQuantities.TrackedTime;
                default:
                    throw new NotSupportedException();
            }
        }

        public override string GetDefaultName()
        {
            // Only a nonzero frequency in order units goes into the name: 2 orders formats the
            // frequency-filtered name with 2, while a zero value or any other unit gives the
            // generic filtered-orbit name.
            if (Frequency != null && Frequency.Unit == SystemUnitsProvider.Units.Orders && !Frequency.Value.AlmostEquals(0))
            {
                return string.Format(DataEntities.DataEntityDefaultName_FrequencyFilteredOrbit, Frequency.Value);
            }

            return DataEntities.DataEntityDefaultName_FilteredOrbit;
        }

        /// <summary>
        /// Adds activation-error rules that fail when no matching X or Y vector is found, combined
        /// with the base rule set.
        /// </summary>
        public override ValidationRuleSet GetValidationRules()
        {
            var validationRules = base.GetValidationRules();
            var rules = new List<IValidationRule>
            {
                new IsNotNullValidationRule<XmxFilteredOrbitDataEntity, XmxVectorDomainDataEntity>(ValidationResultLevel.ActivationError, _ => _.XVector, rule => ch.AlraBex.Lantaria.Localization.Packages.Vm600.Xmx.NoCompatibleXVector),
                new IsNotNullValidationRule<XmxFilteredOrbitDataEntity, XmxVectorDomainDataEntity>(ValidationResultLevel.ActivationError, _ => _.YVector, rule => ch.AlraBex.Lantaria.Localization.Packages.Vm600.Xmx.NoCompatibleYVector)
            };

            return new ValidationRuleSet(GetType(), rules, validationRules);
        }

        /// <summary>
        /// Reads the owner through XmxDataEntityOwner rather than EntityOwner; a block that is not
        /// of type T gives null.
        /// </summary>
        protected override T GetProcessingBlock<T>()
        {
            return XmxDataEntityOwner?.ProcessingBlock as T;
        }

        private XmxVectorDomainDataEntity GetXVector()
        {
            // Without a frequency or an X standard processing there is nothing to match, so no
            // search is made.
            if (Frequency == null || XStandardProcessing is not { } dataEntityFrequencyDomainOwner)
            {
                return null;
            }

            return GetVector(dataEntityFrequencyDomainOwner);
        }

        private XmxVectorDomainDataEntity GetYVector()
        {
            if (Frequency == null || YStandardProcessing is not { } dataEntityFrequencyDomainOwner)
            {
                return null;
            }

            return GetVector(dataEntityFrequencyDomainOwner);
        }

        private XmxVectorDomainDataEntity GetVector(IDataEntityDomainOwner dataEntityFrequencyDomainOwner)
        {
            // Skips domain parameters that are not frequency parameters and returns the first
            // vector whose frequency AlmostEquals this entity's Frequency, so with Frequency 2
            // orders a vector set to 2 orders is returned, and among duplicates the first one
            // wins; it returns null when nothing matches.
            return dataEntityFrequencyDomainOwner.DomainStaticDataEntities.OfType<XmxVectorDomainDataEntity>()
                                                 .FirstOrDefault(e => e.DomainParameters is FrequencyDomainFrequencyParameters frequencyDomainParameters && frequencyDomainParameters.Frequency.AlmostEquals(Frequency));
        }

        /// <summary>
        /// Registers Frequency as the persisted property and the private id constructor as the
        /// factory, then chains to the base XmxDataEntity definition so inherited properties are
        /// persisted as well.
        /// </summary>
        static XmxFilteredOrbitDataEntity()
        {
            var propertyDefinitions = new IPropertyDefinition<XmxFilteredOrbitDataEntity>[]
                                      {
                                          new ObjectDefinition<XmxFilteredOrbitDataEntity, PhysicalValue>(nameof(Frequency),
                                                                                                          n => n.Frequency,
                                                                                                          (n, v) =>
                                                                                                          {
                                                                                                              n.Frequency = v;
                                                                                                          },
                                                                                                          true)
                                      };

            PersistanceDefinition = new PersistedElementDefinition<XmxFilteredOrbitDataEntity>(nameof(XmxFilteredOrbitDataEntity),
                                                                                               propertyDefinitions,
                                                                                               id => new XmxFilteredOrbitDataEntity(id),
                                                                                               XmxDataEntity.PersistanceDefinition);
        }
    }
}
