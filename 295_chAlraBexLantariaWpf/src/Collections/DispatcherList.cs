using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using ch.AlraBex.Lantaria.Wpf.Services;

namespace ch.AlraBex.Lantaria.Wpf.Collections;

public class DispatcherList : ObservableCollection<object>
{
    private readonly IEnumerable _source;

    private readonly IApplicationEnvironmentService _applicationEnvironmentService;

    public DispatcherList(IEnumerable source, IApplicationEnvironmentService applicationEnvironmentService)
        : base(source.Cast<object>())
    {
        _source = source;
        _applicationEnvironmentService = applicationEnvironmentService;
        if (source is INotifyCollectionChanged notifyCollectionChanged)
        {
            notifyCollectionChanged.CollectionChanged += OnSourceCollectionChanged;
        }
    }

    private void OnSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        _applicationEnvironmentService.DispatcherInvoke(() =>
        {
            Items.Clear();
            foreach (object item in _source)
            {
                Items.Add(item);
            }
            OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(nameof(Count)));
            OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("Item[]"));
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        });
    }
}
