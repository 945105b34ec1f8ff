/*
 * Adapts OpenFileDialogSettings to the Microsoft.Win32 open dialog. The constructor copies each
 * setting into a dialog built on the UI thread. ShowDialog shows it for the given owner through
 * the dispatcher, then copies FileName and FileNames back into the caller's settings object, which
 * is how the selection is returned.
 */
using System;
using System.Windows;
using ch.AlraBex.Lantaria.Wpf.Extensions;
using Microsoft.Win32;
using DialogResult = System.Windows.Forms.DialogResult;
namespace ch.AlraBex.Lantaria.Wpf.Services.Dialogs.OpenFileDialog;
internal sealed class OpenFileDialogWrapper
{
    private readonly OpenFileDialogSettings _settings;
    /// <summary>
    /// Nullable because it is assigned inside the dispatcher delegate rather than directly in the
    /// constructor.
    /// </summary>
    private Microsoft.Win32.OpenFileDialog? _openFileDialog;
    public OpenFileDialogWrapper(OpenFileDialogSettings settings)
    {
        if (settings == null)
        {
            throw new ArgumentNullException(nameof(settings));
        }
        _settings = settings;
        Application.Current.Dispatcher.InvokeIfRequired(() =>
        {
            _openFileDialog = new Microsoft.Win32.OpenFileDialog
            {
                AddExtension = settings.AddExtension,
                CheckFileExists = settings.CheckFileExists,
                CheckPathExists = settings.CheckPathExists,
                DefaultExt = settings.DefaultExt,
                FileName = settings.FileName,
                Filter = settings.Filter,
                InitialDirectory = settings.InitialDirectory,
                Multiselect = settings.Multiselect,
                Title = settings.Title
            };
        });
    }
    public bool? ShowDialog(Window owner)
    {
        bool? result = null;
        Application.Current.Dispatcher.InvokeIfRequired(() =>
        {
            result = _openFileDialog!.ShowDialog(owner);
        });
        // Copied back regardless of the result, so after a cancel the settings hold whatever the
        // dialog reports instead of a selection.
        _settings.FileName = _openFileDialog!.FileName;
        _settings.FileNames = _openFileDialog.FileNames;
        return result;
    }
}
