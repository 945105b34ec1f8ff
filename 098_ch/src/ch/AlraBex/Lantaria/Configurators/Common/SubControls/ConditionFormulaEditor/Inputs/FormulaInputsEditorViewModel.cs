/*
 * Backs the formula-inputs editor by holding the edited ConditionFormula as Model, along with the
 * settings types and configuration view pushed in by the hosting control. It edits the formula's
 * input list and its units. The row commands add and remove FormulaInput entries directly on
 * Model.Inputs, while unit changes go through the undo/redo service inside a named transaction.
 * Model must be set before the unit properties or commands are used, since each of them reads it
 * without a null check.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Prism.Commands;
using System.Windows.Input;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings.SettingsType;
using ch.AlraBex.Lantaria.Common.Windows.Service;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.UndoRedo;
using ch.AlraBex.Lantaria.Localization.Clients.Configurators;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Common.SubControls.ConditionFormulaEditor.Inputs;

public class FormulaInputsEditorViewModel : LantariaViewModelWithDependencies<ConditionFormula>
{
    private readonly IUndoRedoService _undoRedoService;
        
    public override ConditionFormula Model
    {
        get => base.GetValue<ConditionFormula>();
        set => base.SetValue(value);
    }

    public ICommand AddRowCommand { get; }
    public ICommand RemoveCommand { get; }

    public IEnumerable<FormulaInputSettingsType> SettingsTypes
    {
        get => base.GetValue<IEnumerable<FormulaInputSettingsType>>();
        set => base.SetValue(value);
    }

    public ConfigurationView ConfigurationView
    {
        get => base.GetValue<ConfigurationView>();
        set => base.SetValue(value);
    }

    public ReadOnlyCollection<Unit> PhaseUnits => SystemUnitsProvider.UnitsGroups.Angle.Units;
        
    public ReadOnlyCollection<Unit> FrequencyUnits => SystemUnitsProvider.UnitsGroups.Frequency.Units;
        
    [DependsOnProperty(nameof(Model))]
    [DependsOnModelProperty(nameof(ConditionFormula.PhaseUnit))]
    public Unit PhaseUnit
    {
        get => Model.PhaseUnit;
        set
        {
            // The transaction label is formatted with the unit symbol, and a null unit gives a
            // null argument, which string.Format renders as empty text. Commit is reached only if
            // the model assignment returns normally.
            using (var transaction = _undoRedoService.StartTransaction(string.Format(RuleBox.ChangingPhaseUnitForVector, value?.Symbol)))
            {
                Model.PhaseUnit = value;
                transaction.Commit();
            }
        }
    }

    [DependsOnProperty(nameof(Model))]
    [DependsOnModelProperty(nameof(ConditionFormula.FrequencyUnit))]
    public Unit FrequencyUnit
    {
        get => Model.FrequencyUnit;
        set
        {
            using (var transaction = _undoRedoService.StartTransaction(string.Format(RuleBox.ChangingFrequencyUnitForPhasor, value?.Symbol)))
            {
                Model.FrequencyUnit = value;
                transaction.Commit();
            }
        }
    }
        
    public FormulaInputsEditorViewModel()
    {
        // With no constructor parameters, the undo/redo service is looked up from the static Prism
        // provider instance.
        _undoRedoService = ((ch.AlraBex.Lantaria.Service.IServiceProvider) PrismServiceProvider.Instance).GetService<IUndoRedoService>();
            
        AddRowCommand = new DelegateCommand(AddRow);
        RemoveCommand = new DelegateCommand<FormulaInput>(RemoveRow);
    }

    private void AddRow()
    {
        // The new row's color is generated from the colors already in use. Its settings are built
        // from the first entry of SettingsTypes, so SettingsTypes must be set and non-empty or
        // First throws.
        var color = Colors.ColorHelper.GenerateNewColor(Model.Inputs.Select(c => c.Color));
        Model.Inputs.Add(new FormulaInput
        {
            Settings = FormulaInputSettingsTypeRegistry.BuildSettings(SettingsTypes.First()),
            Color = color
        });
    }

    private void RemoveRow(FormulaInput formalInputToRemove)
    {
        Model.Inputs.Remove(formalInputToRemove);
    }
}
