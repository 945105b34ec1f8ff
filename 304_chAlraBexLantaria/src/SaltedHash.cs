/*
 * Hashes data with a random salt appended and checks data against a stored hash and salt, by
 * default with SHA-256 and a 4-byte salt. Strings are encoded as UTF-8, and the string variants
 * exchange the hash and salt as Base64.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Linq;
namespace ch.AlraBex.Lantaria {
  public class SaltedHash {
    readonly HashAlgorithm m_hHashProvider;
    readonly int m_saltLength;
    public SaltedHash(HashAlgorithm hashAlgorithm, int saltLength) {
      m_hHashProvider = hashAlgorithm;
      m_saltLength = saltLength;
    }
    public SaltedHash() : this(new System.Security.Cryptography.SHA256Managed(), 4) {
    }
    byte[] ComputeHash(byte[] data, byte[] salt) {
      var preHashed = new byte[data.Length + m_saltLength];
      System.Array.Copy(data, preHashed, data.Length);
      // Exactly m_saltLength salt bytes are copied, so a longer salt is cut off and a shorter one
      // makes Array.Copy throw ArgumentException.
      System.Array.Copy(salt, 0, preHashed, data.Length, m_saltLength);
      return m_hHashProvider.ComputeHash(preHashed);
    }
    public void GetHashAndSalt(byte[] data, out byte[] hash, out byte[] salt) {
      salt = new byte[m_saltLength];
      // GetNonZeroBytes fills the salt with random bytes, none of which is zero.
      new System.Security.Cryptography.RNGCryptoServiceProvider().GetNonZeroBytes(salt);
      hash = ComputeHash(data, salt);
    }
    public void GetHashAndSaltString(string data, out string hash, out string salt) {
      byte[] byteHash;
      byte[] byteSalt;
      GetHashAndSalt(Encoding.UTF8.GetBytes(data), out byteHash, out byteSalt);
      hash = Convert.ToBase64String(byteHash);
      salt = Convert.ToBase64String(byteSalt);
    }
    public bool VerifyHash(byte[] data, byte[] hash, byte[] salt) {
      var newHash = ComputeHash(data, salt);
      // FixedTimeEquals takes a time that depends only on the length and returns false when the
      // lengths differ.
      if (CryptographicOperations.FixedTimeEquals(hash, newHash)) {
        return true;
      }
      return false;
    }
    public bool VerifyHashString(string data, string hash, string salt) {
      // Invalid Base64 in the hash or salt throws FormatException here.
      var byteHash = Convert.FromBase64String(hash);
      var byteSalt = Convert.FromBase64String(salt);
      var byteData = Encoding.UTF8.GetBytes(data);
      return VerifyHash(byteData, byteHash, byteSalt);
    }
    public byte[] GetHash(string data, byte[] salt) {
      return ComputeHash(Encoding.UTF8.GetBytes(data), salt);
    }
  }
}
