/*
 * Exposes a file-picking control whose FileName, FileFilter and DefaultExtension dependency
 * properties mirror the same properties on the FileBrowserViewModel held in RootContainer's
 * DataContext. Each property-changed callback copies the new dependency value into the view model.
 * The constructor subscribes to the view model so that a FileName set there is written back to the
 * dependency property. FileName therefore flows both ways, while the filter and extension flow
 * only into the view model. InitializeComponent must run before the view model is read, because
 * RootContainer and its DataContext come from the XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Wpf.Controls.FileBrowser;

public partial class FileBrowser
{
    /// <summary>
    /// Cached after InitializeComponent so the change handler can read the view model without
    /// casting DataContext again.
    /// </summary>
    private readonly FileBrowserViewModel _fileBrowserViewModel;

    public string? FileName
    {
        get { return (string?)GetValue(FileNameProperty); }
        set { SetValue(FileNameProperty, value); }
    }

    public static readonly DependencyProperty FileNameProperty =
        DependencyProperty.Register(nameof(FileName), typeof(string), typeof(FileBrowser),
                                    new PropertyMetadata(null, OnFileNameChanged));

    /// <summary>
    /// WPF calls this only when the effective value changes, so when OnViewModelPropertyChanged
    /// writes back the same name the callback does not fire and no loop starts.
    /// </summary>
    private static void OnFileNameChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
    {
        var view = (FileBrowser)dependencyObject;
        var viewModel = (FileBrowserViewModel)view.RootContainer!.DataContext!;
        viewModel.FileName = (string?)dependencyPropertyChangedEventArgs.NewValue;
    }

    public string? FileFilter
    {
        get { return (string?)GetValue(FileFilterProperty); }
        set { SetValue(FileFilterProperty, value); }
    }

    public static readonly DependencyProperty FileFilterProperty =
        DependencyProperty.Register(nameof(FileFilter), typeof(string), typeof(FileBrowser),
                                    new PropertyMetadata(null, OnFileFilterChanged));

    private static void OnFileFilterChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
    {
        var view = (FileBrowser)dependencyObject;
        var viewModel = (FileBrowserViewModel)view.RootContainer!.DataContext!;
        viewModel.FileFilter = (string?)dependencyPropertyChangedEventArgs.NewValue;
    }

    public string? DefaultExtension
    {
        get { return (string?)GetValue(DefaultExtensionProperty); }
        set { SetValue(DefaultExtensionProperty, value); }
    }

    public static readonly DependencyProperty DefaultExtensionProperty =
        DependencyProperty.Register(nameof(DefaultExtension), typeof(string), typeof(FileBrowser),
                                    new PropertyMetadata(null, OnDefaultExtensionChanged));

    private static void OnDefaultExtensionChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
    {
        var view = (FileBrowser)dependencyObject;
        var viewModel = (FileBrowserViewModel)view.RootContainer!.DataContext!;
        viewModel.DefaultExtension = (string?)dependencyPropertyChangedEventArgs.NewValue;
    }

    public FileBrowser()
    {
        InitializeComponent();

        _fileBrowserViewModel = (FileBrowserViewModel)RootContainer.DataContext;
        // The weak subscription lets the view model raise PropertyChanged without holding a strong
        // reference to this control.
        WeakEventManager<System.ComponentModel.INotifyPropertyChanged, System.ComponentModel.PropertyChangedEventArgs>.AddHandler(_fileBrowserViewModel, "PropertyChanged", OnViewModelPropertyChanged);
    }

    private void OnViewModelPropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
    {
        // Only FileName is copied back, because the shown view model code changes FileName itself
        // but never changes the filter or the extension.
        if (propertyChangedEventArgs.PropertyName == nameof(FileBrowserViewModel.FileName))
        {
            FileName = _fileBrowserViewModel.FileName;
        }
    }
}
