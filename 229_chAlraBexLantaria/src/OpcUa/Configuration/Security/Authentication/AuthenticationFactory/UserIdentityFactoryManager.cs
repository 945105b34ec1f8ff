/*
 * Chooses how to build an OPC UA user identity from an authentication setting. Factories are
 * registered in order: anonymous, user/password, certificate, then any added later. They are
 * filtered by IsApplicable, and the applicable one with the highest Priority wins; a setting no
 * factory accepts raises NotSupportedException.
 */
using ch.AlraBex.Lantaria.Configuration.OpcUa;
using ch.AlraBex.Lantaria.OpcUa.Configuration.Security.Authentication.UserIdentityFactory;
using Opc.Ua;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.OpcUa.Configuration.Security.Authentication.AuthenticationFactory;

public class UserIdentityFactoryManager
{
    /// <summary>
    /// Shared instance; instances made through the public constructor keep their own factory lists.
    /// </summary>
    public static UserIdentityFactoryManager Instance { get; } = new();

    private readonly List<IUserIdentityFactory> _factories = [];

    public UserIdentityFactoryManager()
    {
        //Initialize factories
        RegisterFactory(new AnonymousUserIdentityFactory());
        RegisterFactory(new UserPasswordUserIdentityFactory());
        RegisterFactory(new CertificateUserIdentityFactory());
    }

    public void RegisterFactory(IUserIdentityFactory factory)
    {
        _factories.Add(factory);
    }

    public UserIdentity CreateUserIdentity(OpcUaAuthentication opcUaAuthentication)
    {
        var factory = GetFactory(opcUaAuthentication);
        if (factory is null)
        {
            throw new NotSupportedException(
                "No factory found for OpcUaAuthentication type");
        }

        return factory.CreateUserIdentity(opcUaAuthentication);
    }

    private IUserIdentityFactory? GetFactory(OpcUaAuthentication opcUaAuthentication)
    {
        // OrderByDescending is stable, so among equal priorities the earliest registered
        // applicable factory is chosen; all three built-in factories use 1024.
        return _factories.Where(f => f.IsApplicable(opcUaAuthentication)).OrderByDescending(f => f.Priority)
            .FirstOrDefault();
    }
}
