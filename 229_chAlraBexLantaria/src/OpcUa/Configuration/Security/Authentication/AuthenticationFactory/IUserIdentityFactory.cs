using ch.AlraBex.Lantaria.Configuration.OpcUa;
using Opc.Ua;

namespace ch.AlraBex.Lantaria.OpcUa.Configuration.Security.Authentication.AuthenticationFactory;

/// <summary>
/// Provides a method to create a UserIdentity based on the authentication settings.
/// </summary>
public interface IUserIdentityFactory
{
    /// <summary>
    /// Gets the priority of the factory.
    /// </summary>
    int Priority { get; }

    /// <summary>
    /// Determines whether the factory is applicable for the given authentication settings.
    /// </summary>
    /// <param name="opcUaAuthentication">The authentication settings.</param>
    /// <returns>True if the factory is applicable, otherwise false.</returns>
    bool IsApplicable(OpcUaAuthentication opcUaAuthentication);

    /// <summary>
    /// Creates a UserIdentity based on the given authentication settings.
    /// </summary>
    /// <param name="opcUaAuthentication">The authentication settings.</param>
    /// <returns>The created UserIdentity.</returns>
    UserIdentity CreateUserIdentity(OpcUaAuthentication opcUaAuthentication);
}
