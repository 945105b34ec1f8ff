using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.Configurators.Controls.ViewModels;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Hydro.Views.DetailView;

public class HydroProbeViewModel : LantariaViewModelWithTransactionDependency<HydroProbe>
{
    public sealed override HydroProbe Model
    {
        get => GetValue<HydroProbe>();
        set => SetValue(value);
    }

    public HydroProbeViewModel(HydroProbe hydroProbe)
    {
        Model = hydroProbe;
    }
}
