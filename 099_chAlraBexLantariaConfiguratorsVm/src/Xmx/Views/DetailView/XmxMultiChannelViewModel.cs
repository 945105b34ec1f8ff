/*
 * Exposes a multichannel model to a detail view and reports whether the channel's monitoring data
 * entities include static ones or ones with a custom full display range outside the time domains.
 * An aggregation wraps the processing block's monitoring entities, and its change events re-raise
 * both flags so bindings refresh. When the model's processing block is swapped, the old
 * aggregation is unsubscribed and disposed before a new one is built for the new block.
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
public class XmxMultiChannelViewModel : LantariaViewModelWithDependencies<IXmxMultiChannel>
{
    /// <summary>
    ///     The <see cref="IXmxMultiChannel" /> the view model is representing.
    /// </summary>
    public override IXmxMultiChannel Model
    {
        get => GetValue<IXmxMultiChannel>();
        set => SetValue(value);
    }

    /// <summary>
    /// Starts empty, so both flags read false at first; it is null only after disposal when the
    /// rebuild is skipped because the model isn't an XmxChannel.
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
    ///     Initializes a new instance of the <see cref="XmxMultiChannelViewModel"/> class.
    /// </summary>
    /// <param name="channel"></param>
    /// <param name="parameters"></param>
    public XmxMultiChannelViewModel(IXmxMultiChannel channel, IViewModelCreatorParameters parameters)
    {
        // Model must be set first, since SetDataEntitiesCollection reads it.
        Model = channel;
        SetDataEntitiesCollection();
    }

    /// <inheritdoc />
    protected override void OnModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        base.OnModelPropertyChanged(sender, e);

        // Compares against the name "ProcessingBlock"; the old aggregation must be detached before
        // the field is replaced, or its handler would keep raising flags for the old block.
        if (e.PropertyName == nameof(XmxQuadChannel.ProcessingBlock))
        {
            DisposeDataEntitiesEvents();
            SetDataEntitiesCollection();
        }
    }

    private void SetDataEntitiesCollection()
    {
        // Models that aren't an XmxChannel get no aggregation and no flag notification.
        if (Model is XmxChannel channel)
        {
            _dataEntities = new ObservableCollectionsAggregation<IDataEntity>();
            _dataEntities.AddCollection(channel.ProcessingBlock.Monitoring.DataEntities);
            _dataEntities.CollectionChanged += OnDataEntitiesCollectionChanged;
            RaisePropertiesChanged();
        }
    }

    private void DisposeDataEntitiesEvents()
    {
        if (_dataEntities == null)
        {
            return;
        }

        _dataEntities.CollectionChanged -= OnDataEntitiesCollectionChanged;
        _dataEntities.Dispose();
        // Nulling the field makes both flags evaluate to false through their ?. and == true
        // checks.
        _dataEntities = null;
    }

    private void OnDataEntitiesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        RaisePropertiesChanged();
    }

    private void RaisePropertiesChanged()
    {
        RaisePropertyChanged(nameof(HasStaticDataEntities));
        RaisePropertyChanged(nameof(HasCustomFullDisplayRangeDataEntities));
    }
}
