/*
 * Edits the settings of a formula input that tests a measurement's severity, exposing the target
 * severity and the measurement path for binding. Each edit is written to the settings inside an
 * undo/redo transaction that is committed at once. When Model changes, the nearest
 * IConditionFormulaOwner above it supplies the configuration view and the displayed node types.
 * CommonNodes asks the same kind of owner again on every read. SeverityLevelItem pairs a standard
 * severity with its display name and compares by severity alone.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.UndoRedo;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.UndoRedo;
using ch.AlraBex.Lantaria.Wpf.Structure;
using SeverityLevel = ch.AlraBex.Lantaria.SeverityLevel;
using ch.AlraBex.Lantaria.Localization.Clients.Configurators;

namespace ch.AlraBex.Lantaria.Configurators.Common.SubControls.ConditionFormulaEditor.Inputs.Settings;

public class MeasurementSeverityFormulaInputSettingsEditorViewModel : LantariaViewModelWithDependencies<MeasurementSeverityFormulaInputSettings>
{
    public override MeasurementSeverityFormulaInputSettings Model
    {
        get => GetValue<MeasurementSeverityFormulaInputSettings>();
        set => SetValue(value);
    }

    /// <summary>
    /// Computed on each read. It needs Model to have a parent with an IConditionFormulaOwner above
    /// it, and the search starts at that parent, not at the settings.
    /// </summary>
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

    public Func<IConfigurationNode, bool> TargetNodeSelector => n => n.Type.Is(ConfigurationNodeTypeProvider.StaticDataEntity);

    public IEnumerable<SeverityLevelItem> SeverityLevels { get; }

    private readonly IUndoRedoService _undoRedoService;   

    [DependsOnProperty(nameof(Model))]
    [DependsOnModelPropertyAttribute(nameof(Model.TargetSeverity))]
    public SeverityLevelItem SelectedSeverityLevel
    {
        // Without a model the first standard level is shown. Otherwise the result is the first
        // item whose level equals TargetSeverity, or null when the target is not one of the
        // standard severities.
        get
        {
            if (Model == null)
                return SeverityLevels.First();
            return SeverityLevels.FirstOrDefault(s => s.SeverityLevel.Equals(Model.TargetSeverity));
        }
        set
        {
            // A null selection is ignored, so the model keeps its severity and no transaction is
            // opened.
            if (value != null)
            {
                // The change runs in a transaction from the static UndoRedoManager.Instance, so it
                // is undone as one step named by the localized text.
                using (var _ = UndoRedoManager.Instance.StartTransaction(RuleBox.ChangingSeverityLevel))
                {
                    Model.TargetSeverity = value.SeverityLevel;
                    _.Commit();
                }
            }
        }
    }

    [DependsOnProperty(nameof(Model))]
    [DependsOnModelProperty(nameof(MeasurementSeverityFormulaInputSettings.MeasurementRelativePath))]
    public string MeasurementRelativePath
    {
        get => Model.MeasurementRelativePath;
        set
        {
            using (var _ = _undoRedoService.StartTransaction(RuleBox.ChangingTargetMeasurementOfRule))
            {
                Model.MeasurementRelativePath = value;
                _.Commit();
            }
        }
    }

    /// <inheritdoc />
    public MeasurementSeverityFormulaInputSettingsEditorViewModel(
        MeasurementSeverityFormulaInputSettings settings,
        IUndoRedoService undoRedoService)
    {
        _undoRedoService = undoRedoService;
        
        // This is a deferred Select, so every enumeration creates fresh SeverityLevelItem objects.
        // Matching a selection therefore relies on SeverityLevelItem equality by severity, not on
        // reference identity.
        SeverityLevels = SeverityLevel.StandardSeverities
            .Select(sl => new SeverityLevelItem
            {
                SeverityLevel = sl,
                DisplayName = SeverityInfoSetProvider.StandardSet.GetSeverityName(sl, false)
            });
        
        // Model is assigned last, after the undo service and the severity list are in place.
        Model = settings;
    }

    protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
    {
        base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

        // Only a change of Model refreshes the owner-derived values; every other property change
        // goes only to the base handler.
        if (propertyName == nameof(Model))
        {
            RefreshFormulaOwnerSettings();
        }
    }

    private void RefreshFormulaOwnerSettings()
    {
        if (Model != null)
        {
            var formulaOwner = Model.FindClosestParentOwnerOfType<IConditionFormulaOwner>();
            ConfigurationView = formulaOwner.GetConfigurationView();
            DisplayedConfigurationNodeTypes = formulaOwner.GetDisplayedNodeTypes();
        }
    }
}

/// <summary>
/// Two items are equal when their severities are equal, and DisplayName plays no part. GetHashCode
/// also uses only the severity, so hashing matches equality.
/// </summary>
public class SeverityLevelItem : IEquatable<SeverityLevelItem>
{
    public SeverityLevel SeverityLevel { get; set; }
    public string DisplayName { get; set; }

    public bool Equals(SeverityLevelItem? other)
    {
        if (other == null)
            return false;
        if (ReferenceEquals(this, other))
            return true;
        return SeverityLevel.Equals(other.SeverityLevel);
    }

    public override bool Equals(object? obj)
    {
        if (obj == null)
            return false;
        if (ReferenceEquals(this, obj))
            return true;
        // An object of a different runtime type, including a subclass, is never equal here.
        if (obj.GetType() != GetType())
            return false;
        return Equals((SeverityLevelItem) obj);
    }

    public override int GetHashCode()
    {
        return SeverityLevel.GetHashCode();
    }
}
