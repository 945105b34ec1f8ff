using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;

namespace Lantaria.Configurators.Common.Views.Sensors;

public class ConditionerViewModel
{
    public Conditioner Value { get; }

    public ConditionerViewModel(Conditioner value)
    {
        Value = value;
    }
}
