/*
 * Lets a dialog edit a copy of the measurement entities in a caller's collection and writes the
 * changes back only when OK is pressed. The constructor keeps the entities for which a factory
 * fits the type filter, clones each one and wraps the clone in a MeasurementContainer. Add, remove
 * and move commands then change only these containers and their output numbers. HandleOk compares
 * the containers with the remembered originals, copies edits into the kept originals, and removes
 * or adds entities in the caller's collection. Changing SelectedMeasurement rebuilds the details
 * view model and refreshes the move commands.
 */
using ch.AlraBex.Lantaria.ObjectDefinition.ObjectCloner;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.EqualityComparers;
using ch.AlraBex.Lantaria.Common.Configuration.Measurements;
using ch.AlraBex.Lantaria.Service;
using ch.AlraBex.Lantaria.Common.Windows.Service;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
using ch.AlraBex.Lantaria.Wpf.Structure;
using ch.AlraBex.Lantaria.Wpf.ViewModelRegister;
using ch.AlraBex.Lantaria.Localization.Clients.Common;
using System.Collections.ObjectModel;
using Prism.Commands;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ViewModelRegister;
namespace ch.AlraBex.Lantaria.Configurators.Common.UserControls.MeasurementsEditor;

public class MeasurementsDialogViewModel : LantariaViewModel, ICustomDialogViewModel, INotifyPropertyChanged
{
    private readonly IViewModelRegisterService _viewModelRegisterService;
    private readonly IDataEntityOwner _dataEntityOwner;
    /// <summary>
    /// The caller's live collection; it changes only inside HandleOk, so closing without OK leaves
    /// it as it was.
    /// </summary>
    private readonly LantariaObservableCollection<IDataEntity> _dataEntities;
    /// <summary>
    /// The original entities for which a container was made, not their clones; HandleOk uses them
    /// to tell kept, deleted and new entities apart.
    /// </summary>
    private readonly List<IDataEntity> _filteredDataEntities;

    public LantariaViewModel MeasurementViewModel
    {
        get => GetValue<LantariaViewModel>();
        set => SetValue(value);
    }

    public bool? DialogResult
    {
        get => GetValue<bool?>();
        set => SetValue(value);
    }

    public ObservableCollection<MeasurementContainer> Measurements { get; }

    public MeasurementContainer SelectedMeasurement
    {
        get => GetValue<MeasurementContainer>();
        set
        {
            SetValue(value);
            // Refreshes Remove so that it is enabled only while a measurement is selected.
            RemoveCommand?.RaiseCanExecuteChanged();
        }
    }

    public ObservableCollection<IMeasurementNodeFactory> AddElements
    {
        get => GetValue<ObservableCollection<IMeasurementNodeFactory>>();
        set => SetValue(value);
    }

    public DelegateCommand<IMeasurementNodeFactory> AddCommand { get; }
    public DelegateCommand RemoveCommand { get; }
    public DelegateCommand OkCommand { get; }
    public DelegateCommand MoveUpCommand { get; }
    public DelegateCommand MoveDownCommand { get; }

    /// <summary>
    /// Read when the details view model is built and by CancelButtonText.
    /// </summary>
    public bool IsNonEditable { get; set; }

    public bool ShowMeasurementsOutputNumber { get; }

    public bool HideTimeProperties
    {
        get => GetValue<bool>();
        set => SetValue(value);
    }

    public string CancelButtonText
    {
        get
        {
            return IsNonEditable ? Localization.Clients.Common.Common.Close : Localization.Clients.Common.Common.Cancel;
        }
    }

