using System.Collections.ObjectModel;
using System.Collections.Specialized;
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configurators.Controls.DataEntities;
using ch.AlraBex.Lantaria.Configurators.Controls.ViewModels;

namespace ch.AlraBex.Lantaria.Configurators.Controls.DeviceView;

public class CustomFullDisplayRangeDataEntitiesControlViewModel : LantariaViewModelWithTransactionDependency<ICustomFullDisplayRangeDataEntityOwner>, IDisposable
{
    private ObservableCollectionsAggregation<IDataEntity> _dataEntities;

    public override ICustomFullDisplayRangeDataEntityOwner Model
    {
        get => GetValue<ICustomFullDisplayRangeDataEntityOwner>();
        set => SetValue(value);
    }

    public bool IsNonEditable { get; }

    public ObservableCollection<CustomFullDisplayRangeDataEntityControlViewModel> DataEntityViewModels { get; } = new ObservableCollection<CustomFullDisplayRangeDataEntityControlViewModel>();

    public CustomFullDisplayRangeDataEntitiesControlViewModel(ICustomFullDisplayRangeDataEntityOwner dataEntityOwner, bool isNonEditable)
    {
        IsNonEditable = isNonEditable;
        Model = dataEntityOwner;
        _dataEntities = Model?.DataEntities;

        if (_dataEntities != null)
        {
            _dataEntities.CollectionChanged += OnDataEntitiesCollectionChanged;
        }

        RefreshDataEntityViewModels();
    }

    public void Dispose()
    {
        if (_dataEntities != null)
        {
            _dataEntities.CollectionChanged -= OnDataEntitiesCollectionChanged;
            _dataEntities = null;
        }
    }

    private void OnDataEntitiesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        RefreshDataEntityViewModels();
    }

    private void RefreshDataEntityViewModels()
    {
        DataEntityViewModels.Clear();

        if (_dataEntities == null)
        {
            return;
        }

        foreach (var dataEntity in _dataEntities.OfType<ICustomFullDisplayRangeDataEntity>().Where(de => de.DataDomain != DataDomain.Time && de.DataDomain != DataDomain.TimePeriod))
        {
            DataEntityViewModels.Add(new CustomFullDisplayRangeDataEntityControlViewModel
            {
                Model = dataEntity,
                IsNonEditable = IsNonEditable
            });
        }
    }
}
