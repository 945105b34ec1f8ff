/*
 * View model for a machine-train editing surface. It holds view models for the components, the
 * machine bars and the processing-action panels, and places the toolbar, bars and panels from the
 * geometry of the component view models. It keeps three selection states in step: the
 * SelectedMachineComponents collection, each component view model's IsSelected flag, and the
 * project's SelectedNode. Changes to any of them flow to the others through collection and project
 * events. Adding and moving components goes through a wizard, static helpers and an undo
 * transaction. Most properties use GetValue/SetValue, so HandleAfterNewValueSet does the follow-up
 * work on each assignment.
 */
using ch.AlraBex.Lantaria.Collections;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using ch.AlraBex.Lantaria.Client.Core.Services.Project;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Windows.Service;
using ch.AlraBex.Lantaria.Configuration.Utils.MachineComponents;
using ch.AlraBex.Lantaria.Configurators.Capture.Core.Views.Machinery.ComponentWizard;
using ch.AlraBex.Lantaria.Configurators.Common.UserControls.ProcessingActionsView;
using ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components;
using ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.AddComponents;
using ch.AlraBex.Lantaria.Configurators.Controls.MachineBar;
using ch.AlraBex.Lantaria.Configurators.Infrastructure;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.MultiSelection;
using ch.AlraBex.Lantaria.Service;
using ch.AlraBex.Lantaria.UndoRedo;
using ch.AlraBex.Lantaria.Wpf.Extensions;
using ch.AlraBex.Lantaria.Wpf.Services;
using ch.AlraBex.Lantaria.Wpf.Structure;
using DevExpress.Mvvm;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Connections;
using ch.AlraBex.Lantaria.Common.Configuration.MachineComponents;
using ch.AlraBex.Lantaria.Wpf.Wizard.Descriptors;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery;

public class MachineTrainViewModel : LantariaViewModel
{
	/// <summary>
	/// Same value as the 50.0 literal that RefreshToolBarPosition adds below the lowest selected
	/// component.
	/// </summary>
	public const double TOOLBAR_OFFSET = 50.0;

	/// <summary>
	/// Same value as the 60.0 literal that RefreshProcessingActions adds below each component.
	/// </summary>
	public const double PROCESSING_ACTIONS_OFFSET = 60.0;

	/// <summary>
	/// Same value as the 15.0 literal that RefreshMachineBarPosition adds below a machine's lowest
	/// component.
	/// </summary>
	private const double MACHINE_BAR_Y_OFFSET = 15.0;

	private readonly IWizardService _wizardService;

	private readonly IProjectService _projectService;

	/// <summary>
	/// Decides how a click changes SelectedMachineComponents (single, modifier-based or cleared).
	/// It is built with DescribedMachineComponentHelper.GetLinkedNodes as its linked-node source.
	/// </summary>
	private readonly MultiSelectionHandler<DescribedMachineComponent> _selectionHandler = new MultiSelectionHandler<DescribedMachineComponent>(DescribedMachineComponentHelper.GetLinkedNodes);

	/// <summary>
	/// Created only when a MachineTrain value is assigned, and disposed before it is replaced.
	/// Until then it is null, so UpdateComponentsPositions must not run before a train is set.
	/// </summary>
	private MachineTrainViewModelHelper _machineTrainViewModelHelper;

	private IProject Project
	{
		get
		{
			return GetValue<IProject>("p8yVXnoz5");
		}
		set
		{
			SetValue(value, "aLO6GePd6zBZX");
		}
	}

	public MachineTrain MachineTrain
	{
		get
		{
			return GetValue<MachineTrain>("I2Oeci6lBWZcM");
		}
		set
		{
			SetValue(value, "9epqKrKHvU4fu");
		}
	}

	public double ToolBarHorizontalPosition
	{
		get
		{
			return GetValue<double>("jCQSZvNwtyRrf");
		}
		set
		{
			SetValue(value, "OGtV48ChnjhYw");
		}
	}

	public double ToolBarVerticalPosition
	{
		get
		{
			return GetValue<double>("KvjY8FUw2BOjZ");
		}
		set
		{
			SetValue(value, "gaDgfWLatzgon");
		}
	}

	public bool IsToolBarVisible
	{
		get
		{
			return GetValue<bool>("IDlJyDWZrGISs");
		}
		set
		{
			SetValue(value, "lrlcpGmukLw9R");
		}
	}

	public ObservableCollection<ComponentViewModel> ComponentViewModels { get; }

