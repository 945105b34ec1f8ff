using System;

using ch.AlraBex.Lantaria.AccessRights;

namespace ch.AlraBex.Lantaria.Server.Common;

/// <summary>
/// Provides methods and properties to manage the access rights of the LANTARIA server.
/// This interface provides methods to validate user credentials, change user passwords,
/// retrieve rights prefixes, and determine if a rights token is valid.
/// </summary>
public interface IAccessRightsManager : IManager
{
    /// <summary>
    /// Validates the specified <paramref name="userIdentity"/> against the server access rights.
    /// </summary>
    /// <param name="userIdentity">
    /// The user identity with its clear credential to validate.
    /// </param>
    /// <returns>
    /// A tuple containing the authenticated principal and an error message in case of failure.
    /// </returns>
    (LantariaPrincipal principal, string token) ValidateAccess(LantariaIdentity userIdentity);

    /// <summary>
    /// Changes the password for the specified user.
    /// </summary>
    /// <param name="userName">
    /// The name of the user whose password will be changed.
    /// </param>
    /// <param name="newPassword">
    /// The new password to set for the user.
    /// </param>
    void ChangePassword(string userName, string newPassword);

    /// <summary>
    /// Gets the prefix used for rights identification.
    /// </summary>
    /// <returns>
    /// The prefix string used for rights identification.
    /// </returns>
    string GetRightsPrefix();

    /// <summary>
    /// Determines whether the specified token is valid and retrieves the associated principal.
    /// </summary>
    /// <param name="token">
    /// The token to validate.
    /// </param>
    /// <param name="principal">
    /// When this method returns, contains the principal associated with the token,
    /// if validation was successful; otherwise, null.
    /// </param>
    /// <returns>
    /// <c>true</c> if the token is valid and the principal is retrieved; otherwise, <c>false</c>.
    /// </returns>
    bool IsValid(string token, out LantariaPrincipal principal);
}
