using System.Windows;

using ch.AlraBex.Lantaria.Wpf.Services.Dialogs.Settings;

namespace ch.AlraBex.Lantaria.Wpf.Services.Dialogs;

/// <summary>
/// Wraps the file, folder, message and custom dialogs so that view models can show them without
/// touching windows directly.
/// </summary>
public interface IDialogService
{
    /// <summary>
    /// Show an OpenFileDialog shell API provided by .NET Framework
    /// </summary>
    /// <param name="settings">The settings the dialog will show with</param>
    /// <returns>True if the user picked a file, or null if the user cancelled the interaction</returns>
    bool? ShowOpenFileDialog(OpenFileDialogSettings settings);

    /// <summary>
    /// Show a SaveFileDialog shell API provided by .NET Framework
    /// </summary>
    /// <param name="settings">The settings the dialog will show with</param>
    /// <returns>True if the user picked a file, or null if the user cancelled the interaction</returns>
    bool? ShowSaveFileDialog(SaveFileDialogSettings settings);

    /// <summary>
    /// Show an FolderBrowserDialog shell API provided by .NET Framework
    /// </summary>
    /// <param name="settings">The settings the dialog will show with</param>
    /// <returns>True if the user picked a folder, or null if the user cancelled the interaction</returns>
    bool? ShowFolderBrowserDialog(FolderBrowserDialogSettings settings);

    /// <summary>
    /// Open a message box with {OK}
    /// </summary>
    /// <param name="messageBoxText">Message to show</param>
    /// <param name="caption">Caption of dialog window</param>
    /// <param name="button">MessageBoxButton, Set to MessageBoxButton.OK by default</param>
    /// <param name="icon">MessageBoxImage, Set to MessageBoxImage.None by default</param>
    /// <param name="defaultResult">The default result of the message box, Set to "None" by default</param>
    /// <returns></returns>
    MessageBoxResult ShowMessageBox(string messageBoxText, string caption = "", MessageBoxButton button = MessageBoxButton.OK, MessageBoxImage icon = MessageBoxImage.None, MessageBoxResult defaultResult = MessageBoxResult.None);

    /// <summary>
    /// Open a error dialog with a title and error text
    /// </summary>
    /// <param name="errorText">Error text to show</param>
    /// <param name="title">Error title to show</param>
    /// <returns></returns>
    MessageBoxResult ShowErrorBox(string errorText, string title = "Error encountered");

    /// <summary>
    /// Show a custom dialog.
    /// </summary>
    /// <param name="viewModel">The viewmodel that defines the content, inherited from ICustomDialogViewModel</param>
    /// <param name="customWindowOption">Custom window class CustomWindowOption</param>
    /// <returns></returns>
    bool? ShowCustomDialog(ICustomDialogViewModel viewModel, CustomWindowOption customWindowOption = null);
}
