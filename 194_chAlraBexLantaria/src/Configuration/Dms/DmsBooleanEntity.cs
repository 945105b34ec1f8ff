using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms;

/// <summary>
/// Defines a DMS boolean value.
/// </summary>
public abstract class DmsBooleanEntity : BooleanEntity, IProvidedObject
{
    #region Constructors

    /// <summary>
    /// Initializes a new instance of this object without a definition. This exists to allow
    /// deserialization.
    /// </summary>
    protected DmsBooleanEntity()
    {
    }

    /// <summary>
    /// Initializes a new instance of this object.
    /// </summary>
    /// <param name="typeName"> Human readable type name of the boolean value (see <see
    /// cref="IConfigurationNode.TypeName"/>). </param>
    protected DmsBooleanEntity(string typeName)
        : base(typeName)
    {
    }

    #endregion
}
