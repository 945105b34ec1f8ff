/*
 * Shows a filtered, editable list of sensor chains drawn from one or more read-only observable
 * source collections. A filter chain of properties drives the list: SensorFamilyFilter fixes or
 * frees SelectableSensorFamilies, which picks SensorFamily, which rebuilds SensorChainViewModels.
 * Every rebuild goes through UpdateSensorChains, which diffs the list in place and keeps the
 * selection by Id. The list never adds or removes chains itself; it calls the
 * AddSensorChainCommand and RemoveSensorChainCommand supplied by its owner. Edits and catalog
 * imports are grouped in undo/redo transactions.
 */
using ch.AlraBex.Lantaria.Collections;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Common.Windows.Service;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.UndoRedo;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.Threading;
using ch.AlraBex.Lantaria.UndoRedo;
using ch.AlraBex.Lantaria.Wpf.Commands;
using ch.AlraBex.Lantaria.Wpf.Services;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
using ch.AlraBex.Lantaria.Wpf.Structure;
using ch.AlraBex.Lantaria.Services.Definitions.SensorChains;
using Prism.Commands;

namespace Lantaria.Configurators.Common.Views.Sensors;

public class SensorChainListingViewModel : LantariaViewModel, IDisposable
{
	/// <summary>
	/// Services are resolved from the Prism service provider in the constructor rather than passed
	/// in.
	/// </summary>
	private readonly IDialogService _dialogService;
	private readonly IApplicationEnvironmentService _applicationEnvironmentService;
	private readonly IUndoRedoService _undoRedoService;
	private readonly ISensorChainService _sensorChainService;

	/// <summary>
	/// The displayed items, kept in step with the filtered sources by UpdateSensorChains instead of
	/// being replaced.
	/// </summary>
	public ObservableCollection<SensorChainViewModel> SensorChainViewModels
	{
		get => GetValue<ObservableCollection<SensorChainViewModel>>(nameof(SensorChainViewModels));
		set => SetValue(value, nameof(SensorChainViewModels));
	}

	public bool CanSetSensorFamily
	{
		get => GetValue<bool>(nameof(CanSetSensorFamily));
		set => SetValue(value, nameof(CanSetSensorFamily));
	}

	/// <summary>
	/// Derived in BuildSensorChainsToUse: true unless SensorFamily is Tachometers, and also true
	/// when no family is chosen.
	/// </summary>
	public bool IsPulseOnly
	{
		get => GetValue<bool>(nameof(IsPulseOnly));
		set => SetValue(value, nameof(IsPulseOnly));
	}

	public SensorFamily? SensorFamily
	{
		get => GetValue<SensorFamily?>(nameof(SensorFamily));
		set => SetValue(value, nameof(SensorFamily));
	}

	/// <summary>
	/// Kept paired with SelectedSensorChainViewModel. Setting either one updates the other, and the
	/// chain is matched to its view model by Id.
	/// </summary>
	public ISensorChain? SelectedSensorChain
	{
		get => GetValue<ISensorChain?>(nameof(SelectedSensorChain));
		set => SetValue(value, nameof(SelectedSensorChain));

	}

	public SensorChainViewModel? SelectedSensorChainViewModel
	{
		get => GetValue<SensorChainViewModel?>(nameof(SelectedSensorChainViewModel));
		set => SetValue(value);

	}

	public IEnumerable<SensorFamily> SelectableSensorFamilies
	{
		get => GetValue<IEnumerable<SensorFamily>>();
		private set => SetValue(value);
	}

	/// <summary>
	/// A non-null value restricts SelectableSensorFamilies to that family and disables family
	/// selection.
	/// </summary>
	public SensorFamily? SensorFamilyFilter
	{
		get => GetValue<SensorFamily?>();
		set => SetValue(value);
	}

	/// <summary>
	/// A null value means no output-type filtering. A non-null but empty set hides every chain.
	/// </summary>
	public IEnumerable<SensorOutputType>? SensorOutputTypesFilter
	{
		get => GetValue<IEnumerable<SensorOutputType>?>();
		set => SetValue(value);
	}

	public string? SearchString
	{
		get => GetValue<string?>();
		set => SetValue(value);
	}

