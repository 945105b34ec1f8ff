/*
 * Edits the measurement-quality settings of one formula input: the measured path, picked from
 * nodes shared under the closest formula owner, and a quality chosen from a fixed list. When Model
 * changes, the owner's configuration view and displayed node types are copied into bindable
 * properties, so the node picker follows the settings being edited. Path changes are recorded
 * through the undo/redo service in a named transaction.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.UndoRedo;
using ch.AlraBex.Lantaria.Localization.Clients.Configurators;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Common.SubControls.ConditionFormulaEditor.Inputs.Settings;

public class MeasurementQualityFormulaInputSettingsEditorViewModel : LantariaViewModelWithDependencies<MeasurementQualityFormulaInputSettings>
{
    private readonly IUndoRedoService _undoRedoService;

    public override MeasurementQualityFormulaInputSettings Model
    {
        get => base.GetValue<MeasurementQualityFormulaInputSettings>();
        set => base.SetValue(value);

    }

    public IEnumerable<LantariaQuality> Qualities { get; }

    [DependsOnProperty(nameof(Model))]
    [DependsOnModelProperty(nameof(MeasurementQualityFormulaInputSettings.MeasurementRelativePath))]
    public string MeasurementRelativePath
    {
        get => Model.MeasurementRelativePath;
        set
        {
            using (var transaction = _undoRedoService.StartTransaction(RuleBox.ChangingTargetMeasurementOfRule))
            {
                Model.MeasurementRelativePath = value;
                transaction.Commit();
            }
        }
    }

    /// <summary>
    /// Recomputed on every read, starting from Model.Parent rather than from Model itself.
    /// </summary>
    public IEnumerable<IConfigurationNode> CommonNodes => Model.Parent.FindClosestParentOwnerOfType<IConditionFormulaOwner>().GetCommonNodes();

    public IEnumerable<ConfigurationNodeType> DisplayedConfigurationNodeTypes
    {
        get => base.GetValue<IEnumerable<ConfigurationNodeType>>();
        set => base.SetValue(value);
    }

    public ConfigurationView ConfigurationView
    {
        get => base.GetValue<ConfigurationView>();
        set => base.SetValue(value);
    }

    public Func<IConfigurationNode, bool> TargetNodeSelector
    {
        // Each read returns a fresh predicate that accepts only nodes whose type is the static
        // data entity type.
        get => node => node.Type.Is(ConfigurationNodeTypeProvider.StaticDataEntity);
    }

    public MeasurementQualityFormulaInputSettingsEditorViewModel(MeasurementQualityFormulaInputSettings settings, IUndoRedoService undoRedoService)
    {
        _undoRedoService = undoRedoService;
        Qualities = new List<LantariaQuality>
        {
            LantariaQuality.Good,
            LantariaQuality.Uncertain,
            LantariaQuality.Bad,
        };

        // Model is assigned after the service and the qualities are in place. When the base class
        // reports this change through HandleAfterNewValueSet, ConfigurationView and
        // DisplayedConfigurationNodeTypes are filled from the formula owner.
        Model = settings;
    }

    protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
    {
        base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

        // Only a Model change refreshes the owner-derived values; other property changes just run
        // the base handling.
        if (propertyName == nameof(Model))
        {
            RefreshFormulaOwnerSettings();
        }
    }

    private void RefreshFormulaOwnerSettings()
    {
        // A null Model leaves ConfigurationView and DisplayedConfigurationNodeTypes at their
        // previous values.
        if (Model != null)
        {
            var formulaOwner = Model.FindClosestParentOwnerOfType<IConditionFormulaOwner>();
            ConfigurationView =  formulaOwner.GetConfigurationView();
            DisplayedConfigurationNodeTypes = formulaOwner.GetDisplayedNodeTypes();
        }
    }
}
