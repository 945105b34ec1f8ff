/*
 * Authenticates users against stored salted password hashes and issues time-limited access tokens,
 * keeping an in-memory map from each token to the principal it was issued for. ValidateAccess
 * checks the user and password, builds a principal with the stored roles, and registers a token
 * only when the password matches. IsValid later resolves a token back to its principal, provided
 * the token provider still accepts it. Both entry points purge tokens the provider rejects, always
 * while holding the lock on the token map. The lifecycle hooks do nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Server.Common;

namespace ch.AlraBex.Lantaria.Server.Core.AccessRights {
  public class AccessRightsManager : CoreComponent, IAccessRightsManager {
    private readonly IServerConfigurationManager _serverConfigurationManager;
    private readonly IStorageManager _storageManager;
    /// <summary>
    /// Token-to-principal map; every read and write happens while locking this dictionary.
    /// </summary>
    private readonly Dictionary<string, LantariaPrincipal> _validTokens = new();

    public override ComponentIdentifier ComponentId => ComponentIdentifierProvider.AccessRightsManager;

    public override IEnumerable<ComponentIdentifier> ComponentsDependencies { get; } =
      new[] { ComponentIdentifierProvider.ServerConfigurationManager, ComponentIdentifierProvider.StorageManager };

    public AccessRightsManager(IServerConfigurationManager serverConfigurationManager,
                               IStorageManager storageManager) {
      if (serverConfigurationManager == null) {
        throw new ArgumentNullException(nameof(serverConfigurationManager));
      }

      if (storageManager == null) {
        throw new ArgumentNullException(nameof(storageManager));
      }

      _serverConfigurationManager = serverConfigurationManager;
      _storageManager = storageManager;
    }

    /// <summary>
    /// Unknown users get an anonymous principal with no roles. Known users with a wrong password
    /// get their roles but IsAuthenticated false. In both cases the token is empty, and only a
    /// correct password yields a registered token.
    /// </summary>
    public (LantariaPrincipal principal, string token) ValidateAccess(LantariaIdentity userIdentity) {
      if (userIdentity == null) {
        throw new ArgumentNullException(nameof(userIdentity));
      }

      CleanExpiredToken();
      string userName = userIdentity.Name;
      string passwordToCheck = userIdentity.Password;
      if (_storageManager.AccessRightsAccess.ContainsUser(userName)) {
        IEnumerable<string> roles = _storageManager.AccessRightsAccess.GetRoles(userName);
        bool isValidPassword = IsValidPassword(userName, passwordToCheck);
        // This sets the flag on the caller's identity object as well as on the returned principal.
        userIdentity.IsAuthenticated = isValidPassword;

        LantariaPrincipal lantariaPrincipal =
          LantariaPrincipal.CreatePrincipal(roles, userIdentity, DateTime.UtcNow.Add(LantariaAccessRightsDefinitions.LOGIN_VALIDITY));
        string tokenId;
        if (isValidPassword) {
          // The token outlives the principal's expiry by one minute, e.g. a 30-minute
          // LOGIN_VALIDITY gives a 31-minute token.
          tokenId = AccessTokenProvider.Instance.CreateToken(LantariaAccessRightsDefinitions.LOGIN_VALIDITY.Add(TimeSpan.FromMinutes(1)));
          lock (_validTokens) {
            // Dictionary.Add throws if the provider ever returns a token id that is already
            // present.
            _validTokens.Add(tokenId, lantariaPrincipal);
          }
        } else {
          tokenId = string.Empty;
        }

        return (lantariaPrincipal, tokenId);
      }

      LantariaIdentity identity = LantariaIdentity.CreateUserIdentity(string.Empty, string.Empty);
      return (LantariaPrincipal.CreatePrincipal(new List<string>(), identity,
                                           DateTime.UtcNow.Add(LantariaAccessRightsDefinitions.LOGIN_VALIDITY)),
              string.Empty);
    }

    public void ChangePassword(string userName, string newPassword) {
      // Only the hashed form of the new password reaches storage.
      string hashedValue = AccessRightsUtility.GetHashedValue(newPassword);
      _storageManager.AccessRightsAccess.ChangePassword(userName, hashedValue);
    }

    public string GetRightsPrefix() {
      return _serverConfigurationManager.ServerConfiguration.GlobalConfiguration.ServerPrefix;
    }

    public bool IsValid(string token, out LantariaPrincipal principal) {
      bool isValid;
      lock (_validTokens) {
        bool tokenHasExpired;
        // Because of short-circuiting, the provider validates the token only if it is present in
        // the map.
        isValid = _validTokens.TryGetValue(token, out principal) &&
                  AccessTokenProvider.Instance.ValidateToken(token, out tokenHasExpired);
        // Cleanup runs inside the held lock; Monitor locks are re-entrant, so the nested lock in
        // CleanExpiredToken does not deadlock.
        CleanExpiredToken();
      }

      return isValid;
    }

    protected override void OnInitialize() {
    }

    protected override void OnUninitialize() {
    }

    protected override bool OnStart() {
      return true;
    }

    protected override void OnStop() {
    }

    private bool IsValidPassword(string userName, string passwordToCheck) {
      // The stored value holds both hash and salt. The candidate password is rehashed with the
      // same salt, and the byte sequences are compared.
      AccessRightsUtility.GetHashAndSalt(_storageManager.AccessRightsAccess.GetPasswordHash(userName),
                                         out byte[] currentPasswordHash, out byte[] currentPasswordSalt);
      byte[] passwordHashToCheck = AccessRightsUtility.GenerateSaltedHashValue(passwordToCheck, currentPasswordSalt);
      return currentPasswordHash.SequenceEqual(passwordHashToCheck);
    }

    private void CleanExpiredToken() {
      lock (_validTokens) {
        // ToArray snapshots the keys first, because removing entries while enumerating Keys would
        // throw InvalidOperationException.
        foreach (string token in _validTokens.Keys.Where(t => !AccessTokenProvider.Instance.ValidateToken(t, out _))
                                             .ToArray()) {
          _validTokens.Remove(token);
        }
      }
    }
  }
}
