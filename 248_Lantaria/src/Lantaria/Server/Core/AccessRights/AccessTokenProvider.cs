/*
 * Issues and checks HMAC-SHA256 signed JWTs using a random 32-byte key that is created once, when
 * the shared instance is first requested. CreateToken signs a fresh GUID claim plus an expiry
 * time, and ValidateToken decodes with the same key, reporting expiry apart from other failures.
 * The key is never stored, so tokens from an earlier process fail validation.
 */
#pragma warning disable

using System.Security.Cryptography;
using JWT.Algorithms;
using JWT.Builder;
using JWT.Exceptions;
using JWT;

namespace Lantaria.Server.Core.AccessRights;

internal class AccessTokenProvider {
    private static AccessTokenProvider _instance;
    private readonly byte[] _secret;

    public static AccessTokenProvider Instance {
        get {
            if (_instance is null) {
                _instance = new AccessTokenProvider();
            }
            return _instance;
        }
    }

    private AccessTokenProvider() {
        using var rng = RandomNumberGenerator.Create();
        _secret = new byte[32];
        rng.GetBytes(_secret);
    }

    public string CreateToken(TimeSpan validity) {
        // The second claim is the expiry in Unix seconds, now plus validity. For example, a
        // one-hour validity at time 1000 gives 4600.
        return JwtBuilder.Create()
            .WithAlgorithm(new HMACSHA256Algorithm())
            .WithSecret(_secret)
            .AddClaim(StringTable.Get(22666), Guid.NewGuid())
            .AddClaim(StringTable.Get(22636), DateTimeOffset.UtcNow.Add(validity).ToUnixTimeSeconds())
            .Encode();
    }

    public bool ValidateToken(string clientToken, out bool hasExpired) {
        try {
            JwtBuilder.Create()
                .WithAlgorithm(new HMACSHA256Algorithm())
                .WithSecret(_secret)
                .MustVerifySignature()
                .Decode(clientToken);
            hasExpired = false;
            return true;
        }
        catch (TokenExpiredException) {
            hasExpired = true;
            return false;
        }
        catch (Exception) {
            hasExpired = false;
            return false;
        }
    }
}