	/// <summary>
	/// The source lists. The handler subscribes to each list's CollectionChanged event and
	/// unsubscribes from the previous lists when this value is replaced.
	/// </summary>
	public IEnumerable<ReadOnlyObservableCollection<ISensorChain>>? SensorChainsCollections
	{
		get => GetValue<IEnumerable<ReadOnlyObservableCollection<ISensorChain>>?>();
		set => SetValue(value);
	}

	public AsyncDelegateCommand AddCustomComposedSensorChainOpenDialogCommand { get; }
	public AsyncDelegateCommand AddCustomGenericTransducerSensorChainOpenDialogCommand { get; }
	public AsyncDelegateCommand AddFromGlobalSensorsCatalogOpenDialogCommand { get; }

	public AsyncDelegateCommand RemoveSensorChainOpenDialogCommand { get; }

	public AsyncDelegateCommand DuplicateSensorChainCommand { get; }
	public DelegateCommand EditSensorChainOpenDialogCommand { get; }

	/// <summary>
	/// Supplied by the owner. AddSensorChain and RemoveSensorChain dereference these without
	/// checks, so they must be set before those paths run.
	/// </summary>
	public AsyncDelegateCommand<ISensorChain>? AddSensorChainCommand
	{
		get => GetValue<AsyncDelegateCommand<ISensorChain?>?>();
		set => SetValue(value);
	}

	public AsyncDelegateCommand<ISensorChain>? RemoveSensorChainCommand
	{
		get => GetValue<AsyncDelegateCommand<ISensorChain?>?>();
		set => SetValue(value);
	}

	public AsyncDelegateCommand<ISensorChain>? AddSensorChainToGlobalCatalogCommand { get; }
	public AsyncDelegateCommand<ISensorChain>? RemoveSensorChainFromGlobalCatalogCommand { get; }

	public bool IsAddFromGlobalSensorsCatalogVisible
	{
		get => GetValue<bool>();
		set => SetValue(value);
	}

#region Ctor and dispose
	public SensorChainListingViewModel()
	{
		// Created first because setting SelectableSensorFamilies below leads to
		// UpdateSensorChains, which reads this collection.
		SensorChainViewModels = [];
		_dialogService = PrismServiceProvider.Instance.GetService<IDialogService>();
		_applicationEnvironmentService = PrismServiceProvider.Instance.GetService<IApplicationEnvironmentService>();
		_undoRedoService = PrismServiceProvider.Instance.GetService<IUndoRedoService>();
		_sensorChainService = PrismServiceProvider.Instance.GetService<ISensorChainService>();

		CanSetSensorFamily = true;
		// Through the handler this sets SensorFamily to the first family. This happens before the
		// commands below exist, which is why the handler uses ?. on them.
		SelectableSensorFamilies = SensorFamilies.AllSensorFamily;
		AddCustomComposedSensorChainOpenDialogCommand = new (AddCustomComposedSensorChain, CanAddCustomComposedSensorChain);
		AddCustomGenericTransducerSensorChainOpenDialogCommand = new (AddCustomGenericTransducerSensorChain);
		AddFromGlobalSensorsCatalogOpenDialogCommand = new (AddFromGlobalSensorsCatalog);
		DuplicateSensorChainCommand = new (DuplicateSensorChain, CanDuplicateSensorChain);
		AddSensorChainToGlobalCatalogCommand = new (AddSensorChainToGlobalCatalog);
		RemoveSensorChainFromGlobalCatalogCommand = new (RemoveSensorChainFromGlobalCatalog);
		RemoveSensorChainOpenDialogCommand = new (RemoveSensorChain, CanRemoveSensorChain);
		EditSensorChainOpenDialogCommand = new (EditSensorChain, CanEditSensorChain);
	}

