using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;

namespace Lantaria.Configurators.Common.Views.Sensors;

public class TachoViewModel
{
    public Sensitivity? Value { get; }

    public TachoViewModel(Sensitivity? value)
    {
        Value = value;
    }
}
