/*
 * Opens file, folder, message and custom view-model dialogs. Each dialog is owned by the
 * application's active window, or by its first open window if none is active. Most entry points
 * run their work through InvokeIfRequired on the application dispatcher, so the dialogs are
 * created on the UI thread. Message boxes with an Error, Warning or Information icon swap in a
 * bundled image and go through DXMessageBoxEx, while the other icons use the plain DevExpress box.
 * For a custom dialog, the window type comes from the view model's type through the injected view
 * service, and the window closes when the view model raises a DialogResult change.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Navigation;
using ch.AlraBex.Lantaria.Wpf.Extensions;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs.FolderBrowserDialog;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs.OpenFileDialog;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs.SaveFileDialog;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs.Settings;
using DevExpress.Xpf.Core;
namespace ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
public class DialogService : IDialogService
{
    #region Methodes
    public bool? ShowOpenFileDialog(OpenFileDialogSettings settings)
    {
        OpenFileDialogWrapper openFileDialogWrapper = new(settings);
        return openFileDialogWrapper.ShowDialog(FindOwner()!);
    }
    public bool? ShowSaveFileDialog(SaveFileDialogSettings settings)
    {
        // This value is read back after InvokeIfRequired returns, so the method relies on the
        // delegate having run by then; if it hasn't, false is returned.
        bool? result = false;
        Application.Current.Dispatcher.InvokeIfRequired(() =>
        {
            SaveFileDialogWrapper saveFileDialogWrapper = new(settings);
            result = saveFileDialogWrapper.ShowDialog(FindOwner()!);
        });
        return result;
    }
    public bool? ShowFolderBrowserDialog(FolderBrowserDialogSettings settings)
    {
        using FolderBrowserDialogWrapper folderBrowserDialogWrapper = new(settings);
        // The using declaration disposes the wrapper, and with it the WinForms dialog, when this
        // method returns.
        return folderBrowserDialogWrapper.ShowDialog(FindOwner()!);
    }
    public MessageBoxResult ShowMessageBox(string messageBoxText, string caption = "", MessageBoxButton button = MessageBoxButton.OK, MessageBoxImage icon = MessageBoxImage.None, MessageBoxResult defaultResult = MessageBoxResult.None)
    {
        var result = MessageBoxResult.None;
        Application.Current.Dispatcher.InvokeIfRequired(() =>
        {
            BitmapImage? img = null;
            // Error maps to the error image, Warning to the stop image and Information to the
            // question image. None and Question leave img null, which sends the call to the stock
            // DevExpress box with the original icon.
            switch (icon)
            {
                case MessageBoxImage.Error:
                    img = new BitmapImage(new Uri("pack://application:,,,/Lantaria.Wpf;component/Resources/MessageIconError.png", UriKind.Absolute));
                    break;
                case MessageBoxImage.Warning:
                    img = new BitmapImage(new Uri("pack://application:,,,/Lantaria.Wpf;component/Resources/MessageIconStop.png", UriKind.Absolute));
                    break;
                case MessageBoxImage.Information:
                    img = new BitmapImage(new Uri("pack://application:,,,/Lantaria.Wpf;component/Resources/MessageIconQuestion.png", UriKind.Absolute));
                    break;
                case MessageBoxImage.None:
                case MessageBoxImage.Question:
                    break;
                default:
                    {
                        // Only reached by a value that is not one of the enum's named members,
                        // such as a cast integer, because every named alias shares a value with a
                        // listed case.
                        throw new ArgumentOutOfRangeException(nameof(icon), icon, null);
                    }
            }
            // With an image, the standard icon is passed as None and the picture travels through
            // the registered creator instead, with the box floating as its own window. This
            // overload accepts a null owner, unlike the plain call below, where FindOwner's result
            // is forced non-null.
            result = img != null ? DXMessageBoxEx.Show(FindOwner(), messageBoxText, caption, button, MessageBoxImage.None, defaultResult, img, MessageBoxOptions.None, FloatingMode.Window) :
                DXMessageBox.Show(FindOwner()!, messageBoxText, caption, button, icon, defaultResult);
        });
        return result;
    }
    public MessageBoxResult ShowErrorBox(string errorText, string title = "Error encountered")
    {
        // Shorthand for an OK-only box with the error icon and OK as the default result, so it
        // ends up on the bundled error image path above.
        return ShowMessageBox(errorText, title, MessageBoxButton.OK, MessageBoxImage.Error, MessageBoxResult.OK);
    }
    public bool? ShowCustomDialog(ICustomDialogViewModel viewModel, CustomWindowOption? customWindowOption = null)
    {
        bool? dialogResult = null;
        Application.Current.Dispatcher.InvokeIfRequired(() =>
        {
            // Instantiates the view mapped to the view model's runtime type, which must be a
            // Window with a public parameterless constructor. If no view is found, CreateInstance
            // receives null and throws.
            var dialog = (Window)Activator.CreateInstance(m_viewService.GetViewType(viewModel.GetType())!)!;
            dialog.Owner = FindOwner();
            if (customWindowOption != null)
            {
                // The given size becomes both the starting size and the minimum, so the user can
                // enlarge the dialog but not shrink it below, for example, the 960 by 540
                // defaults.
                dialog.MinWidth = dialog.Width = customWindowOption.WindowWidth;
                dialog.MinHeight = dialog.Height = customWindowOption.WindowHeight;
                // A null or empty title keeps whatever title the view itself defines.
                if (!string.IsNullOrEmpty(customWindowOption.Title))
                {
                    dialog.Title = customWindowOption.Title;
                }
            }
            dialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            dialog.DataContext = viewModel;
            // The handler is attached before ShowDialog, which blocks until the window closes. It
            // is detached afterwards so the view model no longer holds the closed window through
            // the captured lambda.
            var propertyChangedHandler = RegisterDialogResult(dialog, viewModel);
            dialogResult = dialog.ShowDialog();
            UnregisterDialogResult(viewModel, propertyChangedHandler);
        });
        return dialogResult;
    }
    #endregion
    #region Fields
    /// <summary>
    /// Maps view-model types to view types for ShowCustomDialog.
    /// </summary>
    private readonly IViewService m_viewService;
    #endregion
    #region Constructors
    public DialogService(IViewService viewService) => m_viewService = viewService;
    #endregion
    #region PrivateMethod
    /// <summary>
    /// Prefers the active window and falls back to the first open window. It returns null when the
    /// application has no windows at all.
    /// </summary>
    private Window? FindOwner()
    {
        Window? window = null;
        Application.Current.Dispatcher.InvokeIfRequired(() =>
        {
            window = Application.Current.Windows.OfType<Window>().FirstOrDefault(w => w.IsActive);
            window ??= Application.Current.Windows.OfType<Window>().FirstOrDefault();
        });
        return window;
    }
    private static PropertyChangedEventHandler RegisterDialogResult(Window dialog, ICustomDialogViewModel viewModel)
    {
        // Only a DialogResult change reacts. It copies the view model's result onto the window and
        // closes it, which ends the blocking ShowDialog call with that value.
        PropertyChangedEventHandler propertyChangedHandler = (sender, e) =>
        {
            if (e.PropertyName == nameof(ICustomDialogViewModel.DialogResult))
            {
                dialog.DialogResult = viewModel.DialogResult;
                dialog.Close();
            }
        };
        viewModel.PropertyChanged += propertyChangedHandler;
        return propertyChangedHandler;
    }
    /// <summary>
    /// Removal needs the exact delegate instance that RegisterDialogResult returned; a newly built
    /// lambda would not match.
    /// </summary>
    private static void UnregisterDialogResult(ICustomDialogViewModel viewModel, PropertyChangedEventHandler handler)
    {
        viewModel.PropertyChanged -= handler;
    }
    #endregion
}
