/*
 * Keeps one shared registry of filter rule view model factories and picks the one that handles a
 * given filter rule type. The private constructor registers the built-in factories in a fixed
 * order, and RegisterFactory can add more later. GetFactory asks each registered factory in turn
 * whether it applies and returns the first one that does.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ConfigurationFilter = ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter;

namespace ch.AlraBex.Lantaria.Configurators.Common.Controls.ConfigurationFilterControl.Factory
{
    public class FilterRuleViewModelFactoryFactory
    {
        private static FilterRuleViewModelFactoryFactory _instance;
        /// <summary>
        /// The instance is created on first access, and later accesses return that same object, so
        /// factories added through RegisterFactory stay registered from then on.
        /// </summary>
        public static FilterRuleViewModelFactoryFactory Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new FilterRuleViewModelFactoryFactory();
                }

                return _instance;
            }
        }

        /// <summary>
        /// Registration order decides which factory wins when more than one applies to a rule type.
        /// </summary>
        private readonly List<IFilterRuleViewModelFactory> _factories = new List<IFilterRuleViewModelFactory>();

        /// <summary>
        /// The constructor is private, so only Instance can create the registry.
        /// </summary>
        private FilterRuleViewModelFactoryFactory()
        {
            RegisterFactory(new BearingNameFilterRuleViewModelFactory());
            RegisterFactory(new MeasurementTagNameFilterRuleViewModelFactory());
            RegisterFactory(new MachineTrainNameFilterRuleViewModelFactory());
            RegisterFactory(new MachineNameFilterRuleViewModelFactory());
            RegisterFactory(new ProcessingNameFilterRuleViewModelFactory());
            RegisterFactory(new MeasurementTypeFilterRuleViewModelFactory());
            RegisterFactory(new ChannelTypeFilterRuleViewModelFactory());
            RegisterFactory(new MachineStateActiveFilterRuleViewModelFactory());
            RegisterFactory(new MeasurementSeverityFilterRuleViewModelFactory());
            RegisterFactory(new MeasurementValueFilterRuleViewModelFactory());
            RegisterFactory(new PhysicalQuantityFilterRuleViewModelFactory());
            RegisterFactory(new ChannelTagNameFilterRuleViewModelFactory());
        }

        /// <summary>
        /// New factories are appended and duplicates are kept. A later factory is therefore only
        /// reached for rule types that no earlier factory claims.
        /// </summary>
        public void RegisterFactory(IFilterRuleViewModelFactory filterRuleViewModelFactory)
        {
            if (filterRuleViewModelFactory == null)
            {
                throw new ArgumentNullException(nameof(filterRuleViewModelFactory));
            }

            _factories.Add(filterRuleViewModelFactory);
        }

        public IFilterRuleViewModelFactory GetFactory(ConfigurationFilter.FilterRuleType filterRuleType)
        {
            // Returns null when no registered factory applies to the type.
            return _factories.FirstOrDefault(f => f.IsApplicable(filterRuleType));
        }
    }
}
