/*
 * Wraps a dual channel model and tells the view whether the channel's processing block holds
 * static entities or entities with a custom full display range. The entities of the block's
 * monitoring and protection sections are joined into one observable aggregation. Any change to
 * that aggregation, and each rebuild of it, raises change notifications for both flags. When the
 * model reports a new processing block, the old aggregation is unhooked and disposed before a new
 * one is built, so the flags follow the current block.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Wpf.Structure;
using ch.AlraBex.Lantaria.Wpf.ViewModelRegister;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView
{
  public class Mpc4g2DualChannelViewModel : LantariaViewModelWithDependencies<Mpc4g2DualChannel>
  {
    public override Mpc4g2DualChannel Model
    {
      get => GetValue<Mpc4g2DualChannel>();
      set => SetValue(value);
    }
    /// <summary>
    /// True only when the aggregation exists and holds at least one static entity; a null
    /// aggregation gives false through the == true comparison.
    /// </summary>
    public bool HasStaticDataEntities
    {
      get
      {
        return _dataEntities?.OfType<IStaticDataEntity>().Any() == true;
      }
    }
    /// <summary>
    /// Recomputed on every read; the view learns of changes only through RaisePropertiesChanged.
    /// </summary>
    public bool HasCustomFullDisplayRangeDataEntities
    {
      get
      {
        // Entities in the Time and Frequency domains are left out, so only other domains set this
        // flag.
        return _dataEntities?.OfType<ICustomFullDisplayRangeDataEntity>().Any(de => de.DataDomain is not (DataDomain.Time or DataDomain.Frequency)) == true;
      }
    }

    /// <summary>
    /// Holds the combined entities of the current processing block; it is replaced by
    /// SetDataEntitiesCollection and is briefly null between disposal and rebuild.
    /// </summary>
    private ObservableCollectionsAggregation<IDataEntity> _dataEntities = new ObservableCollectionsAggregation<IDataEntity>();

    public Mpc4g2DualChannelViewModel(Mpc4g2DualChannel channel, IViewModelCreatorParameters parameters)
    {
      // Model must be set before SetDataEntitiesCollection, which reads Model.ProcessingBlock.
      Model = channel;
      SetDataEntitiesCollection();
    }

    protected override void OnModelPropertyChanged(Object sender, PropertyChangedEventArgs e)
    {
      base.OnModelPropertyChanged(sender, e);
      // Only a processing block swap rebuilds the aggregation; other model property changes leave
      // it in place.
      if (e.PropertyName == nameof(Model.ProcessingBlock))
      {
        // Unhooking before disposing keeps the old aggregation's events from reaching this view
        // model.
        DisposeDataEntitiesEvents();
        SetDataEntitiesCollection();
      }
    }

    private void SetDataEntitiesCollection()
    {
      _dataEntities = new ObservableCollectionsAggregation<IDataEntity>();

      // Either section may be absent; a block with neither, or no block, yields an empty
      // aggregation and both flags false.
      if (Model.ProcessingBlock?.Monitoring is { } monitoringSection)
      {
        _dataEntities.AddCollection(monitoringSection.DataEntities);
      }

      if (Model.ProcessingBlock?.GetProtectionSection() is { } protectionSection)
      {
        _dataEntities.AddCollection(protectionSection.DataEntities);
      }

      _dataEntities.CollectionChanged += OnDataEntitiesCollectionChanged;
      // Raised after rebuilding because swapping in a new aggregation fires no CollectionChanged
      // of its own.
      RaisePropertiesChanged();
    }

    private void DisposeDataEntitiesEvents()
    {
      _dataEntities.CollectionChanged -= OnDataEntitiesCollectionChanged;
      _dataEntities.Dispose();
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
}
