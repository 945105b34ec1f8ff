using System;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Properties;

namespace ch.AlraBex.Lantaria.Client.Mimic
{
    public interface IMimicContextMenuDescriptor
    {
        Type ComponentType { get; }

        MimicContextMenuType ContextMenuType { get; }

        Type ContextMenuHandlerType { get; }
    }
}
