/*
 * Wraps a WinForms folder picker for WPF callers. The settings seed the dialog at construction.
 * ShowDialog shows it on the UI thread, using the WPF window's native handle as owner, then writes
 * the chosen path back into the same settings object.
 */
using System;
using System.ComponentModel;
using System.Windows;
using ch.AlraBex.Lantaria.Wpf.Extensions;
using WinForms = System.Windows.Forms;
namespace ch.AlraBex.Lantaria.Wpf.Services.Dialogs.FolderBrowserDialog;
internal sealed class FolderBrowserDialogWrapper : IDisposable
{
    private readonly WinForms.FolderBrowserDialog m_folderBrowserDialog;
    private readonly FolderBrowserDialogSettings m_settings;
    public FolderBrowserDialogWrapper(FolderBrowserDialogSettings settings)
    {
        if (settings == null)
        {
            throw new ArgumentNullException(nameof(settings));
        }
        m_settings = settings;
        m_folderBrowserDialog = new WinForms.FolderBrowserDialog
        {
            Description = settings.Description,
            SelectedPath = settings.SelectedPath,
            ShowNewFolderButton = settings.ShowNewFolderButton
        };
    }
    public bool? ShowDialog(Window owner)
    {
        // A null owner is rejected before anything is shown, so WindowWrapper never reads a handle
        // from null.
        if (owner == null)
        {
            throw new ArgumentNullException(nameof(owner));
        }
        WinForms.DialogResult result = WinForms.DialogResult.None;
        Application.Current.Dispatcher.InvokeIfRequired(() =>
        {
            result = m_folderBrowserDialog.ShowDialog(new WindowWrapper(owner));
        });
        // The path is copied back whatever the result, so callers must check the returned value
        // before trusting SelectedPath.
        m_settings.SelectedPath = m_folderBrowserDialog.SelectedPath;
        return result.ToBoolResult();
    }
    public void Dispose() => m_folderBrowserDialog?.Dispose();
}
/// <summary>
/// Exposes a WPF window's native handle through the WinForms owner interface, so WinForms dialogs
/// can be parented to WPF windows.
/// </summary>
internal class WindowWrapper : WinForms.IWin32Window
{
    public WindowWrapper(Window window) => Handle = new System.Windows.Interop.WindowInteropHelper(window).Handle;
    public IntPtr Handle { get; }
}
