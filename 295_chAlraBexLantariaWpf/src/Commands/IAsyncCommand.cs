/*
 * Extends ICommand so that execution can be awaited, with or without a parameter.
 */
using System.Threading.Tasks;
using System.Windows.Input;

namespace ch.AlraBex.Lantaria.Wpf.Commands;
public interface IAsyncCommand : ICommand
{
    Task ExecuteAsync(object parameter);
    Task ExecuteAsync();
}
