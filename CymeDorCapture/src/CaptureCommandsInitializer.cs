using ch.AlraBex.Lantaria.Configurators.Capture.Client.Commands;
using ch.AlraBex.Lantaria.Configurators.Infrastructure;
using Prism.Ioc;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Client;

public class CaptureCommandsInitializer : CommandsInitializer
{
    public CaptureCommandsInitializer(IContainerExtension container)
        : base(container)
    {
        RegisterCommandsHandler<ICommandHandler, ProjectsCommandsHandler>(nameof(ProjectsCommandsHandler));
        RegisterCommandsHandler<ICommandHandler, WindowCommandsHandler>(nameof(WindowCommandsHandler));
    }
}
