using System;
using System.Windows.Threading;

namespace ch.AlraBex.Lantaria.Wpf.Services;

/// <summary>
/// Interface for a DUT has only to deal with our onw application specific methods
/// </summary>
public interface IApplicationEnvironmentService
{
    /// <summary>
    /// Closes the main window of the current application.
    /// </summary>
    /// <remarks>
    /// Call this method only if you cannot access the current <see cref="System.Windows.Window"/>.
    /// </remarks>
    void CloseMainWindow();

    /// <summary>
    /// Terminates this application with a specified exit code.
    /// </summary>
    /// <param name="code">The application's exit code. Use 0 (zero) to indicate that the process completed successfully.</param>
    /// <remarks>
    /// This method may throw <see cref="InvalidOperationException"/> or <see cref="WarningException"/>.
    /// </remarks>
    void EnvironmentExit(int code);

    /// <summary>
    /// Executes the specified delegate synchronously on the thread this <see cref="System.Windows.Threading.Dispatcher"/> is associated with.
    /// Same as calling <see cref="Dispatcher.Invoke(Action)"/> with the standard priorities <see cref="DispatcherPriority.Normal" />.
    /// </summary>
    void DispatcherInvoke(Action action);

    /// <summary>
    /// Executes the specified delegate synchronously on the thread this <see cref="System.Windows.Threading.Dispatcher"/> is associated with.
    /// Same as calling <see cref="Dispatcher.Invoke(Action,DispatcherPriority)"/> with the standard priorities <see cref="DispatcherPriority.Normal" />.
    /// </summary>
    void DispatcherInvoke(Action action, DispatcherPriority priority);

    /// <summary>
    /// Executes the specified delegate synchronously on the thread this <see cref="System.Windows.Threading.Dispatcher"/> is associated with.
    /// Same as calling <see cref="Dispatcher.BeginInvoke(Action,DispatcherPriority)"/>  with the standard priorities <see cref="DispatcherPriority.Normal" />.
    /// </summary>
    void DispatcherBeginInvoke(Action action, DispatcherPriority priority);

    /// <summary>
    /// Determines if the current environment is a Debug environment.
    /// </summary>
    /// <returns>True if the current environment is a Debug environment.</returns>
    bool IsDebugEnvironment();
}
