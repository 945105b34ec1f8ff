/*
 * Open-dialog options that add multiple selection to the shared file settings.
 */
using Microsoft.Win32;
namespace ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
public class OpenFileDialogSettings : FileDialogSettings
{
    public bool Multiselect { get; set; }
}
