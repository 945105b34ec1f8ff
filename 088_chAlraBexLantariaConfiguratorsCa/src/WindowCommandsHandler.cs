/*
 * Hooks a quit command into the shared global quit command, so that invoking the global one closes
 * the main window through the environment service; call RegisterCommands before use and
 * UnregisterCommands when done.
 */
using System.Threading.Tasks;

using ch.AlraBex.Lantaria.Configurators.Infrastructure;
using ch.AlraBex.Lantaria.Threading;
using ch.AlraBex.Lantaria.Wpf.Commands;
using ch.AlraBex.Lantaria.Wpf.Services;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Client.Commands
{
    public class WindowCommandsHandler :
        ICommandHandler
    {
        private readonly IApplicationEnvironmentService _applicationEnvironmentService;

        public WindowCommandsHandler(
            IApplicationEnvironmentService applicationEnvironmentService)
        {
            _applicationEnvironmentService = applicationEnvironmentService;
            // Created in the constructor so the instance exists before RegisterCommands hands it
            // to the global command.
            QuitApplicationCommand = new AsyncDelegateCommand(QuitApplication);
        }

        public AsyncDelegateCommand QuitApplicationCommand { get; set; }

        public void RegisterCommands()
        {
            GlobalCommands.QuitApplicationCommand.RegisterCommand(
                QuitApplicationCommand);
        }
        
        /// <summary>
        /// Removes the same instance that RegisterCommands added.
        /// </summary>
        public void UnregisterCommands()
        {
            GlobalCommands.QuitApplicationCommand.UnregisterCommand(
                QuitApplicationCommand);
        }

        private async Task QuitApplication()
        {
            // The close runs through MonitoredTask, labelled with the method's name.
            await MonitoredTask.ExecuteTask(() =>
            {
                _applicationEnvironmentService.CloseMainWindow();
            }, nameof(QuitApplication));
        }
    }
}