	public void Dispose()
	{
		// Going through the setter runs the handler, which detaches OnSensorChainCollectionChanged
		// from every source list.
		SensorChainsCollections = null;
	}
#endregion

#region Protected methods
	/// <summary>
	/// Reacts to property changes after the base class handles them, running the dependent updates
	/// of the filter and selection chain.
	/// </summary>
	protected override void HandleAfterNewValueSet<T>(string? propertyName, T? previousValue, T? newValue) where T : default
	{
		base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

		switch (propertyName)
		{
			case nameof(SensorFamily):
				UpdateSensorChains();
				AddCustomComposedSensorChainOpenDialogCommand?.RaiseCanExecuteChanged();
				break;
			case nameof(SelectableSensorFamilies):
				// Choosing the first family means a single-family list auto-selects that family. A
				// null or empty list sets SensorFamily to null, which empties the list.
				SensorFamily = ((IEnumerable<SensorFamily>?) newValue)?.FirstOrDefault();
				break;
			case nameof(SensorFamilyFilter):
				switch (newValue)
				{
					case SensorFamily { } sensorFamily:
						SelectableSensorFamilies = [sensorFamily];
						CanSetSensorFamily = false;
						break;
					default:
						SelectableSensorFamilies = SensorFamilies.AllSensorFamily;
						CanSetSensorFamily = true;
						break;
				}
				break;
			case nameof(SensorOutputTypesFilter):
				UpdateSensorChains();
				break;
			case nameof(SensorChainsCollections):
				if (previousValue is IEnumerable<ReadOnlyObservableCollection<ISensorChain>> oldSensorChainsCollections)
					foreach (var oldSensorChains in oldSensorChainsCollections)
						((INotifyCollectionChanged)oldSensorChains).CollectionChanged -= OnSensorChainCollectionChanged;

				if (newValue is IEnumerable<ReadOnlyObservableCollection<ISensorChain>> newSensorChainsCollections)
					foreach (var newSensorChains in newSensorChainsCollections)
						((INotifyCollectionChanged)newSensorChains).CollectionChanged += OnSensorChainCollectionChanged;

				UpdateSensorChains();
				break;
			case nameof(SelectedSensorChainViewModel):
				// Changes in selection affect whether remove, duplicate and edit can run, so those
				// commands are re-queried.
				SelectedSensorChain = (newValue as SensorChainViewModel)?.SensorChain;
				RemoveSensorChainOpenDialogCommand?.RaiseCanExecuteChanged();
				DuplicateSensorChainCommand?.RaiseCanExecuteChanged();
				EditSensorChainOpenDialogCommand?.RaiseCanExecuteChanged();
				break;
			case nameof(SelectedSensorChain):
				// Yields null when no displayed view model has that Id, for example when the chain
				// is filtered out.
				SelectedSensorChainViewModel = newValue is ISensorChain sensorChain
					? SensorChainViewModels.FirstOrDefault(s => s.SensorChain.Id.Equals(sensorChain.Id))
					: null;
				break;
		}
	}
#endregion

#region Private methods
	private void OnSensorChainCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
	{
		// Source lists can change outside this view model, so the refresh is routed through the
		// environment service's dispatcher.
		_applicationEnvironmentService.DispatcherInvoke(UpdateSensorChains);
	}

	/// <summary>
	/// Merges all source lists, then keeps only chains of the current SensorFamily, then narrows by
	/// output type if a filter is set. For example, with Tachometers and no output filter, every
	/// tachometer chain from every source is returned. A null family returns nothing.
	/// </summary>
	private IEnumerable<ISensorChain> BuildSensorChainsToUse()
	{
		var availableSensorChains = new List<ISensorChain>();
		// A side effect of each rebuild, so IsPulseOnly follows SensorFamily.
		IsPulseOnly = SensorFamily is null || !SensorFamily.Equals(SensorFamilies.Tachometers);

		if (SensorChainsCollections is not null)
			foreach (var sensorChains in SensorChainsCollections)
				availableSensorChains.AddRange(sensorChains);

		var availableSensorChainsOfCurrentSensorFamily = SensorFamily is not null
			? availableSensorChains.Where(s => SensorFamily.Equals(s.SensorFamily)).ToArray()
			: Enumerable.Empty<ISensorChain>();

		var availableSensorChainsOfCurrentSensorOutputType = availableSensorChainsOfCurrentSensorFamily;
		if (SensorOutputTypesFilter is not null)
			availableSensorChainsOfCurrentSensorOutputType = availableSensorChainsOfCurrentSensorOutputType
				.Where(s => SensorOutputTypesFilter.Contains(s.SensorOutputType)).ToArray();

		return availableSensorChainsOfCurrentSensorOutputType;
	}

	/// <summary>
	/// Keeps the chain selected only if it is actually shown; otherwise the selection is cleared.
	/// </summary>
	private void UpdateSelectedSensorChain(ISensorChain sensorChain)
	{
		SelectedSensorChain =
			SensorChainViewModels.Any(vm => vm.SensorChain.Id.Equals(sensorChain.Id))
				? sensorChain
				: null;
	}

