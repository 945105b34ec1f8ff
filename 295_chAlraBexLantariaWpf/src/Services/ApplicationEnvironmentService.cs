using System.Windows;
using System.Windows.Threading;

namespace ch.AlraBex.Lantaria.Wpf.Services;

public class ApplicationEnvironmentService : IApplicationEnvironmentService
{
    /// <inheritdoc />
    public void CloseMainWindow()
    {
        DispatcherInvoke(() => { Application.Current.MainWindow?.Close(); });
    }

    /// <inheritdoc />
    public void EnvironmentExit(int code)
    {
        Environment.Exit(code);
    }

    /// <inheritdoc />
    public void DispatcherInvoke(Action action)
    {
        Application.Current?.Dispatcher?.Invoke(action);
    }

    /// <inheritdoc />
    public void DispatcherInvoke(Action action, DispatcherPriority priority)
    {
        Application.Current?.Dispatcher?.Invoke(action, priority);
    }

    /// <inheritdoc />
    public void DispatcherBeginInvoke(Action action, DispatcherPriority priority)
    {
        Application.Current?.Dispatcher?.BeginInvoke(action, priority);
    }

    /// <inheritdoc />
    public bool IsDebugEnvironment()
    {
#if DEBUG
        return true;
#else
        return false;
#endif
    }
}
