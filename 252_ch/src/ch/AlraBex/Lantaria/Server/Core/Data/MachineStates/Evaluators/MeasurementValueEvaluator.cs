/*
 * Decides whether a data item meets a physical-value filter rule. It reads the item's amplitude,
 * phase or frequency and compares that number with the rule's value after converting the rule's
 * value to its reference unit. IsMatching checks the settings type and picks the dimension from
 * the rule's configuration node. It then confirms that the item is the one the rule targets and
 * leaves reading the value to TryGetValue.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Server.Core.Data.MachineStates.Evaluators
{
    public class MeasurementValueEvaluator : ICustomMachineStateConditionEvaluator
    {
        #region ICustomMachineStateConditionEvaluator Members

        public bool IsMatching(FilterRuleSettings filterRuleSettings, ILantariaItem item)
        {
            // Callers must pass PhysicalValueFilterRuleSettings; any other settings type throws
            // instead of returning false.
            if (filterRuleSettings is not PhysicalValueFilterRuleSettings physicalValueFilterRuleSettings)
            {
                throw new InvalidOperationException($"The {nameof(filterRuleSettings)} can not be read as instance of type {typeof(PhysicalValueFilterRuleSettings)}");
            }

            // When the configuration node is missing or is not a scalar component, the amplitude
            // is compared.
            var dimension = (physicalValueFilterRuleSettings.ConfigurationNode as IScalarComponent)?.Dimension ??
                            ScalarComponentDimension.Amplitude;

            // Only a static item whose configuration identifier equals the rule's data entity
            // identifier can match. Any other item, or a rule without a data entity, yields false
            // before any value is read.
            if (item is ILantariaStaticDataItem staticDataItem &&
                physicalValueFilterRuleSettings.DataEntity != null &&
                staticDataItem.Configuration.Identifier.Equals(physicalValueFilterRuleSettings.DataEntity.Identifier))
            {
                // An item with no value for the chosen dimension never matches, even under
                // NotEqual.
                if (!TryGetValue(staticDataItem, dimension, out var value))
                {
                    return false;
                }

                // Both sides are compared in reference units. Equal and NotEqual use AlmostEquals
                // rather than exact float equality, so a value that is a rounding step off still
                // counts as equal. An operator outside these six throws.
                return physicalValueFilterRuleSettings.ComparisonOperator switch
                {
                    ComparisonOperator.Greater => value > physicalValueFilterRuleSettings.Value.ConvertToReference().Value,
                    ComparisonOperator.GreaterOrEqual => value >= physicalValueFilterRuleSettings.Value.ConvertToReference().Value,
                    ComparisonOperator.Less => value < physicalValueFilterRuleSettings.Value.ConvertToReference().Value,
                    ComparisonOperator.LessOrEqual => value <= physicalValueFilterRuleSettings.Value.ConvertToReference().Value,
                    ComparisonOperator.Equal => value.AlmostEquals(physicalValueFilterRuleSettings.Value.ConvertToReference().Value),
                    ComparisonOperator.NotEqual => !value.AlmostEquals(physicalValueFilterRuleSettings.Value.ConvertToReference().Value),
                    _ => throw new NotSupportedException($"The given comparison operator '({physicalValueFilterRuleSettings.ComparisonOperator})' is not supported.")
                };
            }

            return false;
        }

        /// <summary>
        /// Maps the dimension to the item's matching getter and returns that getter's success flag.
        /// An unknown dimension throws rather than reporting a missing value.
        /// </summary>
        private static bool TryGetValue(ILantariaDataItem staticDataItem, ScalarComponentDimension dimension, out float value)
        {
            return dimension switch
            {
                ScalarComponentDimension.Amplitude => staticDataItem.TryGetAmplitude(out value),
                ScalarComponentDimension.Phase => staticDataItem.TryGetPhase(out value),
                ScalarComponentDimension.Frequency => staticDataItem.TryGetFrequency(out value),
                _ => throw new NotSupportedException($"The given dimension '({dimension})' is not supported."),
            };
        }

        #endregion
    }
}
