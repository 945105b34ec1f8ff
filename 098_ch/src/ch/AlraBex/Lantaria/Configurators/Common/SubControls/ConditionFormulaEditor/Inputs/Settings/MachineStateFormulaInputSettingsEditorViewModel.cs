/*
 * Edits the machine-state settings of one formula input, exposing the target state name as
 * SelectedState. States offers only the names that every related machine shares. The candidate
 * list is rebuilt at construction and whenever RefreshAvailableValuesCommand runs. Selecting a
 * state writes TargetMachineState through the base-class transaction wrapper with a fixed message.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.States;
using ch.AlraBex.Lantaria.Configurators.Controls.ViewModels;
using ch.AlraBex.Lantaria.Localization.Clients.Configurators;
using Prism.Commands;

namespace ch.AlraBex.Lantaria.Configurators.Common.SubControls.ConditionFormulaEditor.Inputs.Settings;

public class MachineStateFormulaInputSettingsEditorViewModel : LantariaViewModelWithTransactionDependency<MachineStateFormulaInputSettings>
{
    public sealed override MachineStateFormulaInputSettings Model
    {
        get => base.GetValue<MachineStateFormulaInputSettings>();
        set => base.SetValue(value);
    }

    public IEnumerable<string> States
    {
        get => base.GetValue<IEnumerable<string>>();
        set => base.SetValue(value);
    }

    [DependsOnModelProperty(nameof(MachineStateFormulaInputSettings.TargetMachineState))]
    [DependsOnProperty(nameof(Model))]
    public string SelectedState
    {
        get => Model.TargetMachineState;
        set => WrapChangeInTransactionWithCustomMessage(() => Model.TargetMachineState = value, RuleBox.ChangingSelectedStateOfRule);
    }

    public ICommand RefreshAvailableValuesCommand { get; set; }

    public MachineStateFormulaInputSettingsEditorViewModel(MachineStateFormulaInputSettings settings)
    {
        // Model is assigned before the first refresh because RefreshAvailableStates walks up from
        // Model to find the formula owner.
        Model = settings;

        RefreshAvailableValuesCommand = new DelegateCommand(RefreshAvailableStates);
            
        RefreshAvailableStates();
    }

    private void RefreshAvailableStates()
    {
        // The query is lazy, so FirstOrDefault and Skip(1).ToList below each re-enumerate the
        // owner's common nodes.
        var sameMachineStateObjects = Model.FindClosestParentOwnerOfType<IConditionFormulaOwner>().GetCommonNodes().OfType<IMachineStatesContainerOwner>()
            .Select(m => m.MachineStatesContainer.GetStateEntities().OfType<MachineState>());
        var firstMachineStatesList = sameMachineStateObjects.FirstOrDefault();
        var availableMachineStateNames = new List<string>();
        if (firstMachineStatesList != null)
        {
            var otherRulesMachineStates = sameMachineStateObjects.Skip(1).ToList();

            // Keeps the names of the first owner's states that also appear, by exact
            // case-sensitive match, in every other owner, and keeps them in the first owner's
            // order. For example, a first owner with {On, Off, Idle} and a second with {Off, On}
            // gives [On, Off]. With one owner every name passes, and with none States becomes
            // empty.
            foreach (var machineState in firstMachineStatesList)
            {
                var isMachineStateFoundOnAllOtherRules = otherRulesMachineStates.All(o => o.Any(os => os.Name.Equals(machineState.Name)));
                if (isMachineStateFoundOnAllOtherRules)
                {
                    availableMachineStateNames.Add(machineState.Name);
                }
            }
        }
        States = availableMachineStateNames;
    }
}
