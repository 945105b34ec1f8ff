/*
 * Matches a data entity by its data type against a measurement type chosen in the rule. The chosen
 * type is expanded to a set of data types: a single one for the basic kinds, and a group for
 * static or dynamic data. The entity's type is then tested for membership in that set. Equal
 * requires membership, NotEqual requires its absence, and any other operator yields false.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter.Evaluators.Measurements
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
    using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter.Evaluators.Context;

    public class MeasurementTypeFilterRuleEvaluator : IMeasurementFilterRuleEvaluator
    {
        public bool IsMatching(FilterRuleSettings filterRuleSettings, IDataEntity dataEntity, MeasurementFilterEvaluatorContext context)
        {
            if (filterRuleSettings is not MeasurementTypeFilterRuleSettings measurementTypeFilterRuleSettings)
            {
                throw new InvalidOperationException("StringFilterRuleSettings expected.");
            }

            // Example: a rule value of DynamicData gives Spectrum, Waveform, Orbit and Rotor, so a
            // Waveform entity passes Equal and fails NotEqual.
            var dataTypes = GetDataTypes(measurementTypeFilterRuleSettings.Value);

            switch (measurementTypeFilterRuleSettings.ComparisonOperator)
            {
                case ComparisonOperator.Equal:
                   return dataTypes.Contains(dataEntity.DataType);

                case ComparisonOperator.NotEqual:
                   return !dataTypes.Contains(dataEntity.DataType);
            }

            // Operators other than Equal and NotEqual fall through to here, so such rules never
            // match.
            return false;
        }

        /// <summary>
        /// Returns a new array on each call; each one-to-one case maps a measurement type to the
        /// data type of the same name.
        /// </summary>
        private IEnumerable<DataType> GetDataTypes(MeasurementType measurementType)
        {
            switch (measurementType)
            {
                case MeasurementType.Scalar:
                    return new[] { DataType.Scalar };

                case MeasurementType.Vector:
                    return new[] { DataType.Vector };

                case MeasurementType.Phasor:
                    return new[] { DataType.Phasor };

                case MeasurementType.FrequencyLine:
                    return new[] { DataType.FrequencyLine };

                case MeasurementType.Cartesian:
                    return new[] { DataType.Cartesian };

                case MeasurementType.Spectrum:
                    return new[] { DataType.Spectrum };

                case MeasurementType.Waveform:
                    return new[] { DataType.Waveform };

                case MeasurementType.Orbit:
                    return new[] { DataType.Orbit };

                case MeasurementType.Rotor:
                    return new[] { DataType.Rotor };

                // Static data groups the first five basic kinds, so one rule covers all of them.
                case MeasurementType.StaticData:
                    return new[]
                    {
                        DataType.Scalar,
                        DataType.Vector,
                        DataType.Phasor,
                        DataType.FrequencyLine,
                        DataType.Cartesian
                    };

                // Dynamic data groups the remaining four kinds, disjoint from the static group.
                case MeasurementType.DynamicData:
                    return new[]
                    {
                        DataType.Spectrum,
                        DataType.Waveform,
                        DataType.Orbit,
                        DataType.Rotor
                    };
            }

            // An unlisted measurement type yields no data types, so Equal is false and NotEqual is
            // true for every entity.
            return Enumerable.Empty<DataType>();
        }
    }
}
