/*
 * Abstract configuration node for an analog output that converts between an electrical signal and
 * a physical quantity on a linear scale. The scale has three parts: a sensitivity (electrical
 * change per one physical unit), an offset in the same electrical unit, and the physical unit.
 * Subclasses store these three and report the fixed electrical limits. The persistence definition
 * reads and writes the three through the abstract properties and chains to the base node
 * definition. SetSensitivityAndOffsetFromMinAndMax derives the scale from a physical minimum and
 * maximum, and the Compute and Get methods run the electrical limits back through the inverse
 * scale.
 */
using ch.AlraBex.Lantaria.Localization;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Common.Configuration
{
    /// <summary>
    /// Represents an analog output (e.g. configuration node)
    /// </summary>
    public abstract class AnalogOutput : ConfigurationNode, IAnalogOutput
    {
        #region " PersistanceDefinition "

        /// <summary>
        /// Persistance definition for class <see cref="AnalogOutput"/>
        /// </summary>
        public static readonly PersistedElementDefinition<AnalogOutput> PersistanceDefinition =
                    new PersistedElementDefinition<AnalogOutput>(
                        PersistObjects.AnalogOutput,
                        new IPropertyDefinition<AnalogOutput>[]
                        {
                            new ObjectDefinition<AnalogOutput, PhysicalValue>(
                                PersistAttributes.SensitivityElectricalValue,
                                analogOutput => analogOutput.SensitivityElectricalValue,
                                (analogOutput, sensitivityElectricalValue) => analogOutput.SensitivityElectricalValue = sensitivityElectricalValue,
                                isComplexValue: true),
                            new ObjectDefinition<AnalogOutput, Unit>(
                                PersistAttributes.SensitivityPhysicalUnit,
                                analogOutput => analogOutput.SensitivityPhysicalUnit,
                                (analogOutput, sensitivityPhysicalUnit) => analogOutput.SensitivityPhysicalUnit = sensitivityPhysicalUnit,
                                isComplexValue: true),
                            new ObjectDefinition<AnalogOutput, PhysicalValue>(
                                PersistAttributes.Offset,
                                analogOutput => analogOutput.Offset,
                                (analogOutput, offset) => analogOutput.Offset = offset,
                                isComplexValue: true)
                        },
                        ConfigurationNode.PersistanceDefinition);

        #endregion

        #region " Properties "

        /// <inheritdoc cref = "IAnalogOutput.SensitivityElectricalValue" />
        [LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Common.AnalogOutput), nameof(SensitivityElectricalValue))]
        public abstract PhysicalValue SensitivityElectricalValue { get; set; }

        /// <inheritdoc cref = "IAnalogOutput.SensitivityPhysicalUnit" />
        [LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Common.AnalogOutput), nameof(SensitivityPhysicalUnit))]
        public abstract Unit SensitivityPhysicalUnit { get; set; }

        /// <inheritdoc cref = "IAnalogOutput.Offset" />
        [LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Common.AnalogOutput), nameof(Offset))]
        public abstract PhysicalValue Offset { get; set; }

        /// <inheritdoc cref = "IAnalogOutput.MinimumElectricalOutput" />
        public abstract PhysicalValue MinimumElectricalOutput { get; }

        /// <inheritdoc cref = "IAnalogOutput.MaximumElectricalOutput" />
        public abstract PhysicalValue MaximumElectricalOutput { get; }

        /// <inheritdoc cref = "IAnalogOutput.HardwareMinimumSaturationElectricalOutput" />
        public abstract PhysicalValue HardwareMinimumSaturationElectricalOutput { get; }

        /// <inheritdoc cref = "IAnalogOutput.HardwareMaximumSaturationElectricalOutput" />
        public abstract PhysicalValue HardwareMaximumSaturationElectricalOutput { get; }

        /// <inheritdoc cref = "IAnalogOutput.PhysicalQuantity" />
        public abstract PhysicalQuantity PhysicalQuantity { get; }

        /// <inheritdoc />
        protected override ConfigurationNodeType NodeType
        {
            // The node type comes from the shared provider, so every subclass reports the
            // analog-output type unless it overrides this again.
            get
            {
                return ConfigurationNodeTypeProvider.AnalogOutput;
            }
        }

        /// <inheritdoc />
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        #endregion

        protected AnalogOutput() { }
        /// <summary>
        /// Passes the given id to the base, so the node keeps a caller-chosen identity instead of a
        /// new one.
        /// </summary>
        protected AnalogOutput(System.Guid id) : base(id) { }

        /// <inheritdoc/>
        public void SetSensitivityAndOffsetFromMinAndMax(PhysicalValue minimum, PhysicalValue maximum)
        {
            // Returns without changing anything when either bound lacks a unit, no physical
            // quantity is set, or there is no current sensitivity. The current sensitivity's unit
            // is needed below to express the new slope and offset.
            if
                (
                    maximum?.Unit == null
                    || minimum?.Unit == null
                    || PhysicalQuantity == null
                    || SensitivityElectricalValue == null
                )
            {
                return;
            }

            // The scale's physical unit comes from the maximum. A minimum in another unit still
            // works, because both bounds are converted to reference values below, but results
            // later come back in the maximum's unit.
            SensitivityPhysicalUnit = maximum.Unit;

            // Read before SensitivityElectricalValue is replaced at the end, so the new slope and
            // offset keep the electrical unit the output already had; both locals hold the same
            // unit.
            var unit = SensitivityElectricalValue.Unit;
            var unitOffset = SensitivityElectricalValue.Unit;

            // The slope in reference units is the electrical span over the physical span. For
            // electrical limits 4 and 20 and physical bounds 0 and 100 (all as reference values),
            // the slope is 16 / 100 = 0.16. Equal bounds divide by zero, which in float arithmetic
            // gives infinity or NaN rather than an exception.
            var slope =
                (MaximumElectricalOutput.ConvertToReference().Value - MinimumElectricalOutput.ConvertToReference().Value) /
                (maximum.ConvertToReference().Value - minimum.ConvertToReference().Value);
            // The offset is the electrical value at physical zero, found by stepping back from the
            // minimum point: 4 - 0.16 * 0 = 4. It uses the slope before the check below, so a NaN
            // or infinite slope also makes the offset non-finite.
            var offset = MinimumElectricalOutput.ConvertToReference().Value - slope * minimum.ConvertToReference().Value;

            // With degenerate bounds, such as minimum equal to maximum, both slope and offset end
            // up zero instead of storing infinity or NaN.
            if (float.IsInfinity(slope) || float.IsNaN(slope))
            {
                slope = 0;
            }
            if (float.IsInfinity(offset) || float.IsNaN(offset))
            {
                offset = 0;
            }

            // The stored sensitivity is the electrical change per one physical unit, not per
            // reference unit. The reference slope is converted into the electrical unit and
            // multiplied by the number of reference units in one physical unit. If that number is
            // 1000, a reference slope of 0.16 becomes 160 before the electrical conversion.
            SensitivityElectricalValue = new PhysicalValue(
                unit.ConvertFromReference(slope) * SensitivityPhysicalUnit.ConvertToReference(1),
                unit);

            Offset = new PhysicalValue(
                unitOffset.ConvertFromReference(offset),
                unitOffset);
        }

        /// <inheritdoc />
        public PhysicalValue ComputeMinimum()
        {
            // Runs the lowest electrical output through the inverse scale. For distinct bounds,
            // right after SetSensitivityAndOffsetFromMinAndMax this gives back the minimum, up to
            // float rounding, expressed in the maximum's unit. Returns null while the scale is
            // incomplete.
            return GetPhysicalValueFromElectricalValueUsingSlopeAndOffset(MinimumElectricalOutput);
        }

        /// <inheritdoc />
        public PhysicalValue ComputeMaximum()
        {
            // With slope 0.16 and offset 4 from the example above, an electrical maximum of 20
            // maps back to (20 - 4) / 0.16 = 100.
            return GetPhysicalValueFromElectricalValueUsingSlopeAndOffset(MaximumElectricalOutput);
        }

        /// <inheritdoc />
        public PhysicalValue GetMinimumSaturation()
        {
            // The hardware saturation limits are separate values reported by the subclass and need
            // not equal MinimumElectricalOutput or MaximumElectricalOutput.
            return GetPhysicalValueFromElectricalValueUsingSlopeAndOffset(HardwareMinimumSaturationElectricalOutput);
        }

        /// <inheritdoc />
        public PhysicalValue GetMaximumSaturation()
        {
            return GetPhysicalValueFromElectricalValueUsingSlopeAndOffset(HardwareMaximumSaturationElectricalOutput);
        }

        /// <inheritdoc />
        public override void GetViews(List<ConfigurationView> views)
        {
            // Hardware is added only when absent, so the list holds it at most once before the
            // base appends its own views.
            if (!views.Contains(ConfigurationView.Hardware))
            {
                views.Add(ConfigurationView.Hardware);
            }

            base.GetViews(views);
        }

        /// <summary>
        /// Get a physical value using slope and offset, from electrical value and unit
        /// </summary>
        /// <param name="electricalValue">electrical value</param>
        /// <param name="unit">given unit</param>
        /// <returns>physical value using slope and offset, from electrical value and unit</returns>
        protected PhysicalValue GetPhysicalValueFromElectricalValueUsingSlopeAndOffset(PhysicalValue electricalValue, Unit unit = null)
        {
            // The three scale properties are read once into locals, so the checks and the
            // arithmetic below use one consistent set of values.
            var sensitivityPhysicalUnit = SensitivityPhysicalUnit;
            var slope = SensitivityElectricalValue;
            var offset = Offset;

            // An explicit target unit takes priority; otherwise the result is given in the scale's
            // own physical unit.
            unit = unit ?? sensitivityPhysicalUnit;

            // An incomplete scale yields null, which ComputeMinimum and the other callers above
            // pass straight on.
            if (
                    sensitivityPhysicalUnit == null
                    || offset == null
                    || slope == null
                    || unit == null
                )
            {
                return null;
            }

            // This inverts the scale: subtract the offset, then divide by the slope per reference
            // unit, which is the stored sensitivity divided by the reference size of one physical
            // unit. The value is built in the reference unit and then converted to the target.
            // With a per-reference slope of 0.16 and offset 4, an electrical value of 12 gives (12
            // - 4) / 0.16 = 50.
            var result = new PhysicalValue(
                    (electricalValue.ConvertToReference().Value - offset.ConvertToReference().Value) /
                        (slope.ConvertToReference().Value / sensitivityPhysicalUnit.ConvertToReference(1)),
                    sensitivityPhysicalUnit.ReferenceUnit)
                .ConvertTo(unit);

            // A zero slope, such as the one stored for equal bounds, divides by zero here; the
            // non-finite result is replaced by zero in the target unit.
            if (float.IsInfinity(result.Value) || float.IsNaN(result.Value))
            {
                result = new PhysicalValue(0, unit);
            }

            return result;
        }

        /// <summary>
        /// Only the Hardware view shows this node, which is the view GetViews makes sure is in the
        /// list.
        /// </summary>
        protected override bool IsInView(ConfigurationView view)
        {
            return view.Equals(ConfigurationView.Hardware);
        }
    }
}
