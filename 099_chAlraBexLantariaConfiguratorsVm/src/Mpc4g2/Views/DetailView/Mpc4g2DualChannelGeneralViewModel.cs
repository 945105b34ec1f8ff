/*
 * Exposes a dual channel and an editability flag as bindable properties, stored and
 * change-notified through the base view model's GetValue and SetValue.
 */
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView
{
  public class Mpc4g2DualChannelGeneralViewModel : LantariaViewModel
  {
    public Mpc4g2DualChannel Channel
    {
      get => GetValue<Mpc4g2DualChannel>();
      set => SetValue(value);
    }

    public bool IsNonEditable
    {
      get => GetValue<bool>();
      set => SetValue(value);
    }
  }
}
