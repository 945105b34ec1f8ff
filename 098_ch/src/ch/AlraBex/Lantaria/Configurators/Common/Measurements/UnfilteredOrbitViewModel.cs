using ch.AlraBex.Lantaria.Common.Configuration.Measurements;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Common.Measurements;

public class UnfilteredOrbitViewModel : LantariaViewModel
{
   public MeasurementContainer MeasurementContainer { get; }

   public UnfilteredOrbitViewModel( MeasurementContainer measurementContainer )
   {
      this.MeasurementContainer = measurementContainer;
   }
}
