/*
 * Supplies the view model for physical-quantity rules. IsApplicable is true only for
 * FilterRuleType.PhysicalQuantity. CreateFilterRuleViewModel builds a
 * PhysicalQuantityFilterRuleViewModel from just the rule and its color, with no name source or
 * node predicate.
 */
using System.Drawing;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter;
using ch.AlraBex.Lantaria.Configurators.Common.Controls.ConfigurationFilterControl.FilterRuleViewModel;

namespace ch.AlraBex.Lantaria.Configurators.Common.Controls.ConfigurationFilterControl.Factory
{
    public class PhysicalQuantityFilterRuleViewModelFactory : IFilterRuleViewModelFactory
    {
        #region Implementation of IFilterViewModelFactory
        /// <inheritdoc />
        public bool IsApplicable(FilterRuleType filterRuleType)
        {
            return filterRuleType.Equals(FilterRuleType.PhysicalQuantity);
        }

        /// <inheritdoc />
        public FilterRuleViewModel.FilterRuleViewModel CreateFilterRuleViewModel(ConfigurationFilterRule configurationFilterRule, Color color)
        {
            // The color passes through untouched, and the factory keeps no state between calls.
            return new PhysicalQuantityFilterRuleViewModel(configurationFilterRule, color);
        }

        #endregion Implementation of IFilterViewModelFactory
    }
}
