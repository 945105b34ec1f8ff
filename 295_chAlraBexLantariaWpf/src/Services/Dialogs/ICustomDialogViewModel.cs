/*
 * Dialog view model exposing a nullable dialog result and property change notifications.
 */
using System.ComponentModel;

namespace ch.AlraBex.Lantaria.Wpf.Services.Dialogs;

public interface ICustomDialogViewModel : INotifyPropertyChanged
{
    bool? DialogResult { get; }
}
