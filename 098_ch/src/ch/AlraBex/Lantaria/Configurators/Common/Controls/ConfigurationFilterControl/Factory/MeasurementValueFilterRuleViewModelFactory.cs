/*
 * Supplies the view model for measurement-value rules. IsApplicable matches only
 * FilterRuleType.MeasurementValue. CreateFilterRuleViewModel builds a
 * MeasurementValueFilterRuleViewModel from the rule, the color and a node predicate.
 */
using System;
using System.Drawing;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter;
using ch.AlraBex.Lantaria.Configurators.Common.Controls.ConfigurationFilterControl.FilterRuleViewModel;
using ch.AlraBex.Lantaria.Configurators.Common.Helper;

namespace ch.AlraBex.Lantaria.Configurators.Common.Controls.ConfigurationFilterControl.Factory
{
    public class MeasurementValueFilterRuleViewModelFactory : IFilterRuleViewModelFactory
    {
        #region Implementation of IFilterViewModelFactory
        /// <inheritdoc />
        public bool IsApplicable(FilterRuleType filterRuleType)
        {
            return filterRuleType.Equals(FilterRuleType.MeasurementValue);
        }

        /// <inheritdoc />
        public FilterRuleViewModel.FilterRuleViewModel CreateFilterRuleViewModel(ConfigurationFilterRule configurationFilterRule, Color color)
        {
            return new MeasurementValueFilterRuleViewModel(configurationFilterRule, TargetNodeSelector, color);
        }

        #endregion Implementation of IFilterViewModelFactory

        #region Implementation
        /// <summary>
        /// Returns ScalarComponentSelectorHelper.CanSelectScalarComponent as a Func, created anew
        /// on each read because the property is expression-bodied. It is the same predicate the
        /// measurement-severity factory gives its view model.
        /// </summary>
        private Func<IConfigurationNode, bool> TargetNodeSelector => ScalarComponentSelectorHelper.CanSelectScalarComponent;
        #endregion Implementation
    }
}
