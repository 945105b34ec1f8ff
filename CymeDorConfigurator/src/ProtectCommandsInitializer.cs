using ch.AlraBex.Lantaria.Configurators.Capture.Client.Commands;
using ch.AlraBex.Lantaria.Configurators.Infrastructure;
using Prism.Ioc;

namespace ch.AlraBex.Lantaria.Configurators.Protect.Client;

public class ProtectCommandsInitializer : CommandsInitializer
{
    public ProtectCommandsInitializer(IContainerExtension container)
        : base(container)
    {
        RegisterCommandsHandler<ICommandHandler, Commands.ProjectsCommandsHandler>(nameof(Commands.ProjectsCommandsHandler));
        RegisterCommandsHandler<ICommandHandler, WindowCommandsHandler>(nameof(WindowCommandsHandler));
    }
}
