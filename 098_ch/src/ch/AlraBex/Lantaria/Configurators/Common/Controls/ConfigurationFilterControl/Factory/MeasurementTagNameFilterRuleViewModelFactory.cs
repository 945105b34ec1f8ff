/*
 * Supplies the view model for measurement-tag-name rules. IsApplicable matches only
 * FilterRuleType.MeasurementTagName. CreateFilterRuleViewModel pairs the rule with
 * GetAvailableNames in a StringFilterRuleViewModel and passes the color through.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configurators.Common.Controls.ConfigurationFilterControl.FilterRuleViewModel;

namespace ch.AlraBex.Lantaria.Configurators.Common.Controls.ConfigurationFilterControl.Factory
{
    public class MeasurementTagNameFilterRuleViewModelFactory : IFilterRuleViewModelFactory
    {
        #region IFilterRuleViewModelFactory
        /// <inheritdoc />
        public bool IsApplicable(FilterRuleType filterRuleType)
        {
            return filterRuleType.Equals(FilterRuleType.MeasurementTagName);
        }

        /// <inheritdoc />
        public FilterRuleViewModel.FilterRuleViewModel CreateFilterRuleViewModel(ConfigurationFilterRule configurationFilterRule, Color color)
        {
            return new StringFilterRuleViewModel(configurationFilterRule, GetAvailableNames, color);
        }

        #endregion IFilterRuleViewModelFactory

        #region Implementation
        /// <summary>
        /// Lists the name of every data entity that GetDataEntities returns for the rule's root and
        /// keeps each distinct name once. Names are compared with default string equality, so
        /// "Temp" and "temp" both remain. Select and Distinct are deferred until the result is
        /// enumerated.
        /// </summary>
        private IEnumerable<string> GetAvailableNames(ConfigurationFilterRule filterRule)
        {
            return filterRule.Root.GetDataEntities()
                                .Select(de => de.Name)
                                .Distinct();
        }
        #endregion Implementation
    }
}
