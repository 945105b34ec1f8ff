using System.Collections.Generic;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Wpf.Structure;
using ch.AlraBex.Lantaria.Wpf.ViewModelRegister;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView
{
  public class Mpc4g2FaultRelayViewModel : LantariaViewModelWithDependencies<Mpc4g2FaultRelay>
  {
    public sealed override Mpc4g2FaultRelay Model
    {
      get => GetValue<Mpc4g2FaultRelay>();
      set => SetValue(value);
    }
    /// <summary>
    /// Only the two defined input types are offered (not NotDefined), and a new array is built on every read.
    /// </summary>
    public IEnumerable<Mpc4g2FaultRelayInputType> AvailableInputTypes =>
      new[]
      {
        Mpc4g2FaultRelayInputType.CardOrPowerSupplyFailure,
        Mpc4g2FaultRelayInputType.CardOrSensorChainOrPowerSupplyFailure,
      };

    public Mpc4g2FaultRelayViewModel(Mpc4g2FaultRelay faultRelay, IViewModelCreatorParameters parameters)
    {
      Model = faultRelay;
    }
  }
}