	public ObservableCollection<MachineBarViewModel> MachineBarViewModels { get; }

	public ObservableCollection<ProcessingActionsViewModel> ProcessingActionsViewModels { get; }

	public DelegateCommand<AddComponentViewModel> AddComponentCommand { get; }

	public DelegateCommand<SnapResult> MoveComponentCommand { get; }

	public DelegateCommand<MachineSelectionTarget> SelectMachineComponentCommand { get; }

	public DelegateCommand UnselectAllComponentsCommand { get; }

	public DelegateCommand<Machine> SelectMachineCommand { get; }

	public DelegateCommand SelectMachineTrainCommand { get; }

	public ObservableCollection<DescribedMachineComponent> SelectedMachineComponents
	{
		get
		{
			return GetValue<ObservableCollection<DescribedMachineComponent>>("Mn4XwyFZDCrNA");
		}
		set
		{
			SetValue(value, "SsyT2IgJnv6mT");
		}
	}

	public bool IsMultiSelectEnabled
	{
		get
		{
			return GetValue<bool>("DrTr2WbWUKw4k");
		}
		set
		{
			SetValue(value, "9raxWjG5rsbol");
		}
	}

	public bool DisplayExistingProcessings
	{
		get
		{
			return GetValue<bool>("q0NjQ87kIzXlo");
		}
		set
		{
			SetValue(value, "odd4HhU4bSkSV");
		}
	}

	public bool DisplayProcessingActions
	{
		get
		{
			return GetValue<bool>("dktvgCWzOZ4tG");
		}
		set
		{
			SetValue(value, "feI71rdGXHXww");
		}
	}

	public bool AllowMoveComponents
	{
		get
		{
			return GetValue<bool>("MbXy5T2B2zEll");
		}
		set
		{
			SetValue(value, "oYGo7Kg5Lx8tv");
		}
	}

	public bool AllowAddComponents
	{
		get
		{
			return GetValue<bool>("5oEqewUmmimiX");
		}
		set
		{
			SetValue(value, "ywWpQAqJaVFBS");
		}
	}

	public Guid ActionCategory
	{
		get
		{
			return GetValue<Guid>("t2P1Lwh7fQ8M1");
		}
		set
		{
			SetValue(value, "eOHFyDwo7IDP5");
		}
	}

	/// <summary>
	/// Plain property with no change notification. While it is true,
	/// OnSelectedComponentsCollectionChanged does not push a lone selected component back into the
	/// project's SelectedNode.
	/// </summary>
	private bool IsMachineSelected { get; set; }

	public bool IsMachineTrainSelected
	{
		get
		{
			return GetValue<bool>("7TYwDARSiATeA");
		}
		set
		{
			SetValue(value, "6WaMNFD8Sup6O");
		}
	}

	public VerticalAlignment MachineTrainVerticalAlignment
	{
		get
		{
			return GetValue<VerticalAlignment>("64G8n884FjDcM");
		}
		set
		{
			SetValue(value, "XMCcx50Pye5f9");
		}
	}

	public MachineTrainViewModel()
	{
		// Services are resolved once from the global Prism provider and kept for the object's
		// lifetime.
		_wizardService = ((ch.AlraBex.Lantaria.Service.IServiceProvider)PrismServiceProvider.Instance).GetService<IWizardService>();
		_projectService = ((ch.AlraBex.Lantaria.Service.IServiceProvider)PrismServiceProvider.Instance).GetService<IProjectService>();
		SelectMachineCommand = new DelegateCommand<Machine>(SelectMachine);
		SelectMachineTrainCommand = new DelegateCommand(SelectMachineTrain);
		AddComponentCommand = new DelegateCommand<AddComponentViewModel>(OnAddComponent);
		SelectMachineComponentCommand = new DelegateCommand<MachineSelectionTarget>(OnSelectMachineComponent, CanSelectMachineComponentCommand);
		UnselectAllComponentsCommand = new DelegateCommand(OnUnselectAllComponents);
		MoveComponentCommand = new DelegateCommand<SnapResult>(OnMoveComponent, CanMoveComponentCommand);
		ComponentViewModels = new ObservableCollection<ComponentViewModel>();
		MachineBarViewModels = new ObservableCollection<MachineBarViewModel>();
		ProcessingActionsViewModels = new ObservableCollection<ProcessingActionsViewModel>();
		SelectedMachineComponents = new ObservableCollection<DescribedMachineComponent>();
		// Subscribes to global configuration events, so the Project property follows the open
		// configuration: it is reassigned on open or create and nulled on close.
		ConfigurationClosedGlobalEvent.Instance.Subscribe(OnConfigurationClosed);
		ConfigurationOpenedGlobalEvent.Instance.Subscribe(OnConfigurationOpenedOrCreated);
		ConfigurationCreatedGlobalEvent.Instance.Subscribe(OnConfigurationOpenedOrCreated);
		// Goes through SetValue, so HandleAfterNewValueSet gets the new project and can subscribe
		// to its PropertyChanged.
		Project = _projectService.Project;
	}

