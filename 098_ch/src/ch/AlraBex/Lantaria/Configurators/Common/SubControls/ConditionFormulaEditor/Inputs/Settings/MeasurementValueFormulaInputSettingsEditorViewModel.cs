/*
 * Edits the settings of a formula input that reads a measurement value, exposing the measurement
 * path and the rectifiers compatible with the chosen qualifier. It also exposes data from the
 * nearest condition-formula owner. Path edits go through an undo/redo transaction that is
 * committed at once. When Model changes, the owner's configuration view and displayed node types
 * are copied into properties. CommonNodes queries the owner again on each read, starting from the
 * settings' parent.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.UndoRedo;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Localization.Clients.Configurators;
using ch.AlraBex.Lantaria.UndoRedo;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Common.SubControls.ConditionFormulaEditor.Inputs.Settings;

public class MeasurementValueFormulaInputSettingsEditorViewModel : LantariaViewModelWithDependencies<MeasurementValueFormulaInputSettings>
{
    public override MeasurementValueFormulaInputSettings Model
    {
        get => GetValue<MeasurementValueFormulaInputSettings>();
        set => SetValue(value);
    }

    public IEnumerable<IConfigurationNode> CommonNodes => Model.Parent!.FindClosestParentOwnerOfType<IConditionFormulaOwner>()!.GetCommonNodes();

    public IEnumerable<ConfigurationNodeType> DisplayedConfigurationNodeTypes
    {
        get => GetValue<IEnumerable<ConfigurationNodeType>>();
        set => SetValue(value);
    }

    public ConfigurationView ConfigurationView
    {
        get => GetValue<ConfigurationView>();
        set => SetValue(value);
    }

    /// <summary>
    /// Null when no qualifier is set. The attributes tie this property to changes of Model and of
    /// the model's MeasurementQualifier.
    /// </summary>
    [DependsOnProperty(nameof(Model))]
    [DependsOnModelProperty(nameof(MeasurementValueFormulaInputSettings.MeasurementQualifier))]
    public IEnumerable<Rectifier>? AvailableQualifiers => Model.MeasurementQualifier?.CompatibleRectifiers;

    /// <summary>
    /// Each read returns a predicate that accepts only nodes whose type is StaticDataEntity.
    /// </summary>
    public Func<IConfigurationNode, bool> TargetNodeSelector => n => n.Type.Is(ConfigurationNodeTypeProvider.StaticDataEntity);

    private readonly IUndoRedoService _undoRedoService;

    [DependsOnProperty(nameof(Model))]
    [DependsOnModelProperty(nameof(MeasurementValueFormulaInputSettings.MeasurementRelativePath))]
    public string MeasurementRelativePath
    {
        get => Model.MeasurementRelativePath;
        set
        {
            // The path change is recorded as one undoable step, named by the localized text.
            using (var _ = _undoRedoService.StartTransaction(RuleBox.ChangingTargetMeasurementOfRule))
            {
                Model.MeasurementRelativePath = value;
                _.Commit();
            }
        }
    }

    /// <inheritdoc />
    public MeasurementValueFormulaInputSettingsEditorViewModel(
        MeasurementValueFormulaInputSettings settings,
        IUndoRedoService undoRedoService
    )
    {
        _undoRedoService = undoRedoService;
        // Model is set last, once the undo service used by the path setter is stored.
        Model = settings;
    }

    protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
    {
        base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

        if (propertyName == nameof(Model))
        {
            RefreshFormulaOwnerSettings();
        }
    }

    private void RefreshFormulaOwnerSettings()
    {
        // With a null model nothing is refreshed, and the previous view and node types stay.
        if (Model != null)
        {
            var formulaOwner = Model.FindClosestParentOwnerOfType<IConditionFormulaOwner>();
            ConfigurationView = formulaOwner.GetConfigurationView();
            DisplayedConfigurationNodeTypes = formulaOwner.GetDisplayedNodeTypes();
        }
    }
}
