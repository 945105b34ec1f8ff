/*
 * Wraps a Mpc4g2SingleChannel and tells bound views two things about the data entities of its
 * processing block's monitoring and protection sections: whether any are static entities, and
 * whether any custom full-display-range entity lies outside the time and frequency domains. Each
 * time Model is assigned, HandleModelChanges tears down the current aggregation of the sections'
 * entity collections and builds a new one, subscribing to its CollectionChanged. Every rebuild,
 * and every later change in the aggregation, raises change notifications for both flags so
 * bindings re-query them.
 */
using System.Collections.Specialized;
using System.Linq;

using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Wpf.Structure;
using ch.AlraBex.Lantaria.Wpf.ViewModelRegister;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView
{
    public class Mpc4g2SingleChannelViewModel : LantariaViewModelWithDependencies<Mpc4g2SingleChannel>
    {
        #region Fields

        /// <summary>
        /// Starts as an empty aggregation so the first DisposeDataEntitiesEvents call has an
        /// instance to unsubscribe from and dispose.
        /// </summary>
        private ObservableCollectionsAggregation<IDataEntity> _dataEntities =
            new ObservableCollectionsAggregation<IDataEntity>();

        #endregion

        #region Properties

        public sealed override Mpc4g2SingleChannel Model
        {
            get => GetValue<Mpc4g2SingleChannel>();
            set => SetValue(value);
        }

        /// <summary>
        /// The null-conditional together with == true gives false both for an empty aggregation and
        /// while the field is null between dispose and rebuild.
        /// </summary>
        public bool HasStaticDataEntities => _dataEntities?.OfType<IStaticDataEntity>().Any() == true;

        /// <summary>
        /// True only if at least one such entity has a domain other than Time and Frequency;
        /// entities in Time and Frequency alone give false.
        /// </summary>
        public bool HasCustomFullDisplayRangeDataEntities
            => _dataEntities?.OfType<ICustomFullDisplayRangeDataEntity>()
                .Any(de => de.DataDomain is not DataDomain.Time and not DataDomain.Frequency) == true;

        #endregion

        #region Constructors

        public Mpc4g2SingleChannelViewModel(Mpc4g2SingleChannel channel, IViewModelCreatorParameters parameters)
        {
            Model = channel;
            // Called after assigning Model so the aggregation is built for the constructor's
            // channel.
            HandleModelChanges();
        }

        #endregion

        #region Methods

        protected override void HandleAfterNewValueSet<T>(
            string propertyName,
            T previousValue,
            T newValue)
        {
            base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

            // Only a Model replacement rebuilds the aggregation; other properties get just the
            // base handling.
            if (propertyName == nameof(Model))
            {
                HandleModelChanges();
            }
        }

        private void HandleModelChanges()
        {
            // Must run before the field is overwritten, or the old aggregation would keep its
            // subscription to OnDataEntitiesCollectionChanged.
            DisposeDataEntitiesEvents();
            SetDataEntitiesCollection();
        }

        private void SetDataEntitiesCollection()
        {
            _dataEntities = new ObservableCollectionsAggregation<IDataEntity>();

            // A missing processing block or section leaves that source out; with neither, the
            // aggregation stays empty and both flags are false.
            IMpc4g2MonitoringConfigurationSection monitoringSection = Model.ProcessingBlock?.Monitoring;
            if (monitoringSection != null)
            {
                _dataEntities.AddCollection(monitoringSection.DataEntities);
            }

            IMpc4g2ProtectionConfigurationSection protectionSection = Model.ProcessingBlock?.GetProtectionSection();
            if (protectionSection != null)
            {
                _dataEntities.AddCollection(protectionSection.DataEntities);
            }

            _dataEntities.CollectionChanged += OnDataEntitiesCollectionChanged;

            // The handler is attached only after the sections are added, so the new contents are
            // announced here explicitly.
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

        #endregion
    }
}