	/// <summary>
	/// Centres the toolbar under the selected component view models. Example: selected Left 100,
	/// Width 40, Top 10, Height 30 and Left 200, Width 60, Top 20, Height 50 give minX 100, maxX
	/// 260, horizontal 180, maxY 70, vertical 120.
	/// </summary>
	internal void RefreshToolBarPosition()
	{
		IEnumerable<MachineComponentViewModel> componentsViewModels = ComponentViewModels.OfType<MachineComponentViewModel>().Where(delegate(MachineComponentViewModel vm)
		{
			return vm.IsSelected;
		}).ToList();
		// With no selection the toolbar is hidden, and its old position values are left as they
		// were.
		IsToolBarVisible = componentsViewModels.Any();
		if (IsToolBarVisible)
		{
			double minX = componentsViewModels.Select(delegate(MachineComponentViewModel vm)
			{
				return vm.Left;
			}).Min();
			double maxX = componentsViewModels.Select(delegate(MachineComponentViewModel vm)
			{
				return vm.Left + vm.Width;
			}).Max();
			double maxY = componentsViewModels.Select(delegate(MachineComponentViewModel vm)
			{
				return vm.Top + vm.Height;
			}).Max();
			ToolBarHorizontalPosition = (maxX - minX) / 2.0 + minX;
			ToolBarVerticalPosition = maxY + 50.0;
		}
	}

	internal void RefreshMachineBarsPosition()
	{
		MachineBarViewModels.ForEach(RefreshMachineBarPosition);
	}

	/// <summary>
	/// Places the bar 15 below the lowest of the machine's components and centres it horizontally.
	/// With the numbers from RefreshToolBarPosition it gets Top 85 and Left 180. Components without
	/// a view model are skipped, and if none are found the bar keeps its position.
	/// </summary>
	internal void RefreshMachineBarPosition(MachineBarViewModel machineBarViewModel)
	{
		IEnumerable<MachineComponentViewModel> enumerable = machineBarViewModel.Machine.MachineComponents
			.Select(c => ComponentViewModels.OfType<MachineComponentViewModel>().FirstOrDefault(vm => vm.MachineComponent.Equals(c)))
			.Where(vm => vm != null);
		if (enumerable.Any())
		{
			double top = enumerable.Max((MachineComponentViewModel vm) => vm.Top + vm.Height);
			double minX = enumerable.Min((MachineComponentViewModel vm) => vm.Left);
			double maxX = enumerable.Max((MachineComponentViewModel vm) => vm.Left + vm.Width);
			machineBarViewModel.Top = top + 15.0;
			machineBarViewModel.Left = minX + (maxX - minX) / 2.0;
		}
	}

	/// <summary>
	/// Rebuilds the panels from scratch. They are cleared first, so turning
	/// DisplayProcessingActions off removes the existing panels too.
	/// </summary>
	internal void RefreshProcessingActions()
	{
		ProcessingActionsViewModels.Clear();
		if (!DisplayProcessingActions)
		{
			return;
		}
		// SingleOrDefault needs at most one view model per component and throws if there are
		// duplicates. Selected components with no view model get no panel.
		foreach (MachineComponentViewModel machineComponentViewModel in SelectedMachineComponents
			.Select(c => ComponentViewModels.OfType<MachineComponentViewModel>().SingleOrDefault(vm => c.Equals(vm.MachineComponent)))
			.Where(vm => vm != null))
		{
			// Example: a component at Left 100, Width 40, Top 10, Height 30 gets a panel at Top
			// 100 (10+30+60) and Left 120.
			ProcessingActionsViewModel processingActionsViewModel = new ProcessingActionsViewModel(machineComponentViewModel.MachineComponent)
			{
				Top = machineComponentViewModel.Top + machineComponentViewModel.Height + 60.0,
				Left = machineComponentViewModel.Left + machineComponentViewModel.Width / 2.0
			};
			ProcessingActionsViewModels.Add(processingActionsViewModel);
		}
	}