    public MeasurementsDialogViewModel(
        IDataEntityOwner dataEntityOwner,
        LantariaObservableCollection<IDataEntity> dataEntities,
        IEnumerable<MeasurementTypeIdentifier> listFilterMeasurementTypes,
        bool isNonEditable,
        bool hideTimeProperties,
        bool showMeasurementsOutputNumber)
    {
        if (listFilterMeasurementTypes == null)
        {
            throw new ArgumentNullException(nameof(listFilterMeasurementTypes));
        }

        _dataEntityOwner = dataEntityOwner ?? throw new ArgumentNullException(nameof(dataEntityOwner));
        _dataEntities = dataEntities ?? throw new ArgumentNullException(nameof(dataEntities));
        IsNonEditable = isNonEditable;

        _viewModelRegisterService = PrismServiceProvider.Instance.GetService<IViewModelRegisterService>();

        AddCommand = new DelegateCommand<IMeasurementNodeFactory>(HandleAdd);
        RemoveCommand = new DelegateCommand(HandleRemove, CanHandleRemove);
        OkCommand = new DelegateCommand(HandleOk);
        MoveUpCommand = new DelegateCommand(HandleMoveUp, CanHandleMoveUp);
        MoveDownCommand = new DelegateCommand(HandleMoveDown, CanHandleMoveDown);
        // The service, the commands and these flags are set before the first selection at the end
        // of the constructor, because selecting runs HandleAfterNewValueSet, which reads them.
        HideTimeProperties = hideTimeProperties;
        ShowMeasurementsOutputNumber = showMeasurementsOutputNumber;
        MeasurementNodeFactoryFactory measurementNodeFactoryFactory = PrismServiceProvider.Instance.GetService<MeasurementNodeFactoryFactory>();

        Measurements = new LantariaObservableCollection<MeasurementContainer>();
        _filteredDataEntities = new List<IDataEntity>();
        // Entities with no fitting factory, or whose container can't be created, get no container
        // and are also left out of _filteredDataEntities, so HandleOk neither edits nor deletes
        // them.
        foreach (IDataEntity dataEntity in _dataEntities)
        {
            var factoryApplicableToDataEntity = measurementNodeFactoryFactory.GetFactoryApplicableToMeasurementTypesAndDataEntity(listFilterMeasurementTypes, dataEntity);
            if (factoryApplicableToDataEntity is not null)
            {
                // The container wraps a clone, so edits in the dialog don't reach the original
                // until OK; the parent is copied by hand onto the clone.
                var dataEntityClone = dataEntity.CloneUsingDefinitions();
                dataEntityClone.Parent = dataEntity.Parent;
                if (factoryApplicableToDataEntity.TryCreateMeasurementContainer(dataEntityClone, _dataEntityOwner, out var measurementContainer))
                {
                    if (measurementContainer.DataEntity is IDomainStaticDataEntityWithInputProvider numDataEntity)
                    {
                        numDataEntity.InputProvider = _dataEntityOwner;
                    }

                    Measurements.Add(measurementContainer);
                    // The original is recorded, not the clone, so HandleOk can later write the
                    // clone's state back into it.
                    _filteredDataEntities.Add(dataEntity);
                }
            }
        }

        // Offers one add choice for each factory that fits the filter, whether or not an entity of
        // that kind already exists.
        AddElements = new ObservableCollection<IMeasurementNodeFactory>(measurementNodeFactoryFactory.GetFactoriesApplicableToMeasurementTypes(listFilterMeasurementTypes));

        if (Measurements.Count > 0)
        {
            if (ShowMeasurementsOutputNumber)
            {
                // Sorts by output number, so that every container's entity must implement
                // INumberedStaticDataEntity when the number is shown.
                Measurements = new ObservableCollection<MeasurementContainer>(Measurements.OrderBy(m => ((INumberedStaticDataEntity)m.DataEntity).MeasurementOutputNumber));
            }

            SelectedMeasurement = Measurements.First();
        }
    }

    private void HandleAdd(IMeasurementNodeFactory factory)
    {
        // Passing null asks the factory for a container around a new entity rather than an
        // existing one.
        if (factory.TryCreateMeasurementContainer(null, _dataEntityOwner, out var newMeasurement))
        {
            if (newMeasurement.DataEntity is INumberedStaticDataEntity numDataEntity)
            {
                // The new entity goes to the end, so it takes the next number: with three
                // measurements numbered 0, 1 and 2 it gets 3.
                numDataEntity.MeasurementOutputNumber = (ushort)Measurements.Count;
            }

            if (newMeasurement.DataEntity is IDomainStaticDataEntityWithInputProvider numberedDataEntity)
            {
                numberedDataEntity.InputProvider = _dataEntityOwner;
            }

            Measurements.Add(newMeasurement);
            SelectedMeasurement = newMeasurement;
        }
    }

    private void HandleRemove()
    {
        Measurements.Remove(SelectedMeasurement);
        // Numbers the remaining numbered entities from 0 in list order, closing the gap: removing
        // the middle one of 0, 1, 2 leaves 0, 1.
        uint i = 0;
        foreach (var measurementNodeContainer in Measurements.Select(m => m.DataEntity).OfType<INumberedStaticDataEntity>())
        {
            measurementNodeContainer.MeasurementOutputNumber = (ushort)i++;
        }
        RaiseMovesCanExecute();
    }
        
    private bool CanHandleRemove()
    {
        return SelectedMeasurement is not null;
    }

