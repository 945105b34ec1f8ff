/*
 * Save-dialog options; the constructor turns off CheckFileExists so that a file name that doesn't
 * exist yet is accepted.
 */
using Microsoft.Win32;
namespace ch.AlraBex.Lantaria.Wpf.Services.Dialogs.Settings;
public class SaveFileDialogSettings : FileDialogSettings
{
    public bool CreatePrompt { get; set; }
    public bool OverwritePrompt { get; set; }
    public SaveFileDialogSettings() => CheckFileExists = false;
}