	internal void SelectMachine(Machine machine)
	{
		_projectService.Project.SelectedNode = machine;
	}

	/// <summary>
	/// Delegates to the helper created for the current MachineTrain, so it needs a train to have
	/// been assigned first.
	/// </summary>
	internal void UpdateComponentsPositions(ComponentViewModel referenceComponentViewModel)
	{
		_machineTrainViewModelHelper.UpdatePositions(referenceComponentViewModel);
	}

	protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
	{
		// The base runs first, then key-specific reactions follow.
		base.HandleAfterNewValueSet<T>(propertyName, previousValue, newValue);
		if (propertyName == "p8yVXnoz5")
		{
			// Detaching from the old collection stops its later changes from still toggling
			// view-model selection.
			if (previousValue is ObservableCollection<DescribedMachineComponent> previousSelectedComponents)
			{
				previousSelectedComponents.CollectionChanged -= new NotifyCollectionChangedEventHandler(OnSelectedComponentsCollectionChanged);
			}
			// Brings every view model into line with the new collection, first deselecting the
			// components that are absent and then selecting those present. Only after that does it
			// subscribe, so later changes are handled one event at a time.
			if (newValue is ObservableCollection<DescribedMachineComponent> selectedComponents)
			{
				(from c in ComponentViewModels.OfType<MachineComponentViewModel>()
					where !selectedComponents.Contains(c.MachineComponent)
					select c).ForEach(delegate(MachineComponentViewModel c)
				{
					SetMachineComponentSelection(c.MachineComponent, selected: false);
				});
				(from c in ComponentViewModels.OfType<MachineComponentViewModel>()
					where selectedComponents.Contains(c.MachineComponent)
					select c).ForEach(delegate(MachineComponentViewModel c)
				{
					SetMachineComponentSelection(c.MachineComponent, selected: true);
				});
				selectedComponents.CollectionChanged += new NotifyCollectionChangedEventHandler(OnSelectedComponentsCollectionChanged);
			}
		}
		else if (propertyName == "I2Oeci6lBWZcM")
		{
			// The old helper is disposed before a new train is wired up.
			_machineTrainViewModelHelper?.Dispose();
			if (newValue is MachineTrain machineTrain)
			{
				_machineTrainViewModelHelper = new MachineTrainViewModelHelper(machineTrain, this);
				// If the project already has a machine selected, the machine selection is applied
				// at once instead of waiting for the next SelectedNode change.
				if (_projectService.Project.SelectedNode is Machine machine)
				{
					HandleMachineSelected(machine);
				}
			}
		}
		else if (propertyName == "eOHFyDwo7IDP5")
		{
			RefreshProcessingActions();
		}
		else if (propertyName == "aLO6GePd6zBZX")
		{
			// Moves the PropertyChanged subscription from the previous project to the new one. A
			// null new project only detaches.
			if (previousValue is IProject previousProject)
			{
				previousProject.PropertyChanged -= new PropertyChangedEventHandler(OnProjectPropertyChanged);
			}
			if (newValue is IProject newProject)
			{
				newProject.PropertyChanged += new PropertyChangedEventHandler(OnProjectPropertyChanged);
			}
		}
	}

	private void SelectMachineTrain()
	{
		_projectService.Project.SelectedNode = MachineTrain;
	}

	private void SetMachineComponentSelection(DescribedMachineComponent machineComponent, bool selected)
	{
		MachineComponentViewModel machineComponentViewModel = ComponentViewModels.OfType<MachineComponentViewModel>().SingleOrDefault((MachineComponentViewModel vm) => vm.MachineComponent == machineComponent);
		if (machineComponentViewModel != null)
		{
			machineComponentViewModel.IsSelected = selected;
		}
	}

	/// <summary>
	/// IsMachineSelected is set before the collection changes, so the Add events it raises do not
	/// overwrite SelectedNode with a single component. In multi-select mode all of the machine's
	/// components become selected; otherwise the selection is just emptied. Exactly the machine
	/// bars equal to this machine are marked selected.
	/// </summary>
	private void HandleMachineSelected(Machine machine)
	{
		IsMachineSelected = true;
		SelectedMachineComponents.Clear();
		if (IsMultiSelectEnabled)
		{
			SelectedMachineComponents.AddRange(machine.MachineComponents.OfType<DescribedMachineComponent>());
		}
		MachineBarViewModels.ForEach(delegate(MachineBarViewModel vm)
		{
			vm.IsMachineSelected = vm.Machine.Equals(machine);
		});
	}

