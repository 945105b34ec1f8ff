/*
 * Describes a speed extraction node with a single output, number 0, that carries rotation speed.
 * Values pass through unchanged from scalar data items, the physical quantity is always
 * RotationSpeed, and the default display range is fixed at 0 to 5000 revolutions per minute for
 * whichever output is asked. The node persists no properties of its own beyond the base
 * extraction, and its validation requires at least one active data entity before activation.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Properties;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
    public class DmsXtranSpeedExtraction : DmsXtranExtraction
    {
        /// <summary>
        /// Static instances shared by every speed node and returned for every output number, so
        /// callers all receive the same objects.
        /// </summary>
        private static readonly PhysicalValue _defaultMinSpeed = new PhysicalValue(0.0f, SystemUnitsProvider.Units.RevolutionPerMinute, true);
        private static readonly PhysicalValue _defaultMaxSpeed = new PhysicalValue(5000.0f, SystemUnitsProvider.Units.RevolutionPerMinute, true);

        /// <summary>
        /// The empty property array means only the base extraction properties are persisted; the
        /// factory rebuilds a node from its persisted id.
        /// </summary>
        public static readonly PersistedElementDefinition<DmsXtranSpeedExtraction> PersistanceDefinition = new PersistedElementDefinition<DmsXtranSpeedExtraction>(nameof(DmsXtranSpeedExtraction), new IPropertyDefinition<DmsXtranSpeedExtraction>[] { }, id => new DmsXtranSpeedExtraction(id), DmsXtranExtraction.PersistanceDefinition);

        protected override ConfigurationNodeType NodeType => DmsConfigurationNodeTypeProvider.DmsXtranSpeedExtraction;

        public DmsXtranSpeedExtraction()
        {
        }

        internal DmsXtranSpeedExtraction(Guid id) : base(id)
        {
        }

        public override int AmplitudeOutputNumber => 0;

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        public override int PhaseOutputNumber => -1;

        public override int FrequencyOutputNumber => -1;

        /// <summary>
        /// Null when Parent does not implement IDmsXtranSpeedExtractionParent; no member of this
        /// class reads it.
        /// </summary>
        public IDmsXtranSpeedExtractionParent ExtractionParent => GetExtractionParent<IDmsXtranSpeedExtractionParent>();

        public override int[] GetCurrentlyAvailableOutputNumbers()
        {
            return new[] { AmplitudeOutputNumber };
        }

        public override string GetOutputNumberText(int outputNumber)
        {
            return Properties.Resources.DmsXtranSpeedExtrationOutputText_Speed;
        }

        public override bool IsCurrentlyAvailableOutputNumber(int outputNumber)
        {
            return outputNumber == AmplitudeOutputNumber;
        }

        /// <summary>
        /// The quantity is fixed here rather than taken from the parent; -1, the phase and
        /// frequency number, gives null and any other number throws.
        /// </summary>
        public override PhysicalQuantity GetPhysicalQuantity(int outputNumber)
        {
            if (outputNumber == AmplitudeOutputNumber)
            {
                return SystemUnitsProvider.PhysicalQuantities.RotationSpeed;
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
        /// Returns the scalar value unchanged for output 0; other output numbers or non-scalar
        /// items throw NotSupportedException.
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

        /// <summary>
        /// Ignores outputNumber, so even -1 returns the shared minimum.
        /// </summary>
        public override PhysicalValue GetDefaultMinFullDisplayValue(int outputNumber)
        {
            return _defaultMinSpeed;
        }

        public override PhysicalValue GetDefaultMaxFullDisplayValue(int outputNumber)
        {
            return _defaultMaxSpeed;
        }

        protected override T GetExtractionParent<T>()
        {
            return Parent as T;
        }

        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);

            // The checked value is whether any data entity is active, compared against true; an
            // empty list or a list of only inactive entities, for example two inactive ones, gives
            // false and an activation error.
            this.ValidateProperty(p => p.DataEntities.Any(e => e.IsActive), ValidationResultLevel.ActivationError, LantariaValidationResultMessageProvider.SpeedExtractionMustHaveOneValidOutput, nameof(DmsXtranExtraction.DataEntities), new ComparisonValidator<DmsXtranExtraction, bool>(ComparisonOperator.Equal, true), results);
        }
    }
}
