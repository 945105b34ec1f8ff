using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;

namespace ch.AlraBex.Lantaria.Configurators.Controls.SystemLayoutView;

public class AddDeviceCommandParameters
{
    public AddDeviceCommandParameters(IConfigurationNode systemNode, ISlot slot)
    {
        SystemNode = systemNode;
        Slot = slot;
    }

    public IConfigurationNode SystemNode { get; }

    public ISlot Slot { get; }
}
