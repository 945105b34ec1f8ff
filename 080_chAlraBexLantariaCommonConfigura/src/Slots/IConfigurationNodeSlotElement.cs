/*
 * Configuration node that sits in a slot, can renew its id and reports whether it may be removed.
 */
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.Slots
{
    public interface IConfigurationNodeSlotElement : ISlotElement, IConfigurationNode, IRenewIdAble
    {
        bool CanRemove { get; }
    }
}
