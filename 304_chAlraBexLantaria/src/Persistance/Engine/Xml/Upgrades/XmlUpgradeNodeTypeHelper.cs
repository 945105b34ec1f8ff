namespace ch.AlraBex.Lantaria.Persistance.Engine.Xml.Upgrades;

/// <summary>
/// Helper class that exposes names of commonly used types.
/// </summary>
public static class XmlUpgradeNodeTypeHelper
{
    /// <summary>
    /// Identifier of a boolean property.
    /// </summary>
    public const string BOOLEAN_TYPE = "System.Boolean";

    /// <summary>
    /// Identifier of a string property.
    /// </summary>
    public const string STRING_TYPE = "System.String";

    /// <summary>
    /// Identifier of a physical value.
    /// </summary>
    public const string PHYSICAL_VALUE_TYPE = "ch.AlraBex.Lantaria.PhysicalValue";

    /// <summary>
    /// Name of the AutoNaming property.
    /// </summary>
    public const string IS_AUTO_NAMING_PROPERTY_NAME = "IsAutoNaming";

    /// <summary>
    /// Name of the IsDisabled property.
    /// </summary>
    public const string IS_DISABLED_PROPERTY_NAME = "IsDisabled";

    /// <summary>
    /// Name of the description property.
    /// </summary>
    public const string DESCRIPTION_PROPERTY_NAME = "Description";
}
