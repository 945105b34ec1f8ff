/*
 * Exposes a folder-picking control whose ResultPath, Description and IsTextEditable dependency
 * properties are copied into the FolderBrowserViewModel in RootContainer's DataContext whenever
 * they change. The constructor subscribes weakly to the view model, so a ResultPath set there, for
 * example by the folder dialog, is written back to the dependency property. This makes ResultPath
 * the only two-way value. InitializeComponent must run first, because RootContainer and its
 * DataContext are created from the XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Wpf.Controls.FolderBrowser;

public partial class FolderBrowser
{
    private readonly FolderBrowserViewModel _folderBrowserViewModel;

    public string? ResultPath
    {
        get { return (string?)GetValue(ResultPathProperty); }
        set { SetValue(ResultPathProperty, value); }
    }

    public static readonly DependencyProperty ResultPathProperty =
        DependencyProperty.Register(nameof(ResultPath), typeof(string), typeof(FolderBrowser),
                                    new PropertyMetadata(null, OnResultPathChanged));

    /// <summary>
    /// Runs both for outside bindings and for the write-back from OnViewModelPropertyChanged; in
    /// the write-back case the view model already holds the value being assigned.
    /// </summary>
    private static void OnResultPathChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
    {
        var view = (FolderBrowser)dependencyObject;
        var viewModel = (FolderBrowserViewModel)view.RootContainer!.DataContext!;
        viewModel.ResultPath = (string?)dependencyPropertyChangedEventArgs.NewValue;
    }

    public string Description
    {
        get { return (string)GetValue(DescriptionProperty); }
        set { SetValue(DescriptionProperty, value); }
    }

    public static readonly DependencyProperty DescriptionProperty =
        DependencyProperty.Register(nameof(Description), typeof(string), typeof(FolderBrowser),
                                    new PropertyMetadata(null, OnDescriptionChanged));

    private static void OnDescriptionChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
    {
        var view = (FolderBrowser)dependencyObject;
        var viewModel = (FolderBrowserViewModel)view.RootContainer!.DataContext!;
        viewModel.Description = (string)dependencyPropertyChangedEventArgs.NewValue;
    }

    public bool IsTextEditable
    {
        get { return (bool)GetValue(IsTextEditableProperty); }
        set { SetValue(IsTextEditableProperty, value); }
    }

    public static readonly DependencyProperty IsTextEditableProperty =
        DependencyProperty.Register(nameof(IsTextEditable), typeof(bool), typeof(FolderBrowser),
                                    new PropertyMetadata(false, OnIsTextEditableChanged));

    /// <summary>
    /// IsTextEditable is only forwarded to the view model; nothing in this control reads it back.
    /// </summary>
    private static void OnIsTextEditableChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
    {
        var view = (FolderBrowser)dependencyObject;
        var viewModel = (FolderBrowserViewModel)view.RootContainer!.DataContext!;
        viewModel.IsTextEditable = (bool)dependencyPropertyChangedEventArgs.NewValue;
    }

    public FolderBrowser()
    {
        InitializeComponent();

        _folderBrowserViewModel = (FolderBrowserViewModel)RootContainer.DataContext;
        // The weak subscription keeps the view model's PropertyChanged event from holding this
        // control alive.
        WeakEventManager<System.ComponentModel.INotifyPropertyChanged, System.ComponentModel.PropertyChangedEventArgs>.AddHandler(_folderBrowserViewModel, "PropertyChanged", OnViewModelPropertyChanged);
    }

    private void OnViewModelPropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
    {
        if (propertyChangedEventArgs.PropertyName == nameof(FolderBrowserViewModel.ResultPath))
        {
            // The equality check skips redundant dependency-property writes when the two values
            // already match, such as right after OnResultPathChanged pushed the value into the
            // view model.
            if (!Equals(ResultPath, _folderBrowserViewModel.ResultPath))
            {
                ResultPath = _folderBrowserViewModel.ResultPath;
            }
        }
    }
}
