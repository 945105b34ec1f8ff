/*
 * Holds the bearing number that the BearingNumber control copies in from its Number property.
 */
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Bearings.BearingNumber;

public class BearingNumberViewModel : LantariaViewModel
{
    public int Number
    {
        get => GetValue<int>();
        set => SetValue(value);
    }
}