	/// <summary>
	/// Clears the component selection through the handler instead of calling Clear directly.
	/// </summary>
	private void HandleMachineTrainSelected()
	{
		IsMachineTrainSelected = true;
		IsMachineSelected = false;
		_selectionHandler.ClearSelection(SelectedMachineComponents);
	}

	private void OnAddComponent(AddComponentViewModel addComponentViewModel)
	{
		// The wizard only offers descriptors that pass the filter built from the add control that
		// was clicked.
		NewMachineComponentInformation newMachineComponentInformation = new NewMachineComponentInformation(MachineComponentProviders.GetFilteredMachineComponentDescriptors(MachineTrainViewModelHelper.GetAddMachineComponentFilter(addComponentViewModel)));
		newMachineComponentInformation = _wizardService.ShowWizard(MachineTrainComponentSelectionWizardDescriptor.WizardDescriptor, newMachineComponentInformation, new WizardSession<NewMachineComponentInformation>(newMachineComponentInformation));
		// A null wizard result means nothing was chosen, so no transaction is started.
		if (newMachineComponentInformation == null)
		{
			return;
		}
		MachineComponentDescriptor selectedComponent = (MachineComponentDescriptor)newMachineComponentInformation.SelectedComponent;
		// Building and inserting the component share one undo transaction. If an exception is
		// thrown before Commit, the transaction is disposed uncommitted.
		using (Transaction transaction = UndoRedoManager.Instance.StartTransaction(string.Format(MachineComponents.CreatingANewMachineComponent, selectedComponent.Name)))
		{
			DescribedMachineComponent describedMachineComponent = MachineComponentsFactoryFactory.Instance.Build(selectedComponent);
			// The square control places the first component in the train. Every other add control
			// inserts between existing connection points.
			if (addComponentViewModel is AddSquareViewModel)
			{
				DescribedMachineComponentHelper.AddFirstComponent(MachineTrain, describedMachineComponent);
			}
			else
			{
				// Single requires exactly one backward and one forward connection point on the add
				// control.
				ConnectionPoint backwardConnectionPoint = addComponentViewModel.BackwardConnectionPoints.Single();
				ConnectionPoint forwardConnectionPoint = addComponentViewModel.ForwardConnectionPoints.Single();
				if (!backwardConnectionPoint.IsConnected && !forwardConnectionPoint.IsConnected)
				{
					throw new InvalidOperationException("Neither sensor, nor machine, cannot be unconnected");
				}
				// An unconnected side stays null, so InsertComponent gets only the neighbour that
				// exists.
				ConnectionTarget backwardTarget = null;
				ConnectionTarget forwardTarget = null;
				if (backwardConnectionPoint.IsConnected)
				{
					backwardTarget = new ConnectionTarget(((MachineComponentViewModel)backwardConnectionPoint.ConnectedConnectionPoint.ComponentViewModel).MachineComponent, backwardConnectionPoint.ConnectedConnectionPoint.ConnectionDescriptor);
				}
				if (forwardConnectionPoint.IsConnected)
				{
					forwardTarget = new ConnectionTarget(((MachineComponentViewModel)forwardConnectionPoint.ConnectedConnectionPoint.ComponentViewModel).MachineComponent, forwardConnectionPoint.ConnectedConnectionPoint.ConnectionDescriptor);
				}
				DescribedMachineComponentHelper.InsertComponent(MachineTrain, describedMachineComponent, backwardTarget, forwardTarget);
			}
			transaction.Commit();
		}
	}

