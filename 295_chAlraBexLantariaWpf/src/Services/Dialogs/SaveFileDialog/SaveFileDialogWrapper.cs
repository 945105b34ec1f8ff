/*
 * Adapts SaveFileDialogSettings to the Microsoft.Win32 save dialog. The dialog is built on the UI
 * thread from the settings, including the create and overwrite prompts. ShowDialog rejects a null
 * owner and shows the dialog through the dispatcher. It then writes FileName and FileNames back
 * into the settings object the caller passed in, so the caller reads the chosen path from there.
 */
using System;
using System.Windows;
using ch.AlraBex.Lantaria.Wpf.Extensions;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs.Settings;
using Microsoft.Win32;
namespace ch.AlraBex.Lantaria.Wpf.Services.Dialogs.SaveFileDialog;
internal sealed class SaveFileDialogWrapper
{
    private readonly SaveFileDialogSettings _settings;
    private Microsoft.Win32.SaveFileDialog? _saveFileDialog;
    public SaveFileDialogWrapper(SaveFileDialogSettings settings)
    {
        if (settings == null)
        {
            throw new ArgumentNullException(nameof(settings));
        }
        _settings = settings;
        Application.Current.Dispatcher.InvokeIfRequired(() =>
        {
            _saveFileDialog = new Microsoft.Win32.SaveFileDialog
            {
                AddExtension = settings.AddExtension,
                CheckFileExists = settings.CheckFileExists,
                CheckPathExists = settings.CheckPathExists,
                CreatePrompt = settings.CreatePrompt,
                DefaultExt = settings.DefaultExt,
                FileName = settings.FileName,
                Filter = settings.Filter,
                InitialDirectory = settings.InitialDirectory,
                OverwritePrompt = settings.OverwritePrompt,
                Title = settings.Title
            };
        });
    }
    public bool? ShowDialog(Window owner)
    {
        // Unlike the open wrapper, this one throws on a null owner. DialogService passes
        // FindOwner's result, which is null when no window is open.
        if (owner == null)
        {
            throw new ArgumentNullException(nameof(owner));
        }
        bool? result = null;
        Application.Current.Dispatcher.InvokeIfRequired(() =>
        {
            result = _saveFileDialog!.ShowDialog(owner);
        });
        // Written back whatever the result, so callers must check the returned value before using
        // FileName.
        _settings.FileName = _saveFileDialog!.FileName;
        _settings.FileNames = _saveFileDialog.FileNames;
        return result;
    }
}
