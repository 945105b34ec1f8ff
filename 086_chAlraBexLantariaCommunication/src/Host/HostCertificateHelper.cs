/*
 * Builds a host certificate whose subject is CN= followed by the given name, issued by the root
 * certificate that CertificateHelper supplies.
 */
using System.Security.Cryptography.X509Certificates;
using ch.AlraBex.Lantaria.Communication.Certificates;

namespace ch.AlraBex.Lantaria.Communication.Host;

public static class HostCertificateHelper
{
    private const string CN_NAME_FORMAT = "CN={0}";

    public static X509Certificate2 GetCertificate(string hostCertificateCn)
    {
        // The using disposes the root when GetCertificate returns, after Build has run, so the
        // returned certificate must not need the root afterwards.
        using var RootCertificate = CertificateHelper.GetRootCertificate();
        return GetOrCreateHostCertificate(RootCertificate, hostCertificateCn);
    }

    private static X509Certificate2 GetOrCreateHostCertificate(X509Certificate2 caCertificate, string certificateCn)
    {
        var x509certificateBuilder = new X509CertificateBuilder
        {
            SubjectName = string.Format(CN_NAME_FORMAT, certificateCn),
            Issuer = caCertificate                        
        };

        var CertificateWithPrivateKey = x509certificateBuilder.Build();

        return CertificateWithPrivateKey;
    }
}
