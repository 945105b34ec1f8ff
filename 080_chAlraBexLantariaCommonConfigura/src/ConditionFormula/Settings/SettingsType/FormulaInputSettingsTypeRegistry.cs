/*
 * Holds the four known formula input settings types and maps each to a factory, so BuildSettings
 * returns a new settings object of the matching class on every call. Lookup goes by Id, because
 * the type's Equals and GetHashCode compare only Id, so another instance with the same Id finds
 * the same builder.
 */
using System;
using System.Collections.Generic;
using Resource = ch.AlraBex.Lantaria.Localization.Packages.Common.ConditionFormula;

namespace ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings.SettingsType;

/// <summary>
/// Registry of all possible <see cref="FormulaInputSettingsType"/>.
/// </summary>
public static class FormulaInputSettingsTypeRegistry
{
    public static readonly FormulaInputSettingsType MachineState = new FormulaInputSettingsType(
        Guid.Parse("F53D8EA7-9D34-4345-8323-5B096633B752"), 
        Resource.FormulaInputSettingsType_MachineStates);
    
    public static readonly FormulaInputSettingsType MeasurementValue = new FormulaInputSettingsType(
        Guid.Parse("398FB3DA-BD51-11D2-AEE9-006008B0648D"), 
        Resource.FormulaInputSettingsType_MeasurementValue);
    
    public static readonly FormulaInputSettingsType MeasurementSeverity = new FormulaInputSettingsType(
        Guid.Parse("FC616B66-2115-4C31-9B82-2FF1D763B281"), 
        Resource.FormulaInputSettingsType_MeasurementSeverity);
    
    public static readonly FormulaInputSettingsType MeasurementQuality = new FormulaInputSettingsType(
        Guid.Parse("326362DF-D490-4D8F-B474-F3E54B51C128"), 
        Resource.FormulaInputSettingsType_MeasurementQuality);
    
    /// <summary>
    /// Static fields initialize in textual order, so the four types above already exist here;
    /// placing this dictionary before them would add null keys and make the type initializer throw.
    /// </summary>
    private static readonly Dictionary<FormulaInputSettingsType, Func<FormulaInputSettings>> _builders = new()
    {
        { MeasurementSeverity, () => new MeasurementSeverityFormulaInputSettings() },
        { MeasurementQuality, () => new MeasurementQualityFormulaInputSettings() },
        { MeasurementValue, () => new MeasurementValueFormulaInputSettings() },
        { MachineState, () => new MachineStateFormulaInputSettings() }
    };

    /// <summary>
    /// A type not in the dictionary throws KeyNotFoundException, and a null type throws
    /// ArgumentNullException.
    /// </summary>
    public static FormulaInputSettings BuildSettings(FormulaInputSettingsType type) => _builders[type].Invoke();

}
