using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;

namespace Lantaria.Configurators.Common.Views.Sensors;

public class GalvanicSeparatorViewModel
{
    public GalvanicSeparator Value { get; }

    public GalvanicSeparatorViewModel(GalvanicSeparator value)
    {
        Value = value;
    }
}
