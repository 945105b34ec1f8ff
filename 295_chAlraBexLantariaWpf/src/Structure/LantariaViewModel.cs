/*
 * Base view model whose Activate and Deactivate hooks do nothing unless overridden, and whose
 * property change notifications are raised on the UI thread.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Threading;

namespace ch.AlraBex.Lantaria.Wpf.Structure;

public abstract partial class LantariaViewModel : Bindable, ch.AlraBex.Lantaria.Wpf.FrameworkExtensions.ViewModelLifeCycle.ILifeCycleCompatibleViewModel
{
    public virtual void Activate()
    {
    }

    public virtual void Deactivate()
    {
    }

    protected override void RaisePropertyChanged([CallerMemberName] string? propertyName = null)
    {
        // Without a running Application the event is raised on the calling thread; from another
        // thread, Invoke blocks until the listeners have run.
        if (Application.Current == null || Application.Current.Dispatcher.CheckAccess())
        {
            base.RaisePropertyChanged(propertyName);
        }
        else
        {
            Application.Current?.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() => base.RaisePropertyChanged(propertyName)));
        }
    }
}
