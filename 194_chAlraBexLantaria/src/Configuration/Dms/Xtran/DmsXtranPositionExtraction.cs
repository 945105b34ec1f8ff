/*
 * Describes a position extraction node with a single output, number 0, whose value is the scalar
 * value of a data item and whose physical quantity and default display range come from the parent
 * node. The parent is found by casting Parent to IDmsXtranPositionExtractionParent, and most
 * members read through it, so a node without such a parent yields null in the gap members and
 * throws where the parent is dereferenced directly. The node also holds a gap whose expected
 * physical quantity depends on GapType: the parent's signal transmission mode for electrical gaps,
 * or the parent's own quantity for physical gaps. Gap, GapType and SignalInverted are persisted
 * through PersistanceDefinition, carried over by CopyFrom and checked by ValidateNode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Properties;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
    public class DmsXtranPositionExtraction : DmsXtranExtraction
    {
        /// <summary>
        /// Raw stored gap, which may be null or in a units group that no longer fits
        /// GapPhysicalQuantity; readers go through Gap, which replaces such a value with zero.
        /// </summary>
        private PhysicalValue _gap;

        /// <summary>
        /// Persists GapType, Gap and SignalInverted on top of the base extraction properties, and
        /// rebuilds nodes from a persisted id; Gap is read through its property getter, so the
        /// definition sees the substituted zero rather than a mismatched _gap.
        /// </summary>
        public static readonly PersistedElementDefinition<DmsXtranPositionExtraction> PersistanceDefinition = new PersistedElementDefinition<DmsXtranPositionExtraction>(nameof(DmsXtranPositionExtraction), new IPropertyDefinition<DmsXtranPositionExtraction>[]
                                                                                                                                                                                               {
                                                                                                                                                                                                   new ObjectDefinition<DmsXtranPositionExtraction, DmsXtranPositionExtractionGapType>(nameof(GapType), extraction => extraction.GapType, (extraction, gapType) => extraction.GapType = gapType, true),
                                                                                                                                                                                                   new ObjectDefinition<DmsXtranPositionExtraction, PhysicalValue>(nameof(Gap), e => e.Gap, (extraction, gap) => extraction.Gap = gap, true),
                                                                                                                                                                                                   new ObjectDefinition<DmsXtranPositionExtraction, bool>(nameof(SignalInverted), extraction => extraction.SignalInverted, (extraction, signalInverted) => extraction.SignalInverted = signalInverted, true),
                                                                                                                                                                                               },
                                                                                                                                                                newValue => new DmsXtranPositionExtraction(newValue),
                                                                                                                                                                DmsXtranExtraction.PersistanceDefinition);

        protected override ConfigurationNodeType NodeType => DmsConfigurationNodeTypeProvider.DmsXtranPositionExtraction;

        public DmsXtranPositionExtraction()
        {
        }

        internal DmsXtranPositionExtraction(Guid id) : base(id)
        {
        }

        /// <summary>
        /// Output 0 is the only output; phase and frequency report -1, which the per-output methods
        /// below answer with null.
        /// </summary>
        public override int AmplitudeOutputNumber => 0;

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        public override int PhaseOutputNumber => -1;

        public override int FrequencyOutputNumber => -1;

        /// <summary>
        /// Adds nothing to the list, so this node contributes no linked data entities.
        /// </summary>
        public override void GetLinkedDataEntities<T>(DataEntityLink link, List<T> entities)
        {
        }

        /// <summary>
        /// Returns the scalar value unchanged for output 0; any other output number, or an item
        /// that is not a scalar item, throws NotSupportedException.
        /// </summary>
        public override float GetValue(ILantariaStaticDataItem item, int outputNumber)
        {
            if (item is ILantariaScalarDataItem scalarDataItem)
            {
                if (outputNumber == AmplitudeOutputNumber)
                {
                    return scalarDataItem.Value;
                }
                else
                {
                    throw new NotSupportedException("Position is available");
                }
            }
            else
            {
                throw new NotSupportedException("LantariaScalarDataItem expected");
            }
        }

        public override int[] GetCurrentlyAvailableOutputNumbers()
        {
            return new[] { AmplitudeOutputNumber };
        }

        public override string GetOutputNumberText(int outputNumber)
        {
            // Returns the same position text whatever output number is passed.
            return Properties.Resources.DmsXtranPositionExtrationOutputText_Position;
        }

        public override bool IsCurrentlyAvailableOutputNumber(int outputNumber)
        {
            return outputNumber == AmplitudeOutputNumber;
        }

        /// <summary>
        /// Needs ExtractionParent to be set for output 0; -1 returns null and any other number
        /// throws.
        /// </summary>
        public override PhysicalQuantity GetPhysicalQuantity(int outputNumber)
        {
            if (outputNumber == AmplitudeOutputNumber)
            {
                return ExtractionParent.PhysicalQuantity;
            }
            else if (outputNumber == -1)
            {
                return null;
            }

            throw new NotSupportedException();
        }

        public override Rectifier GetMeasuredDataRectifier(int outputNumber)
        {
            return null;
        }

        /// <summary>
        /// Same output rules as GetPhysicalQuantity; the minimum comes straight from the parent.
        /// </summary>
        public override PhysicalValue GetDefaultMinFullDisplayValue(int outputNumber)
        {
            if (outputNumber == AmplitudeOutputNumber)
            {
                return ExtractionParent.DefaultMinFullDisplayValue;
            }
            else if (outputNumber == -1)
            {
                return null;
            }

            throw new NotSupportedException();
        }

        /// <summary>
        /// Same output rules as GetPhysicalQuantity; the maximum comes straight from the parent.
        /// </summary>
        public override PhysicalValue GetDefaultMaxFullDisplayValue(int outputNumber)
        {
            if (outputNumber == AmplitudeOutputNumber)
            {
                return ExtractionParent.DefaultMaxFullDisplayValue;
            }
            else if (outputNumber == -1)
            {
                return null;
            }

            throw new NotSupportedException();
        }

        protected override T GetExtractionParent<T>()
        {
            // The as-cast gives null rather than throwing when the parent is not of the requested
            // type, which GapPhysicalQuantity checks for.
            return Parent as T;
        }

        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);
            if (sourceNode is DmsXtranPositionExtraction sourceExtraction)
            {
                // Reads the source's raw _gap rather than its Gap getter, so a stored gap whose
                // units group does not match is carried over as it is instead of being turned into
                // zero.
                _gap = sourceExtraction._gap != null ? sourceExtraction._gap.Clone() : null;
                GapType = sourceExtraction.GapType;
                SignalInverted = sourceExtraction.SignalInverted;
            }
        }

        /// <summary>
        /// Gets or sets the physical value of the gap.
        /// </summary>
        public PhysicalValue Gap
        {
            // Returns null without a gap quantity, and zero in the quantity's default unit when no
            // gap is stored or its units group differs; for example, a gap stored in an electrical
            // unit while GapType is PhysicalValue reads back as zero until a matching value is
            // set.
            get
            {
                var physicalQuantity = GapPhysicalQuantity;
                if (physicalQuantity != null)
                {
                    if (_gap == null || !_gap.Unit.UnitsGroup.Equals(physicalQuantity.UnitsGroup))
                    {
                        return new PhysicalValue(0.0f, physicalQuantity.DefaultUnit, true);
                    }

                    return _gap;
                }
                else
                {
                    return null;
                }
            }
            // Stores the value without checking its unit; a mismatch is handled when reading and
            // in ValidateNode.
            set => _gap = value;
        }

        /// <summary>
        /// Null when Parent does not implement IDmsXtranPositionExtractionParent.
        /// </summary>
        public IDmsXtranPositionExtractionParent ExtractionParent => GetExtractionParent<IDmsXtranPositionExtractionParent>();

        /// <summary>
        /// Indicates if the magnitude of the obtained signal must be inverted after its demodulation.
        /// </summary>
        public bool SignalInverted { get; set; }

        /// <summary>
        /// The DefaultValue attribute repeats the initializer, so both name PhysicalValue as the
        /// default.
        /// </summary>
        [DefaultValue(DmsXtranPositionExtractionGapType.PhysicalValue)]
        public DmsXtranPositionExtractionGapType GapType { get; set; } = DmsXtranPositionExtractionGapType.PhysicalValue;

        /// <summary>
        /// Gets the physical quantity of the value represented by the gap.
        /// </summary>
        public PhysicalQuantity GapPhysicalQuantity
        {
            get
            {
                // Without a parent neither gap type can be resolved, which in turn makes Gap
                // return null.
                if (ExtractionParent == null)
                {
                    return null;
                }

                switch (GapType)
                {
                    case DmsXtranPositionExtractionGapType.ElectricalValue:
                        return ExtractionParent.SignalTransmissionMode.GetPhysicalQuantity();

                    case DmsXtranPositionExtractionGapType.PhysicalValue:
                        return ExtractionParent.PhysicalQuantity;

                    default:
                        // Any GapType value other than the two named members throws.
                        throw new NotSupportedException();
                }
            }
        }

        protected override void ValidateNode(ch.AlraBex.Lantaria.Common.Configuration.Validation.ValidationResultCollection results)
        {
            base.ValidateNode(results);

            // Gap is null only when GapPhysicalQuantity is null, so this check reports an
            // activation error exactly when no gap quantity can be resolved.
            this.ValidateProperty(extraction => extraction.Gap, ch.AlraBex.Lantaria.Common.Configuration.Validation.ValidationResultLevel.ActivationError, "Gap", Singleton<NotNullValidator<DmsXtranPositionExtraction, PhysicalValue>>.Instance, results);
            var physicalQuantity = GapPhysicalQuantity;
            if (physicalQuantity != null)
            {
                // The units-group check runs only when a quantity is known, because the validator
                // needs it as its reference.
                this.ValidateProperty(extraction => extraction.Gap, ch.AlraBex.Lantaria.Common.Configuration.Validation.ValidationResultLevel.ActivationError, "Gap", new PhysicalValueUnitsGroupValidator<DmsXtranPositionExtraction>(physicalQuantity), results);
            }
        }
    }
}