	/// <summary>
	/// Diffs the displayed items against the filtered chains instead of rebuilding them. Chains no
	/// longer present lose their view model, and new chains get one. The selection is then restored
	/// by Id.
	/// </summary>
	private void UpdateSensorChains()
	{
		// Guid.Empty stands for "nothing selected" and skips reselection.
		var selectedSensorChainId = SelectedSensorChain?.Id ?? Guid.Empty;
		var sensorChainsToUse = BuildSensorChainsToUse();

		// Membership is decided by the chains' Equals, while reselection below matches by Id.
		var sensorChainsToRemove = SensorChainViewModels.Where(s => !sensorChainsToUse.Contains(s.SensorChain)).ToArray();
		var sensorChainsToAdd =
			sensorChainsToUse
				.Where(s => !SensorChainViewModels.Any(o => o.SensorChain.Equals(s)))
				.ToArray();


		foreach (var sensorChainViewModelToRemove in sensorChainsToRemove)
			SensorChainViewModels.Remove(sensorChainViewModelToRemove);

		SensorChainViewModels.AddRange(sensorChainsToAdd.Select(sensorChain => new SensorChainViewModel(sensorChain)));

		if (selectedSensorChainId != Guid.Empty)
		{
			var vm = SensorChainViewModels.SingleOrDefault(s => s.SensorChain.Id.Equals(selectedSensorChainId));
			// When the selected chain is no longer shown, the previous selection values are left
			// as they are here.
			if (vm != null) SelectedSensorChainViewModel = vm;
		}
	}

	private async Task AddCustomComposedSensorChain()
	{
		var composedSensorChain = new CustomComposedSensorChain();
		// Defaults depend on the current family.
		composedSensorChain.SetDefaultProperties(SensorFamily);
		using var customComposedSensorChainEditor = new SensorChainEditorViewModel(composedSensorChain);

		var sensorChainEditorViewModelOpenResult =
			_dialogService.ShowCustomDialog(customComposedSensorChainEditor);
		// The dialog result is a nullable bool; null (closed) counts the same as cancel.
		if (sensorChainEditorViewModelOpenResult ?? false) await AddSensorChain(composedSensorChain);
	}

	private bool CanAddCustomComposedSensorChain()
	{
		// A composed chain needs a transducer of the chosen family, so the command is disabled for
		// families with no entry in Transducers.AllTransducers.
		return SensorFamily is not null && Transducers.AllTransducers.Any(t => Equals(t.SensorFamily, SensorFamily));
	}

	private async Task AddCustomGenericTransducerSensorChain()
	{
		var genericTransducerSensorChain = new CustomGenericTransducerSensorChain { SensorFamily = SensorFamily };
		using var customGenericTransducerSensorChainEditor = new SensorChainEditorViewModel(genericTransducerSensorChain);

		var sensorChainEditorViewModelOpenResult =
			_dialogService.ShowCustomDialog(customGenericTransducerSensorChainEditor);
		if (sensorChainEditorViewModelOpenResult ?? false) await AddSensorChain(genericTransducerSensorChain);
	}

	private async Task AddFromGlobalSensorsCatalog()
	{
		// A nested selector works on the global catalog from the service. Its add and remove
		// commands write to that catalog, and it does not offer to open another catalog from
		// itself.
		var sensorChainCatalogViewModel = new SensorChainSelectorViewModel
		{
			SensorFamilyFilter = SensorFamilyFilter,
			SensorOutputTypesFilter = SensorOutputTypesFilter,
			IsAddFromGlobalSensorsCatalogVisible = false,
			SensorChainsCollections = _sensorChainService.GetObservableSensorChains(),
			AddSensorChainCommand = AddSensorChainToGlobalCatalogCommand,
			RemoveSensorChainCommand = RemoveSensorChainFromGlobalCatalogCommand
		};

		var selectorWindowOption = new CustomWindowOption
		{
			WindowWidth = 1100,
			WindowHeight = 700,
			Title = SensorChains.SensorChainSelector_Title
		};

		var dialogOpenResult =
			_dialogService.ShowCustomDialog(sensorChainCatalogViewModel, selectorWindowOption);
		if (dialogOpenResult ?? false)
		{
			// The catalog chain is not added itself; a custom duplicate of it is.
			var sensorChainToDuplicate = sensorChainCatalogViewModel.SelectedSensorChain.DuplicateToCustomSensorChain();
			using var undoRedoTransaction =
				_undoRedoService.StartTransaction(string.Format(
					SensorChains.AddingSensorChainFromGlobalCatalog, sensorChainToDuplicate.Name));

			await AddSensorChain(sensorChainToDuplicate);

			// Commit is only reached when the add completes. The using block ends the transaction
			// either way.
			undoRedoTransaction.Commit();
		}
	}