	/// <summary>
	/// Maps collection edits onto view-model IsSelected flags. For Replace, new items are selected
	/// before old ones are deselected, so an item found in both ends up deselected. Reset deselects
	/// every view model, whatever the collection then holds, and Move changes nothing.
	/// </summary>
	private void OnSelectedComponentsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
	{
		switch (e.Action)
		{
		case NotifyCollectionChangedAction.Add:
			e.NewItems.OfType<DescribedMachineComponent>().ForEach(delegate(DescribedMachineComponent c)
			{
				SetMachineComponentSelection(c, selected: true);
			});
			break;
		case NotifyCollectionChangedAction.Remove:
			e.OldItems.OfType<DescribedMachineComponent>().ForEach(delegate(DescribedMachineComponent c)
			{
				SetMachineComponentSelection(c, selected: false);
			});
			break;
		case NotifyCollectionChangedAction.Replace:
			e.NewItems.OfType<DescribedMachineComponent>().ForEach(delegate(DescribedMachineComponent c)
			{
				SetMachineComponentSelection(c, selected: true);
			});
			e.OldItems.OfType<DescribedMachineComponent>().ForEach(delegate(DescribedMachineComponent c)
			{
				SetMachineComponentSelection(c, selected: false);
			});
			break;
		case NotifyCollectionChangedAction.Reset:
			ComponentViewModels.OfType<MachineComponentViewModel>().ForEach(delegate(MachineComponentViewModel c)
			{
				c.IsSelected = false;
			});
			break;
		case NotifyCollectionChangedAction.Move:
			break;
		default:
			throw new ArgumentOutOfRangeException();
		}
		// With exactly one selected component and no machine selection, the project's SelectedNode
		// follows that component.
		if (!IsMachineSelected && SelectedMachineComponents.Count == 1)
		{
			_projectService.Project.SelectedNode = SelectedMachineComponents.Single();
		}
		// The toolbar and panels are recomputed after every handled change, including Move.
		RefreshToolBarPosition();
		RefreshProcessingActions();
	}

	private bool CanSelectMachineComponentCommand(MachineSelectionTarget target)
	{
		// Disables the command when the target or its component is null.
		return target?.TargetComponent != null;
	}

	private void OnSelectMachineComponent(MachineSelectionTarget selectionTarget)
	{
		IsMachineSelected = false;
		// Without multi-select, modifier keys are dropped, so each click acts as a plain single
		// selection.
		_selectionHandler.HandleSelection(SelectedMachineComponents, selectionTarget.TargetComponent, IsMultiSelectEnabled ? selectionTarget.SelectionModifiers : SelectionModifier.None);
	}

	private void OnUnselectAllComponents()
	{
		IsMachineSelected = false;
		_selectionHandler.ClearSelection(SelectedMachineComponents);
		// Clears the project's selected node as well as the components.
		_projectService.Project.SelectedNode = null;
	}

	private bool CanMoveComponentCommand(SnapResult snapResult)
	{
		// Depends only on AllowMoveComponents; the snap result is not checked.
		return AllowMoveComponents;
	}

	private void OnMoveComponent(SnapResult snapResult)
	{
		// Reattaches the moved component to the target component at the snapped connection
		// descriptor.
		DescribedMachineComponentHelper.MoveComponent(snapResult.MovedComponent.MachineComponent, ((MachineComponentViewModel)snapResult.TargetConnectionPoint.ComponentViewModel).MachineComponent, snapResult.TargetConnectionPoint.ConnectionDescriptor);
	}

	private void OnProjectPropertyChanged(object sender, PropertyChangedEventArgs e)
	{
		// Project events may come from another thread, so the body runs on the UI dispatcher. If
		// there is no application or dispatcher it does nothing.
		Application.Current?.Dispatcher?.InvokeIfRequired(delegate
		{
			// Reset on every project property change; only a MachineTrain selection sets it true
			// again.
			IsMachineTrainSelected = false;
			if (e.PropertyName == "m4zLDfA42j0tX")
			{
				IConfigurationNode selectedNode = _projectService.Project.SelectedNode;
				if (selectedNode is MachineTrain)
				{
					HandleMachineTrainSelected();
				}
				else
				{
					if (!(selectedNode is Machine machine))
					{
						if (!(selectedNode is DescribedMachineComponent describedMachineComponent))
						{
							// A selected node of any other type leaves the component selection as
							// it is.
							return;
						}
						// In single-select mode the collection is replaced only when it does not
						// already hold just this component, which avoids extra Reset and Add
						// events. In multi-select mode an outside component selection leaves the
						// collection unchanged.
						if (!IsMultiSelectEnabled && (SelectedMachineComponents.Count != 1 || !describedMachineComponent.Equals(SelectedMachineComponents.Single())))
						{
							SelectedMachineComponents.Clear();
							SelectedMachineComponents.Add(describedMachineComponent);
						}
					}
					else
					{
						HandleMachineSelected(machine);
					}
				}
			}
		});
	}

	private void OnConfigurationOpenedOrCreated()
	{
		Project = _projectService.Project;
	}

	private void OnConfigurationClosed()
	{
		// Nulling the project detaches the PropertyChanged handler from the closed project through
		// HandleAfterNewValueSet.
		Project = null;
	}
}
