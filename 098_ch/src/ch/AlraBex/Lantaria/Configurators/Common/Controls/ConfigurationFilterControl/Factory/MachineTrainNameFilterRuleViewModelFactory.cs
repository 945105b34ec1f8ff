/*
 * Builds the filter-rule view model for machine-train-name rules. IsApplicable accepts only
 * FilterRuleType.MachineTrainName. CreateFilterRuleViewModel wraps the rule in a
 * StringFilterRuleViewModel together with GetAvailableNames, which draws candidate names from the
 * rule's root configuration.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Configurators.Common.Controls.ConfigurationFilterControl.FilterRuleViewModel;

namespace ch.AlraBex.Lantaria.Configurators.Common.Controls.ConfigurationFilterControl.Factory
{
    public class MachineTrainNameFilterRuleViewModelFactory : IFilterRuleViewModelFactory
    {
        #region IFilterRuleViewModelFactory

        /// <inheritdoc />
        public bool IsApplicable(FilterRuleType filterRuleType)
        {
            return filterRuleType.Equals(FilterRuleType.MachineTrainName);
        }

        /// <inheritdoc />
        public FilterRuleViewModel.FilterRuleViewModel CreateFilterRuleViewModel(ConfigurationFilterRule configurationFilterRule, Color color)
        {
            // GetAvailableNames is handed over as a delegate rather than called here, so no names
            // are gathered at creation time. The color passes through unchanged.
            return new StringFilterRuleViewModel(configurationFilterRule, GetAvailableNames, color);
        }

        #endregion IFilterRuleViewModelFactory

        #region Implementation

        private IEnumerable<string> GetAvailableNames(ConfigurationFilterRule filterRule)
        {
            LantariaConfiguration lantariaConfiguration = filterRule.Root as LantariaConfiguration;

            // A rule whose root is not an LantariaConfiguration, or that has no root, gets an empty
            // list.
            if (lantariaConfiguration != null)
            {
                // Collects the MachineTrain children of every machinery container child and keeps
                // each name once. Two trains named T1 in different containers yield a single T1.
                // The chain is deferred, so it runs only when the caller enumerates the result.
                return lantariaConfiguration.MachineryContainerChildren
                    .SelectMany(m => m.FindAllChildrenOfType<MachineTrain>(true))
                    .Select(m => m.Name)
                    .Distinct();
            }
            return Enumerable.Empty<string>();
        }

        #endregion Implementation
    }
}
