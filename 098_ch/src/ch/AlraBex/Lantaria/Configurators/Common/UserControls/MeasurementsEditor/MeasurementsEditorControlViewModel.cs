/*
 * Keeps a one-line summary of measurement names for the editor control and opens the measurements
 * dialog inside an undo transaction. The control's callbacks fill the properties. When
 * DataEntities is replaced, HandleAfterNewValueSet moves weak handlers for collection and item
 * changes from the old collection to the new one and rebuilds the text. UpdateMeasurementsText
 * filters, sorts and joins names into MeasurementsText, or falls back to a placeholder through
 * SetNoMeasurementsProperties. MeasurementOpen passes the current values to a dialog view model
 * and commits the transaction only when the dialog returns true.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;
using ch.AlraBex.Lantaria.Common.Configuration.Measurements;
using ch.AlraBex.Lantaria.Common.Windows.Service;
using ch.AlraBex.Lantaria.Wpf.Commands;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
using ch.AlraBex.Lantaria.Wpf.Structure;
using ch.AlraBex.Lantaria.Wpf.ViewModelRegister;
using ch.AlraBex.Lantaria.UndoRedo;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using ch.AlraBex.Lantaria.Collections;

namespace ch.AlraBex.Lantaria.Configurators.Common.UserControls.MeasurementsEditor
{
    public class MeasurementsEditorControlViewModel : LantariaViewModel
    {
        private readonly IDialogService _dialogService;
        private readonly MeasurementNodeFactoryFactory _measurementNodeFactoryFactory;

        public string DataEntityOwnerName
        {
            get => GetValue<string>();
            set => SetValue(value);
        }

        public IEnumerable<MeasurementTypeIdentifier> ListFilterMeasurementTypes
        {
            get => GetValue<IEnumerable<MeasurementTypeIdentifier>>();
            set => SetValue(value);
        }

        public IEnumerable<MeasurementTypeIdentifier> TextFilterMeasurementTypes
        {
            get => GetValue<IEnumerable<MeasurementTypeIdentifier>>();
            set => SetValue(value);
        }

        public string MeasurementsText
        {
            get => GetValue<string>();
            set => SetValue(value);
        }

        public AsyncDelegateCommand MeasurementOpenCommand
        {
            get => GetValue<AsyncDelegateCommand>();
            set => SetValue(value);
        }

        public IDataEntityOwner DataEntityOwner
        {
            get => GetValue<IDataEntityOwner>();
            set => SetValue(value);
        }

        public bool IsNonEditable
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        public bool IsMeasurementsCollectionEmpty
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        public bool HideTimeProperties
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        public bool ShowMeasurementsOutputNumber
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        public LantariaObservableCollection<IDataEntity> DataEntities
        {
            get => GetValue<LantariaObservableCollection<IDataEntity>>();
            set => SetValue(value);
        }

        /// <summary>
        /// Both services come from the shared Prism provider, so they must be registered before the
        /// control is created. ShowMeasurementsOutputNumber is set to true to match the control's
        /// default, which its callback never forwards.
        /// </summary>
        public MeasurementsEditorControlViewModel()
        {
            _dialogService = PrismServiceProvider.Instance.GetService<IDialogService>();
            _measurementNodeFactoryFactory = PrismServiceProvider.Instance.GetService<MeasurementNodeFactoryFactory>();
            MeasurementOpenCommand = new AsyncDelegateCommand(MeasurementOpen);
            ShowMeasurementsOutputNumber = true;
        }

        /// <summary>
        /// In this override only DataEntities and TextFilterMeasurementTypes trigger a rebuild.
        /// Changing IsNonEditable or ShowMeasurementsOutputNumber later leaves MeasurementsText
        /// unchanged until the next rebuild.
        /// </summary>
        protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
        {
            base.HandleAfterNewValueSet(propertyName, previousValue, newValue);
            if (propertyName == nameof(DataEntities))
            {
                // Weak handlers stop the collection from keeping this view model alive. Removing
                // them from the old collection stops a replaced collection from still updating the
                // text.
                if (previousValue is LantariaObservableCollection<IDataEntity> previousValueAsNodes)
                {
                    // check previousPropertyValue is ILantariaObservable collection to remove the weak event handling
                    WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.RemoveHandler(previousValueAsNodes, nameof(previousValueAsNodes.CollectionChanged), OnDataEntitiesCollectionChanged);
                    WeakEventManager<ILantariaObservableCollection, PropertyChangedEventArgs>.RemoveHandler(previousValueAsNodes, nameof(ILantariaObservableCollection.ItemPropertyChanged), OnDataEntitiesItemPropertyChanged);
                }

                // The text is rebuilt between unsubscribing and subscribing, so a null new
                // collection still resets it to the placeholder.
                UpdateMeasurementsText();

                if (newValue is LantariaObservableCollection<IDataEntity> newValueAsNodes)
                {
                    WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.AddHandler(newValueAsNodes, nameof(newValueAsNodes.CollectionChanged), OnDataEntitiesCollectionChanged);
                    WeakEventManager<ILantariaObservableCollection, PropertyChangedEventArgs>.AddHandler(newValueAsNodes, nameof(ILantariaObservableCollection.ItemPropertyChanged), OnDataEntitiesItemPropertyChanged);
                }
            }
            else if (propertyName == nameof(TextFilterMeasurementTypes))
            {
                UpdateMeasurementsText();
            }
        }

        /// <summary>
        /// Only Name and IsDisabled changes rebuild the text. A changed output number leaves the
        /// order as it was until another rebuild.
        /// </summary>
        private void OnDataEntitiesItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(IDataEntity.Name):
                case nameof(IDataEntity.IsDisabled):
                    UpdateMeasurementsText();
                    break;
            }
        }

        private void OnDataEntitiesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            UpdateMeasurementsText();
        }

        /// <summary>
        /// Example: take A (number 2), B (number 1, disabled) and C (number 1), with no text filter
        /// and numbers shown. B is dropped and the result is C then A, joined with the culture's
        /// list separator and a space, such as "C, A" under en-US.
        /// </summary>
        private void UpdateMeasurementsText()
        {
            if (DataEntities != null && DataEntities.Any())
            {
                // A null or empty filter keeps every entity. Otherwise an entity stays only if
                // some measurement node factory applies to it and the filter types.
                var dataEntities = TextFilterMeasurementTypes != null && TextFilterMeasurementTypes.Any() ? 
                    DataEntities.Where(entity => _measurementNodeFactoryFactory.GetFactoryApplicableToMeasurementTypesAndDataEntity(TextFilterMeasurementTypes, entity) != null) : 
                    DataEntities;

                dataEntities = dataEntities.Where(de => !de.IsDisabled);
                if (ShowMeasurementsOutputNumber)
                {
                    // The cast runs for each enabled entity when the query is enumerated. Each one
                    // must implement INumberedStaticDataEntity, or an InvalidCastException is
                    // thrown.
                    dataEntities = dataEntities.OrderBy(de => ((INumberedStaticDataEntity) de).MeasurementOutputNumber);
                }

                // The query is lazy, so Any and the later Select each run the filter and sort
                // again.
                if (dataEntities.Any())
                {
                    MeasurementsText = string.Join(CultureInfo.CurrentCulture.TextInfo.ListSeparator + " ", dataEntities.Select(de => de.Name));
                    IsMeasurementsCollectionEmpty = false;
                }
                else
                {
                    SetNoMeasurementsProperties();
                }
            }
            else
            {
                SetNoMeasurementsProperties();
            }
        }

        private async Task MeasurementOpen()
        {
            // The transaction title is the localized list-modified text formatted with the owner
            // name.
            using (var transaction = UndoRedoManager.Instance.StartTransaction(string.Format(ch.AlraBex.Lantaria.Localization.Packages.Common.Measurements.MeasurementListModified, DataEntityOwnerName)))
            {
                var measurementsDialogViewModel = new MeasurementsDialogViewModel(DataEntityOwner, DataEntities, ListFilterMeasurementTypes, IsNonEditable, HideTimeProperties, ShowMeasurementsOutputNumber);

                var options = new CustomWindowOption
                {
                    WindowHeight = 420,
                    WindowWidth = 900
                };

                // ShowCustomDialog returns a nullable bool. On false or null the using block
                // disposes the transaction without Commit.
                if (_dialogService.ShowCustomDialog(measurementsDialogViewModel, options) == true)
                {
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// When non-editable, an empty list shows the no measurements text and sets the empty flag.
        /// When editable, it shows the add prompt and clears the flag.
        /// </summary>
        private void SetNoMeasurementsProperties()
        {
            IsMeasurementsCollectionEmpty = IsNonEditable;
            MeasurementsText = IsNonEditable ? ch.AlraBex.Lantaria.Localization.Packages.Common.Measurements.NoMeasurements : ch.AlraBex.Lantaria.Localization.Packages.Common.Measurements.AddMeasurements;
        }
    }

    /// <summary>
    /// An immutable bundle of owner, non-editable flag and hide-time flag implementing
    /// IViewModelCreatorParameters. All values are fixed at construction.
    /// </summary>
    public class MeasurementViewModelParameters : IViewModelCreatorParameters
    {
        public IDataEntityOwner DataEntityOwner { get; }
        public bool IsNonEditable { get; }
        public bool HideTimeProperties { get; }

        public MeasurementViewModelParameters(IDataEntityOwner dataEntityOwner, bool isNonEditable, bool hideTimeProperties)
        {
            DataEntityOwner = dataEntityOwner;
            IsNonEditable = isNonEditable;
            HideTimeProperties = hideTimeProperties;
        }
    }
}