    private void HandleOk()
    {
        // Clones and originals are different objects, so they are paired through this comparer
        // rather than by reference; Except returns originals for the deleted set and the dialog's
        // entities for the new set.
        var configurationNodeIdEqualityComparer = Singleton<ConfigurationNodeIdEqualityComparer>.Instance;
        var deletedDataEntities = _filteredDataEntities.Except(Measurements.Select(m => m.DataEntity),configurationNodeIdEqualityComparer).OfType<IDataEntity>().ToArray();
        var newDataEntities = Measurements.Select(m => m.DataEntity).Except(_filteredDataEntities,configurationNodeIdEqualityComparer).OfType<IDataEntity>().ToArray();
        foreach (var dataEntityToKeep in _filteredDataEntities)
        {
            if (!deletedDataEntities.Contains(dataEntityToKeep))
            {
                // Single throws unless exactly one dialog entity matches the original.
                var dataEntitySource = Measurements.Select(m => m.DataEntity).Single(de => configurationNodeIdEqualityComparer.Equals(dataEntityToKeep, de));

                // The original object is updated in place, so references to it held elsewhere see
                // the edits.
                dataEntityToKeep.CopyFrom(dataEntitySource);
            }
        }

        foreach (var deletedDataEntity in deletedDataEntities)
        {
            _dataEntities.Remove(deletedDataEntity);
        }

        foreach (var newDataEntity in newDataEntities)
        {
            _dataEntities.Add(newDataEntity);
        }

        // Setting DialogResult to true reports that the dialog was accepted.
        DialogResult = true;
    }

    private void HandleMoveUp()
    {
        int indexOfSelectedMeasurement = Measurements.IndexOf(SelectedMeasurement);
        // CanHandleMoveUp keeps this from running on the first item or with nothing selected,
        // where IndexOf gives -1 or 0.
        var otherItem = Measurements[indexOfSelectedMeasurement - 1];
        // The two output numbers are swapped as well as the positions, so the numbers stay in list
        // order.
        InvertId(SelectedMeasurement, otherItem);
        Measurements.Move(indexOfSelectedMeasurement, indexOfSelectedMeasurement - 1);
        RaiseMovesCanExecute();
    }

    private bool CanHandleMoveUp()
    {
        // IndexOf returns -1 when nothing is selected, which also disables the command.
        return Measurements.IndexOf(SelectedMeasurement) > 0;
    }

    private void HandleMoveDown()
    {
        int indexOfSelectedMeasurement = Measurements.IndexOf(SelectedMeasurement);
        var otherItem = Measurements[indexOfSelectedMeasurement + 1];
        InvertId(SelectedMeasurement, otherItem);
        Measurements.Move(indexOfSelectedMeasurement, indexOfSelectedMeasurement + 1);
        RaiseMovesCanExecute();
    }

    private bool CanHandleMoveDown()
    {
        int indexOfSelectedMeasurement = Measurements.IndexOf(SelectedMeasurement);
        // The command is enabled only if a measurement is selected and is not the last one.
        return indexOfSelectedMeasurement >= 0 && indexOfSelectedMeasurement < Measurements.Count - 1;
    }

    protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
    {
        base.HandleAfterNewValueSet(propertyName, previousValue, newValue);
        if (propertyName == nameof(SelectedMeasurement))
        {
            // Each new selection gets a fresh details view model, built with the owner, the edit
            // flag and the time-property flag.
            MeasurementViewModel = _viewModelRegisterService.GetViewModel(ViewContextProvider.DetailsView, SelectedMeasurement, new MeasurementViewModelParameters(_dataEntityOwner, IsNonEditable, HideTimeProperties));
            RaiseMovesCanExecute();
        }
    }

    private void RaiseMovesCanExecute()
    {
        MoveUpCommand.RaiseCanExecuteChanged();
        MoveDownCommand.RaiseCanExecuteChanged();
    }

    private void InvertId(MeasurementContainer source, MeasurementContainer target)
    {
        // The numbers are swapped only when both entities carry one; otherwise the move changes
        // only the positions.
        if (target.DataEntity is INumberedStaticDataEntity targetDataEntity)
        {
            if (source.DataEntity is INumberedStaticDataEntity sourceDataEntity)
            {
                (targetDataEntity.MeasurementOutputNumber, sourceDataEntity.MeasurementOutputNumber) = (sourceDataEntity.MeasurementOutputNumber, targetDataEntity.MeasurementOutputNumber);
            }
        }
    }
}
