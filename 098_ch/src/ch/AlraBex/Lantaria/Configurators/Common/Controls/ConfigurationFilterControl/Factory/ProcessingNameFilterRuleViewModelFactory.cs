/*
 * Supplies the view model for processing-name rules. IsApplicable matches only
 * FilterRuleType.ProcessingName. CreateFilterRuleViewModel pairs the rule with GetAvailableNames
 * in a StringFilterRuleViewModel.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configurators.Common.Controls.ConfigurationFilterControl.FilterRuleViewModel;

namespace ch.AlraBex.Lantaria.Configurators.Common.Controls.ConfigurationFilterControl.Factory
{
    public class ProcessingNameFilterRuleViewModelFactory : IFilterRuleViewModelFactory
    {
        #region IFilterRuleViewModelFactory
        /// <inheritdoc />
        public bool IsApplicable(FilterRuleType filterRuleType)
        {
            return filterRuleType.Equals(FilterRuleType.ProcessingName);
        }

        /// <inheritdoc />
        public FilterRuleViewModel.FilterRuleViewModel CreateFilterRuleViewModel(ConfigurationFilterRule configurationFilterRule, Color color)
        {
            return new StringFilterRuleViewModel(configurationFilterRule, GetAvailableNames, color);
        }
        #endregion IFilterRuleViewModelFactory

        #region Implementation
        private IEnumerable<string> GetAvailableNames(ConfigurationFilterRule filterRule)
        {
            // Asks the rule's root for its ProcessingBlock instances through GetProcessingBlocks
            // and keeps each block name once, so blocks named A, A and B give A and B. The query
            // is deferred and runs only when the result is enumerated.
            return filterRule.Root.GetProcessingBlocks<ProcessingBlock>().Select(pb => pb.Name).Distinct();
        }
        #endregion Implementation
    }
}
