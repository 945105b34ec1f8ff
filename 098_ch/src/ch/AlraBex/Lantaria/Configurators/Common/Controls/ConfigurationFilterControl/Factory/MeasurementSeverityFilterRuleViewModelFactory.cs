/*
 * Supplies the view model for measurement-severity rules. IsApplicable accepts only
 * FilterRuleType.MeasurementSeverity. CreateFilterRuleViewModel builds a
 * MeasurementSeverityFilterRuleViewModel from the rule, the color and a node predicate taken from
 * ScalarComponentSelectorHelper.
 */
using System;
using System.Drawing;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter;
using ch.AlraBex.Lantaria.Configurators.Common.Controls.ConfigurationFilterControl.FilterRuleViewModel;
using ch.AlraBex.Lantaria.Configurators.Common.Helper;

namespace ch.AlraBex.Lantaria.Configurators.Common.Controls.ConfigurationFilterControl.Factory
{
    public class MeasurementSeverityFilterRuleViewModelFactory : IFilterRuleViewModelFactory
    {
        #region Implementation of IFilterViewModelFactory
        /// <inheritdoc />
        public bool IsApplicable(FilterRuleType filterRuleType)
        {
            return filterRuleType.Equals(FilterRuleType.MeasurementSeverity);
        }

        /// <inheritdoc />
        public FilterRuleViewModel.FilterRuleViewModel CreateFilterRuleViewModel(ConfigurationFilterRule configurationFilterRule, Color color)
        {
            return new MeasurementSeverityFilterRuleViewModel(configurationFilterRule, TargetNodeSelector, color);
        }

        #endregion Implementation of IFilterViewModelFactory

        #region Implementation
        /// <summary>
        /// The property is expression-bodied, so each read converts the helper's
        /// CanSelectScalarComponent method into a Func. No selection logic lives in this class, and
        /// the measurement-value factory hands the same helper method to its view model.
        /// </summary>
        private Func<IConfigurationNode, bool> TargetNodeSelector => ScalarComponentSelectorHelper.CanSelectScalarComponent;
        #endregion Implementation
    }
}
