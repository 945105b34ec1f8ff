using ch.AlraBex.Lantaria.Common.Configuration.Measurements;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Common.Measurements;

public class FilteredOrbitViewModel : LantariaViewModel
{
   public MeasurementContainer MeasurementContainer { get; }

   public FilteredOrbitViewModel( MeasurementContainer measurementContainer )
   {
      this.MeasurementContainer = measurementContainer;
   }
}
