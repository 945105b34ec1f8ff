/*
 * Holds the rotor signature entity that RotorSignatureView copies in, and stores it through the
 * base class's property store.
 */
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Hydro.Views.DetailView.DataEntities;

public class RotorSignatureViewModel : LantariaViewModel
{
    public HydroDataEntity RotorSignatureDataEntity
    {
        get => GetValue<HydroDataEntity>();
        set => SetValue(value);
    }
}
