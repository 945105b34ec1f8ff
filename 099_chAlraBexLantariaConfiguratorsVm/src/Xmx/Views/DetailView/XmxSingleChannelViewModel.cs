/*
 * Gives a single-channel detail view two flags: whether the channel's monitoring data entities
 * include static ones, and whether any with a custom full display range lie outside the Time and
 * TimePeriod domains. The entities are gathered in an aggregation whose change events re-raise
 * both flags. When the channel's processing block is replaced, the aggregation is unsubscribed,
 * disposed and rebuilt for the new block.
 */
using System.Collections.Specialized;

using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Wpf.Structure;
using ch.AlraBex.Lantaria.Wpf.ViewModelRegister;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.Views.DetailView;

/// <summary>
///     Xmx view model.
/// </summary>
public class XmxSingleChannelViewModel : LantariaViewModelWithDependencies<XmxSingleChannel>
{
    /// <summary>
    ///     The <see cref="XmxSingleChannel" /> the view model is representing.
    /// </summary>
    public override XmxSingleChannel Model
    {
        get => GetValue<XmxSingleChannel>();
        set => SetValue(value);
    }

    /// <summary>
    /// A null field makes both flags false through the ?. and == true checks.
    /// </summary>
    private ObservableCollectionsAggregation<IDataEntity> _dataEntities = new();

    /// <summary>
    ///     True, if there are any static data entities, otherwise False.
    /// </summary>
    public bool HasStaticDataEntities => _dataEntities?.OfType<IStaticDataEntity>().Any() == true;

    /// <summary>
    ///     True, if there are any custom full display range entities, otherwise False.
    /// </summary>
    public bool HasCustomFullDisplayRangeDataEntities => _dataEntities?.OfType<ICustomFullDisplayRangeDataEntity>().Any(de => de.DataDomain != DataDomain.Time && de.DataDomain != DataDomain.TimePeriod) == true;

    /// <summary>
    ///     Initializes a new instance of the <see cref="XmxSingleChannelViewModel"/> class.
    /// </summary>
    /// <param name="singleChannel"></param>
    /// <param name="parameters"></param>
    public XmxSingleChannelViewModel(XmxSingleChannel singleChannel, IViewModelCreatorParameters parameters)
    {
        // Set before SetDataEntitiesCollection, which reads Model.
        Model = singleChannel;
        SetDataEntitiesCollection();
    }

    /// <inheritdoc />
    protected override void OnModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        base.OnModelPropertyChanged(sender, e);

        // Only a processing block swap changes which entity collection is watched; other model
        // property changes leave the aggregation alone.
        if (e.PropertyName == nameof(XmxSingleChannel.ProcessingBlock))
        {
            DisposeDataEntitiesEvents();
            SetDataEntitiesCollection();
        }
    }

    private void SetDataEntitiesCollection()
    {
        var channel = Model;
        // With a null model the field keeps its current value, but the flags below are still
        // raised.
        if (channel != null)
        {
            _dataEntities = new ObservableCollectionsAggregation<IDataEntity>();
            _dataEntities.AddCollection(channel.ProcessingBlock?.Monitoring.DataEntities);
            _dataEntities.CollectionChanged += OnDataEntitiesCollectionChanged;
        }
        // Raised whether or not a model exists, so bindings re-read the flags after every rebuild.
        RaisePropertyChanged(nameof(HasStaticDataEntities));
        RaisePropertyChanged(nameof(HasCustomFullDisplayRangeDataEntities));
    }

    private void DisposeDataEntitiesEvents()
    {
        // Unsubscribing before Dispose stops the old aggregation from raising flags for a
        // processing block the model no longer holds.
        _dataEntities.CollectionChanged -= OnDataEntitiesCollectionChanged;
        _dataEntities.Dispose();
        _dataEntities = null;
    }

    private void OnDataEntitiesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        RaisePropertyChanged(nameof(HasStaticDataEntities));
        RaisePropertyChanged(nameof(HasCustomFullDisplayRangeDataEntities));
    }
}