	private async Task DuplicateSensorChain()
	{
		// Guarded by CanDuplicateSensorChain, which requires a selection.
		await AddSensorChain(SelectedSensorChain.DuplicateToCustomSensorChain());
	}

	private bool CanDuplicateSensorChain()
	{
		return SelectedSensorChain is not null;
	}

	private async Task RemoveSensorChain()
	{
		// Asks for confirmation with No as the default button, and removes only on Yes.
		if (_dialogService.ShowMessageBox(
			    string.Format(ch.AlraBex.Lantaria.Localization.Packages.Common.SensorChains.Delete_Sensor_Chain_Message,
				    SelectedSensorChain!.Name), SensorChains.Delete_Sensor_Chain_Title,
			    MessageBoxButton.YesNo, MessageBoxImage.Warning, MessageBoxResult.No) ==
		    MessageBoxResult.Yes)
			await RemoveSensorChainCommand!.ExecuteAsync(SelectedSensorChain);
	}

	private bool CanRemoveSensorChain()
	{
		var sensorChain = SelectedSensorChain;
		// System chains cannot be removed, and removal also depends on the owner's command being
		// present and allowing this chain.
		return sensorChain is not null && !sensorChain.IsSystem && RemoveSensorChainCommand is not null &&
		       RemoveSensorChainCommand.CanExecute(SelectedSensorChain);
	}

	private void EditSensorChain()
	{
		// The editor works on a copy that carries the original Id, so cancelling leaves the
		// original untouched.
		var duplicateSensorChain = SelectedSensorChain!.DuplicateToCustomSensorChain();
		duplicateSensorChain.Id = SelectedSensorChain!.Id;
		using var sensorChainEditor = new SensorChainEditorViewModel(duplicateSensorChain);

		var sensorChainEditorViewModelOpenResult =
			_dialogService.ShowCustomDialog(sensorChainEditor);
		if (sensorChainEditorViewModelOpenResult ?? false)
		{
			using (var undoRedoTransaction =
				_undoRedoService.StartTransaction(string.Format(
					SensorChains.UpdateSensorChain, SelectedSensorChain!.Name)))
			{
				// On OK the edits are copied back into the original object inside one undo
				// transaction. The original is then given a fresh Id.
				SelectedSensorChain.CopyFrom(duplicateSensorChain);
				SelectedSensorChain.Id = Guid.NewGuid();
				undoRedoTransaction.Commit();
			}
			// Refreshes the list; reselection looks up the chain by the new Id just assigned.
			UpdateSensorChains();
		}
	}

	private bool CanEditSensorChain()
	{
		var sensorChain = SelectedSensorChain;
		// System chains cannot be edited.
		return sensorChain is not null && !sensorChain.IsSystem;
	}

	private async Task AddSensorChain(ISensorChain sensorChain)
	{
		await AddSensorChainCommand!.ExecuteAsync(sensorChain);

		// Selects the new chain only if the owner's add made it appear in the filtered list.
		UpdateSelectedSensorChain(sensorChain);
	}

	private async Task AddSensorChainToGlobalCatalog(ISensorChain sensorChain)
	{
		// The catalog call runs as a monitored task labelled with a localized text.
		await MonitoredTask.ExecuteTask(() => _sensorChainService.AddSensorChain(sensorChain),
			SensorChains.AddSensorChainToGlobalCatalog);
	}

	private async Task RemoveSensorChainFromGlobalCatalog(ISensorChain sensorChain)
	{
		await MonitoredTask.ExecuteTask(() => _sensorChainService.DeleteSensorChain(sensorChain),
			SensorChains.RemoveSensorChainFromGlobalCatalog);
	}
#endregion
}
