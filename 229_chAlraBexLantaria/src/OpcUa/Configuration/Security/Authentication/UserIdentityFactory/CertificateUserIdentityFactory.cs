/*
 * Builds an OPC UA user identity from a certificate file and its password, both taken from a
 * certificate authentication setting.
 */
using ch.AlraBex.Lantaria.Configuration.OpcUa;
using Opc.Ua;
using System;
using System.Security.Cryptography.X509Certificates;

namespace ch.AlraBex.Lantaria.OpcUa.Configuration.Security.Authentication.UserIdentityFactory;

public class CertificateUserIdentityFactory : AuthenticationFactory.IUserIdentityFactory
{
    public int Priority => 1024;

    private static readonly Logger _logger = LoggerProvider.GetLogger("OpcUa/CertificateUserIdentityFactory");

    public bool IsApplicable(OpcUaAuthentication opcUaAuthentication) =>
        opcUaAuthentication is OpcUaCertificateAuthentication;

    public UserIdentity CreateUserIdentity(OpcUaAuthentication opcUaAuthentication)
    {
        // The cast sits outside the try, so a wrong setting type throws InvalidCastException
        // without being logged.
        var opcUaCertificateAuthentication = (OpcUaCertificateAuthentication)opcUaAuthentication;
        try
        {
            return new UserIdentity(
                new X509Certificate2(opcUaCertificateAuthentication.CertificateFile,
                    opcUaCertificateAuthentication.CertificatePassword));
        }
        catch(Exception exception)
        {
            _logger.Error("CreateUserIdentity ~Failure encountered receiving the remote client certificate,",exception);
            // Rethrows with the original stack trace after logging, so the caller still sees the
            // load failure, for example a missing file or a wrong password.
            throw;
        }
    }
}
