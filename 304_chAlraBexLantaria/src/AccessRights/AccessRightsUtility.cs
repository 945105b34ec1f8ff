using System;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace ch.AlraBex.Lantaria.AccessRights;

public static class AccessRightsUtility
{
	public const string DOT = ".";

	private const int HASH_LENGTH = 32;

	private const int SALT_LENGTH = 4;

	public static string ConstructRoleName(string prefix, string role)
	{
		return prefix + DOT + role;
	}

	public static string GetDefaultUser()
	{
		return LantariaAccessRightsDefinitions.LantariaDefaultUser.Read.ToString();
	}

	public static string GetUserLevel(string prefix)
	{
		foreach (LantariaAccessRightsDefinitions.LantariaRole role in Enum.GetValues(typeof(LantariaAccessRightsDefinitions.LantariaRole)).Cast<LantariaAccessRightsDefinitions.LantariaRole>().Reverse())
		{
			if (LantariaPrincipal.IsCurrentInRole(prefix, role))
			{
				return role.ToString();
			}
		}
		return GetDefaultUser();
	}

	public static bool IsValidPrincipal(LantariaPrincipal principal)
	{
		return principal != null && principal.Identity != null && principal.Identity.IsAuthenticated && principal.ExpirationTime > DateTime.UtcNow;
	}

	public static string GetHashedValue(string password)
	{
		new SaltedHash(new SHA256Managed(), SALT_LENGTH).GetHashAndSalt(Encoding.UTF8.GetBytes(password ?? string.Empty), out byte[] hash, out byte[] salt);
		return ToHex(hash) + ToHex(salt);
	}

	public static void GetHashAndSalt(string hashedValue, out byte[] hash, out byte[] salt)
	{
		byte[] bytes = FromHex(hashedValue ?? string.Empty);
		int hashLength = Math.Min(HASH_LENGTH, bytes.Length);
		hash = new byte[hashLength];
		salt = new byte[bytes.Length - hashLength];
		Array.Copy(bytes, 0, hash, 0, hashLength);
		Array.Copy(bytes, hashLength, salt, 0, salt.Length);
	}

	public static byte[] GenerateSaltedHashValue(string password, byte[] salt)
	{
		if (salt == null)
		{
			throw new ArgumentNullException(nameof(salt));
		}
		return new SaltedHash(new SHA256Managed(), salt.Length).GetHash(password ?? string.Empty, salt);
	}

	private static string ToHex(byte[] bytes)
	{
		StringBuilder stringBuilder = new StringBuilder(bytes.Length * 2);
		foreach (byte b in bytes)
		{
			stringBuilder.Append(b.ToString("X2", CultureInfo.InvariantCulture));
		}
		return stringBuilder.ToString();
	}

	private static byte[] FromHex(string hex)
	{
		if (hex.Length % 2 != 0)
		{
			throw new FormatException(nameof(hex));
		}
		byte[] bytes = new byte[hex.Length / 2];
		for (int i = 0; i < bytes.Length; i++)
		{
			bytes[i] = byte.Parse(hex.Substring(i * 2, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
		}
		return bytes;
	}
}
