using System;
using Resource = ch.AlraBex.Lantaria.Localization.Packages.Common.ConditionFormula;

namespace ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings.SettingsType;

/// <summary>
/// Represents the type id and type name of a <see cref="FormulaInputSettings"/>.
/// </summary>
public class FormulaInputSettingsType : IEquatable<FormulaInputSettingsType>
{
    /// <summary>
    /// Specifies the <see cref="Id"/> of this type.
    /// </summary>
    public Guid Id { get; }
    
    /// <summary>
    /// Specifies the <see cref="Name"/> of this type.
    /// </summary>
    public string Name { get; }

    /// <summary>
    /// Name is display text only and plays no part in equality.
    /// </summary>
    public FormulaInputSettingsType(Guid id, string name)
    {
        Id = id;
        Name = name;
    }
    
    /// <inheritdoc />
    public bool Equals(FormulaInputSettingsType other)
    {
        // Equality is by Id alone, so two types with the same Id but different Names are equal. A
        // null other gives false.
        return other?.Id.Equals(Id) ?? false;
    }

    /// <inheritdoc />
    public override int GetHashCode() => Id.GetHashCode();
}
