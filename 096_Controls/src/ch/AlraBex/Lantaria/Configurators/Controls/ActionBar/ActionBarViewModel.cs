/*
 * Exposes the actions an action service reports as compatible with a chosen category and a set of
 * target configuration nodes, plus a command that runs one of them on those nodes.
 * AvailableActions and IsAnyActionAvailable are recomputed on every read, and their attributes
 * name the two inputs they derive from. When the target collection raises collection change
 * events, the view model re-raises change notifications for both properties and refreshes the
 * command's can-execute state.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ActionBar;
using ch.AlraBex.Lantaria.Wpf.Structure;
using Prism.Commands;

#nullable enable

namespace ch.AlraBex.Lantaria.Configurators.Controls.ActionBar;

public class ActionBarViewModel : LantariaViewModel
{
    private readonly IActionService _actionService;

    public Guid ActionCategory
    {
        get => GetValue<Guid>();
        set => SetValue(value);
    }

    /// <summary>
    /// The target configuration nodes.
    /// </summary>
    public IEnumerable<IConfigurationNode>? TargetConfigurationNodes
    {
        get => GetValue<IEnumerable<IConfigurationNode>?>();
        set => SetValue(value);
    }

    [DependsOnProperty(nameof(TargetConfigurationNodes))]
    [DependsOnProperty(nameof(ActionCategory))]
    public IEnumerable<IAction> AvailableActions
    {
        get
        {
            // Without targets or with an unset category (Guid.Empty), the service is not queried
            // and the list is empty.
            if (TargetConfigurationNodes is null || ActionCategory == default)
            {
                return Enumerable.Empty<IAction>();
            }

            return _actionService.GetCompatibleActions(ActionCategory, TargetConfigurationNodes);
        }
    }

    [DependsOnProperty(nameof(TargetConfigurationNodes))]
    [DependsOnProperty(nameof(ActionCategory))]
    public bool IsAnyActionAvailable => AvailableActions.Any();

    public DelegateCommand<IAction> ExecuteActionCommand { get; }
    
    public ActionBarViewModel(IActionService actionService)
    {
        _actionService = actionService;

        ExecuteActionCommand = new DelegateCommand<IAction>(
                ExecuteAction,
                CanExecuteAction);
    }

    protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
    {
        base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

        // The handler moves from the old collection to the new one, so only the current target
        // collection triggers refreshes; without removing it, a replaced collection would keep
        // raising updates.
        if (propertyName is nameof(TargetConfigurationNodes))
        {
            if (previousValue is INotifyCollectionChanged previousCollection)
            {
                previousCollection.CollectionChanged -= OnTargetConfigurationNodesChange;
            }

            if (newValue is INotifyCollectionChanged newCollection)
            {
                newCollection.CollectionChanged += OnTargetConfigurationNodesChange;
            }
        }
    }

    private void OnTargetConfigurationNodesChange(object? sender, NotifyCollectionChangedEventArgs e)
    {
        RaisePropertyChanged(nameof(AvailableActions));
        RaisePropertyChanged(nameof(IsAnyActionAvailable));
        
        //--- Update command validation
        ExecuteActionCommand.RaiseCanExecuteChanged();
    }

    private void ExecuteAction(IAction action)
    {
        // Runs against the current targets, then asks bound controls to re-check whether the
        // command can run.
        action.Execute(TargetConfigurationNodes!, null);
        
        //--- Update command validation
        ExecuteActionCommand.RaiseCanExecuteChanged();
    }

    private bool CanExecuteAction(IAction? action)
    {
        // A null command parameter disables the command.
        if (action is null)
        {
            return false;
        }
        
        return action.CanBeExecuted(TargetConfigurationNodes!, null);
    }
}
