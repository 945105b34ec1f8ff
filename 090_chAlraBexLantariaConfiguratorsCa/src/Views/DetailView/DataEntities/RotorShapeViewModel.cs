/*
 * Holds the rotor shape entity that RotorShapeView copies in, and stores it through the base
 * class's property store.
 */
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Hydro.Views.DetailView.DataEntities;

public class RotorShapeViewModel : LantariaViewModel
{

    public HydroDataEntity RotorShapeDataEntity
    {
        get => GetValue<HydroDataEntity>();
        set => SetValue(value);
    }
}
