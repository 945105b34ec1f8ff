using System.Linq.Expressions;
using Prism.Commands;

namespace ch.AlraBex.Lantaria.Wpf.Commands;

public class AsyncDelegateCommand<T> : DelegateCommandBase, IAsyncCommand
{
    private readonly Func<T, Task> _executeMethod;

    private Func<T, bool> _canExecuteMethod;

    private bool _isExecuting;

    public AsyncDelegateCommand(Func<T, Task> executeMethod)
        : this(executeMethod, _ => true)
    {
    }

    public AsyncDelegateCommand(Func<T, Task> executeMethod, Func<T, bool> canExecuteMethod)
    {
        _executeMethod = executeMethod ?? throw new ArgumentNullException(nameof(executeMethod));
        _canExecuteMethod = canExecuteMethod ?? throw new ArgumentNullException(nameof(canExecuteMethod));
    }

    public AsyncDelegateCommand<T> ObservesCanExecute(Expression<Func<bool>> canExecuteExpression)
    {
        Func<bool> canExecuteMethod = canExecuteExpression.Compile();
        _canExecuteMethod = _ => canExecuteMethod();
        ObservesPropertyInternal(canExecuteExpression);
        return this;
    }

    public bool CanExecute(T parameter)
    {
        return !_isExecuting && _canExecuteMethod(parameter);
    }

    public Task ExecuteAsync()
    {
        return ExecuteAsync(default(T));
    }

    public Task ExecuteAsync(object parameter)
    {
        return ExecuteAsync((T)parameter);
    }

    public async Task ExecuteAsync(T parameter)
    {
        _isExecuting = true;
        RaiseCanExecuteChanged();
        try
        {
            await _executeMethod(parameter);
        }
        finally
        {
            _isExecuting = false;
            RaiseCanExecuteChanged();
        }
    }

    protected override bool CanExecute(object parameter)
    {
        return CanExecute((T)parameter);
    }

    protected override async void Execute(object parameter)
    {
        await ExecuteAsync((T)parameter);
    }
}
