/*
 * Round-trips strings through Windows DPAPI with machine scope and no extra entropy. Protect
 * encodes the text as UTF-16, encrypts it and returns Base64. Unprotect reverses these steps and
 * returns an empty string when decryption fails.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace ch.AlraBex.Lantaria.Cryptography;

public class SecureStringManager
{
    private static readonly Encoding _encoding = Encoding.Unicode;
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(SecureStringManager));

    public static string Protect(string unprotectedString)
    {
        return Convert.ToBase64String(ProtectedData.Protect(_encoding.GetBytes(unprotectedString), null,
            DataProtectionScope.LocalMachine));
    }

    public static string Unprotect(string encryptedString)
    {
        // Invalid Base64 throws here, outside the try block, so only decryption errors are logged
        // and turned into an empty result.
        var protectedBytes = Convert.FromBase64String(encryptedString);
        byte[] unprotectedBytes = null;
        try
        {
            unprotectedBytes =
                ProtectedData.Unprotect(protectedBytes, null, DataProtectionScope.LocalMachine);
        }
        catch (Exception e)
        {
            _logger.Error(e, "Failed to unprotect secure string");
        }

        if (unprotectedBytes == null)
        {
            return string.Empty;
        }

        return _encoding.GetString(unprotectedBytes);
    }
}
