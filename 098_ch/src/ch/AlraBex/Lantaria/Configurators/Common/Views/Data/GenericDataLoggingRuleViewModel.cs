using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Data
{
    public class GenericDataLoggingRuleViewModel : LantariaViewModel
    {
        public GenericDataLoggingRule DataLoggingRule { get; }

        public GenericDataLoggingRuleViewModel(GenericDataLoggingRule dataLoggingRule)
        {
            DataLoggingRule = dataLoggingRule;
        }
    }
}
