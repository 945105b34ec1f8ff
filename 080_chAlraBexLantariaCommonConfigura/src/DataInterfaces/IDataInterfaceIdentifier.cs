using System.Diagnostics.CodeAnalysis;
using System.Drawing;

using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces;

/// <summary>
/// Identifies a data interface instance; instances are compared by value through IEquatable.
/// </summary>
[SuppressMessage("StyleCop.CSharp.NamingRules", "SA1649:File name should match first type name")]
public interface IDataInterfaceIdentifier : IEquatable<IDataInterfaceIdentifier>, IDefinedObject
{
    /// <summary>
    /// Gets a name that is unique to one specific instance.
    /// </summary>
    string UniqueName { get; }

    /// <summary>
    /// Gets an icon that describes this instance.
    /// </summary>
    Image? Icon { get; }

    /// <summary>
    /// Clone this instance.
    /// </summary>
    /// <returns>A copy of this instance.</returns>
    IDataInterfaceIdentifier Clone();

    /// <summary>
    /// Checks if the current instance is valid.
    /// </summary>
    /// <returns>True if the instance is valid, otherwise false.</returns>
    bool IsValid();
}
