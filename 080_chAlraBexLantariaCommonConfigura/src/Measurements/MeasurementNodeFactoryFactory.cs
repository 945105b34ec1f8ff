/*
 * Registry of measurement node factories that resolves factories in two steps. First it finds one
 * factory per measurement type, then it picks the single factory among those that also accepts a
 * data entity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;

namespace ch.AlraBex.Lantaria.Common.Configuration.Measurements
{
    public class MeasurementNodeFactoryFactory
    {
        private readonly List<IMeasurementNodeFactory> _factories = [];

        public void RegisterFactory(IMeasurementNodeFactory measurementNodeFactory)
        {
            if (measurementNodeFactory == null) { throw new ArgumentNullException(nameof(measurementNodeFactory)); }

            _factories.Add(measurementNodeFactory);
        }

        public IMeasurementNodeFactory GetFactoryApplicableToMeasurementTypesAndDataEntity(IEnumerable<MeasurementTypeIdentifier> measurementTypeIdentifiers, IDataEntity dataEntity)
        {
            // Distinct removes repeats when several type identifiers map to the same factory.
            // SingleOrDefault returns null when none accepts the entity and throws when more than
            // one distinct factory does.
            return GetFactoriesApplicableToMeasurementTypes(measurementTypeIdentifiers).Distinct().SingleOrDefault(ae => ae.IsApplicableToDataEntity(dataEntity));
        }

        /// <summary>
        /// Get factories that are applicable to measurement types
        /// </summary>
        public IEnumerable<IMeasurementNodeFactory> GetFactoriesApplicableToMeasurementTypes(IEnumerable<MeasurementTypeIdentifier> measurementTypeIdentifiers)
        {
            // Each identifier must match exactly one registered factory, or Single throws. ToList
            // runs the lookup at once, so that error surfaces here and not later. For example,
            // identifiers A and B both handled by factory F yield [F, F].
            return measurementTypeIdentifiers.Select(mti => _factories.Single(f => f.IsApplicableToMeasurementType(mti))).ToList();
        }
    }
}
