using System.Windows.Threading;

namespace ch.AlraBex.Lantaria.Wpf.Extensions;

public static class DispatcherExtensions
{
    public static void InvokeIfRequired(this Dispatcher dispatcher, Action action)
    {
        if (dispatcher == null || dispatcher.CheckAccess())
        {
            action();
        }
        else
        {
            dispatcher.Invoke(action);
        }
    }
}
