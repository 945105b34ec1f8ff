/*
 * Supplies the view model for measurement-type rules by building a
 * MeasurementTypeFilterRuleViewModel from the rule and its color. Unlike the other factories, it
 * keeps its accepted rule types in a list that the constructor fills once.
 */
using System.Collections.Generic;
using System.Drawing;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter;
using ch.AlraBex.Lantaria.Configurators.Common.Controls.ConfigurationFilterControl.FilterRuleViewModel;

namespace ch.AlraBex.Lantaria.Configurators.Common.Controls.ConfigurationFilterControl.Factory
{
    public class MeasurementTypeFilterRuleViewModelFactory : IFilterRuleViewModelFactory
    {
        public MeasurementTypeFilterRuleViewModelFactory()
        {
            // Only MeasurementType is listed, so IsApplicable is true for that type alone. Each
            // rule type added to this list would get the same MeasurementTypeFilterRuleViewModel.
            _supportedFilterRuleTypes = new List<FilterRuleType>
            {
                FilterRuleType.MeasurementType,
            };
        }

        #region IFilterRuleViewModelFactory

        /// <inheritdoc />
        public bool IsApplicable(FilterRuleType filterRuleType)
        {
            return _supportedFilterRuleTypes.Contains(filterRuleType);
        }

        /// <inheritdoc />
        public FilterRuleViewModel.FilterRuleViewModel CreateFilterRuleViewModel(ConfigurationFilterRule configurationFilterRule, Color color)
        {
            return new MeasurementTypeFilterRuleViewModel(configurationFilterRule, color);
        }

        #endregion IFilterRuleViewModelFactory

        #region Fields

        private readonly List<FilterRuleType> _supportedFilterRuleTypes;

        #endregion Fields
    }
}
