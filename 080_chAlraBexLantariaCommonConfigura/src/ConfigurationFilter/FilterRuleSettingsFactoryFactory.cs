/*
 * Maps each FilterRuleType to the IFilterRuleSettingsFactory that builds its settings, using one
 * lazily created shared instance. The constructor fills in the built-in mappings, RegisterFactory
 * can add more, and GetFactory looks a type up, returning null when nothing is registered.
 */
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter
{
    public class FilterRuleSettingsFactoryFactory
    {
        /// <summary>
        /// Stays null until Instance is first read.
        /// </summary>
        private static FilterRuleSettingsFactoryFactory _instance;

        public static FilterRuleSettingsFactoryFactory Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new FilterRuleSettingsFactoryFactory();
                }

                return _instance;
            }
        }

        /// <summary>
        /// Holds one factory per rule type; every string-named rule type gets its own
        /// StringFilterRuleSettingsFactory object.
        /// </summary>
        private readonly Dictionary<FilterRuleType, IFilterRuleSettingsFactory> _factories = new Dictionary<FilterRuleType, IFilterRuleSettingsFactory>();

        /// <summary>
        /// Private, so Instance is the only way to obtain an object; it registers twelve rule
        /// types, six of them string-based.
        /// </summary>
        private FilterRuleSettingsFactoryFactory()
        {
            RegisterFactory(FilterRuleType.BearingName, new StringFilterRuleSettingsFactory());
            RegisterFactory(FilterRuleType.MachineTrainName, new StringFilterRuleSettingsFactory());
            RegisterFactory(FilterRuleType.MachineName, new StringFilterRuleSettingsFactory());
            RegisterFactory(FilterRuleType.MeasurementTagName, new StringFilterRuleSettingsFactory());
            RegisterFactory(FilterRuleType.ProcessingName, new StringFilterRuleSettingsFactory());
            RegisterFactory(FilterRuleType.PhysicalQuantity, new PhysicalQuantityFilterRuleSettingsFactory());
            RegisterFactory(FilterRuleType.MeasurementType, new MeasurementTypeFilterRuleSettingsFactory());
            RegisterFactory(FilterRuleType.ChannelType, new ChannelTypeFilterRuleSettingsFactory());
            RegisterFactory(FilterRuleType.MachineStateActive, new MachineStateActiveFilterRuleSettingsFactory());
            RegisterFactory(FilterRuleType.MeasurementSeverity, new MeasurementSeverityFilterRuleFactory());
            RegisterFactory(FilterRuleType.MeasurementValue, new MeasurementValueFilterRuleFactory());
            RegisterFactory(FilterRuleType.ChannelTagName, new StringFilterRuleSettingsFactory());
        }

        public void RegisterFactory(FilterRuleType filterRuleType, IFilterRuleSettingsFactory filterRuleSettingsFactory)
        {
            if (filterRuleSettingsFactory == null)
            {
                throw new ArgumentNullException(nameof(filterRuleSettingsFactory));
            }
            // Dictionary.Add throws ArgumentException on a duplicate key, so registering an
            // already mapped type, including any built-in one, fails instead of replacing it.
            _factories.Add(filterRuleType, filterRuleSettingsFactory);
        }

        public IFilterRuleSettingsFactory GetFactory(FilterRuleType filterRuleType)
        {
            // When the type is missing, TryGetValue leaves factory at its default of null, so
            // callers must handle a null result.
            _factories.TryGetValue(filterRuleType, out IFilterRuleSettingsFactory factory);
            return factory;
        }
    }
}
