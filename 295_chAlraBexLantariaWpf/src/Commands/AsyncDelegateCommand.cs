using System.Windows.Input;
using Prism.Commands;

namespace ch.AlraBex.Lantaria.Wpf.Commands;

public class AsyncDelegateCommand : DelegateCommandBase, IAsyncCommand
{
    private readonly Func<Task> _executeMethod;

    private readonly Func<bool> _canExecuteMethod;

    private bool _isExecuting;

    public AsyncDelegateCommand(Func<Task> executeMethod)
        : this(executeMethod, () => true)
    {
    }

    public AsyncDelegateCommand(Func<Task> executeMethod, Func<bool> canExecuteMethod)
    {
        _executeMethod = executeMethod ?? throw new ArgumentNullException(nameof(executeMethod));
        _canExecuteMethod = canExecuteMethod ?? throw new ArgumentNullException(nameof(canExecuteMethod));
    }

    public AsyncDelegateCommand ObservesProperty<T>(System.Linq.Expressions.Expression<Func<T>> propertyExpression)
    {
        ObservesPropertyInternal(propertyExpression);
        return this;
    }

    public bool CanExecute()
    {
        return !_isExecuting && _canExecuteMethod();
    }

    public Task ExecuteAsync(object parameter)
    {
        return ExecuteAsync();
    }

    public async Task ExecuteAsync()
    {
        _isExecuting = true;
        RaiseCanExecuteChanged();
        try
        {
            await _executeMethod();
        }
        finally
        {
            _isExecuting = false;
            RaiseCanExecuteChanged();
        }
    }

    protected override bool CanExecute(object parameter)
    {
        return CanExecute();
    }

    protected override async void Execute(object parameter)
    {
        await ExecuteAsync();
    }
}
