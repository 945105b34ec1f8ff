using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Measurements;
using ch.AlraBex.Lantaria.Configurators.Common.UserControls.MeasurementsEditor;
using ch.AlraBex.Lantaria.Rectifiers;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Views.Measurements;

public class TimeDomainViewModel : LantariaViewModel
{
   public IEnumerable<RectifierGroupDefinition> RectifierGroups { get; }

   public TimeDomainViewModel( MeasurementContainer measurementContainer, MeasurementViewModelParameters parameters, ITimeDomainRectifiersGroupDefinitionProviderService timeDomainRectifiersGroupDefinitionProviderService )
   {
      this.RectifierGroups = timeDomainRectifiersGroupDefinitionProviderService.GetProvider( measurementContainer.Parent )?.GetRectifierGroups();
   }
}
