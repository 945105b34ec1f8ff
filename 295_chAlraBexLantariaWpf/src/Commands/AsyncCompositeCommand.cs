using Prism.Commands;

namespace ch.AlraBex.Lantaria.Wpf.Commands;

public class AsyncCompositeCommand : CompositeCommand, IAsyncCommand
{
    public Task ExecuteAsync()
    {
        return ExecuteAsync(null);
    }

    public async Task ExecuteAsync(object parameter)
    {
        foreach (var command in RegisteredCommands)
        {
            if (command is IAsyncCommand asyncCommand)
            {
                await asyncCommand.ExecuteAsync(parameter);
            }
            else
            {
                command.Execute(parameter);
            }
        }
    }
}
