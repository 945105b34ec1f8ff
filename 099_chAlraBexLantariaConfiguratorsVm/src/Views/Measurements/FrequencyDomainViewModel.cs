using ch.AlraBex.Lantaria.Common.Configuration.Measurements;
using ch.AlraBex.Lantaria.Configurators.Common.UserControls.MeasurementsEditor;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Views.Measurements;

public class FrequencyDomainViewModel : LantariaViewModel
{
   public FrequencyDomainViewModel( MeasurementContainer measurementContainer, MeasurementViewModelParameters parameters )
   {
   }
}
