/*
 * Edits which boolean entity drives an Rlc16Relay's input. RelayInput mirrors Model.Input:
 * replacing Model or changing its Input refreshes RelayInput. When RelayInput is set from outside,
 * HandleAfterNewValueSet routes the value through UpdateRelayInput into SetModelInput. That step
 * runs inside an undo/redo transaction, which is committed only if bus usage can be updated for
 * the new input. On failure, RelayInput is later reverted on the dispatcher and an error box is
 * shown. The class also supplies a node-type list, a selector and a validator for picking
 * candidate input nodes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Threading;
using Prism.Commands;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Windows.Service;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Controls.ViewModels;
using ch.AlraBex.Lantaria.UndoRedo;
using ch.AlraBex.Lantaria.Vm600.Bus;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Configuration;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Configuration.Relays;
using ch.AlraBex.Lantaria.Vm600.Rlc16;
using ch.AlraBex.Lantaria.Wpf.Services;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
using ch.AlraBex.Lantaria.Localization.Clients.Common;
using PackageRelays = ch.AlraBex.Lantaria.Localization.Packages.Common.Relays;
using ConfiguratorRelays = ch.AlraBex.Lantaria.Localization.Clients.Configurators.Relays;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Rlc16.Views.NodeView.Controls;

public class Rlc16RelayInputOwnerControlViewModel : LantariaViewModelWithTransactionDependency<Rlc16Relay>
{
    #region Fields

    private readonly IDialogService _dialogService;
    private readonly IApplicationEnvironmentService _applicationEnvironmentService;

    #endregion

    #region Properties

    /// <summary>
    /// A new list is built on each access: the data-entity-level types plus the Mpc4g2 and Rlc16
    /// logical-function boolean entity types.
    /// </summary>
    public static IEnumerable<ConfigurationNodeType> DisplayedNodeTypes => new List<ConfigurationNodeType>(
        ConfigurationNodeHierarchicalFilters.DataEntityLevelDisplayedNodeTypes)
        {
            Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2LogicalFunctionBooleanEntity,
            Rlc16ConfigurationNodeTypeProvider.Rlc16LogicalFunctionBooleanEntity
        };

    /// <summary>
    /// A node passes only if it is an IBooleanEntity and the current Model reports it as a
    /// supported input; without a Model every node fails.
    /// </summary>
    public Func<IConfigurationNode, bool> TargetNodeSelector => IsInputSupported;

    public override Rlc16Relay? Model
    {
        get => GetValue<Rlc16Relay?>();
        set => SetValue(value);
    }

    /// <summary>
    /// Yields null for nodes that are not IBooleanEntity or when Model is null; otherwise it yields
    /// whatever IsRlc16LogicalFunctionUnused returns.
    /// </summary>
    public Func<IConfigurationNode, string?> NodeValidator => ValidateLogicalFunctionIsUnused;

    /// <summary>
    /// Found by walking up from Model to the nearest Rlc16Device in the hardware view; it is null
    /// without a Model.
    /// </summary>
    [DependsOnProperty(nameof(Model))]
    public Rlc16Device? Device => Model?.FindClosestParentOfType<Rlc16Device>(ConfigurationView.Hardware);

    [DependsOnProperty(nameof(Model))]
    public Vm600Rack? Rack => Device?.Rack;

    /// <summary>
    /// Stored apart from Model.Input, so a proposed value can be rejected and reverted without
    /// touching the model.
    /// </summary>
    [DependsOnProperty(nameof(Model))]
    [DependsOnModelProperty(nameof(Rlc16Relay.Input))]
    public IBooleanEntity? RelayInput
    {
        get => GetValue<IBooleanEntity?>();
        set => SetValue(value);
    }

    public bool IsEditable
    {
        get => GetValue<bool>();
        set => SetValue(value);
    }

    #endregion

    /// <summary>
    /// Starts editable and pulls the dialog and environment services from the Prism service
    /// provider, so the class needs no constructor arguments.
    /// </summary>
    public Rlc16RelayInputOwnerControlViewModel()
    {
        IsEditable = true;

        _dialogService = PrismServiceProvider.Instance.GetService<IDialogService>();
        _applicationEnvironmentService = PrismServiceProvider.Instance.GetService<IApplicationEnvironmentService>();
    }

    /// <summary>
    /// Keeps RelayInput in step when Input changes on the model from outside this view model.
    /// </summary>
    protected override void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(Rlc16Relay.Input))
            RelayInput = Model?.Input;

        base.OnModelPropertyChanged(sender, e);
    }

    /// <summary>
    /// Base handling runs first. A Model swap then copies Model.Input into RelayInput, while a
    /// RelayInput change tries to write the value back to the model.
    /// </summary>
    protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
    {
        base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

        switch (propertyName)
        {
            case nameof(Model):
                RelayInput = Model?.Input;
                break;
            case nameof(RelayInput):
                UpdateRelayInput(previousValue, newValue);
                break;
        }
    }

    #region Private methods

    private void UpdateRelayInput<T>(T previousValue, T newValue)
    {
        // Stops the loop when RelayInput was itself just copied from Model.Input, because the
        // values are then equal and nothing is written.
        if (Model is null || Equals(Model.Input, newValue))
            return;

        var rlc16Relay = Model;

        if (rlc16Relay is not null)
            SetModelInput(rlc16Relay, previousValue, newValue);
    }

    private void SetModelInput<T>(Rlc16Relay rlc16Relay, T previousValue, T newValue)
    {
        // The cast holds because only RelayInput changes, typed IBooleanEntity?, reach this
        // method.
        var input = (IBooleanEntity?) newValue;
        using (var transaction = UndoRedoManager.Instance.StartTransaction(PackageRelays.RelayInputChanged))
        {
            // Bus usage is updated first; Model.Input is assigned and the transaction committed
            // only when that update succeeds.
            if (BusUsageHelper.TryUpdateBusUsageForNewRlc16RelayInput(rlc16Relay, input))
            {
                Model!.Input = input;
                transaction.Commit();
            }
            else
            {
                // The revert is queued at Background priority, so it runs after the current
                // property set has returned. The revert passes through UpdateRelayInput but
                // returns early, because Model.Input was never changed.
                _applicationEnvironmentService.DispatcherBeginInvoke(() =>
                {
                    RelayInput = previousValue as IBooleanEntity;
                    _dialogService.ShowErrorBox(
                        ConfiguratorRelays.ErrorCannotAssignInput, Localization.Clients.Common.Common.Error);
                }, DispatcherPriority.Background);
            }
        }
    }


    private bool IsInputSupported(IConfigurationNode nodeToCheck)
    {
        return nodeToCheck is IBooleanEntity booleanEntity &&
               Model?.IsInputSupported(booleanEntity) == true;
    }

    private string? ValidateLogicalFunctionIsUnused(IConfigurationNode configurationNode)
    {
        return configurationNode is not IBooleanEntity booleanEntity ? null : Model?.IsRlc16LogicalFunctionUnused(booleanEntity);
    }

    #endregion
}
