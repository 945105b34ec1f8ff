using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Controls;

public abstract class SlotViewModel : LantariaViewModel
{
    public ISlot SelectedSlot
    {
        get => GetValue<ISlot>();
        set => SetValue(value);
    }

    public bool IsNonEditable
    {
        get => GetValue<bool>();
        set => SetValue(value);
    }
}
