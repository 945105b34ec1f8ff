using ch.AlraBex.Lantaria.Common.Configuration.Measurements;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Views.Measurements.FilteredOrbit;

public class FilteredOrbitViewModel : LantariaViewModel
{
   public FilteredOrbitViewModel( MeasurementContainer measurementContainer )
   {
   }
}
