/*
 * Reads a resource image made of a masked header followed by a body, and returns the body's
 * content as an in-memory stream. The header is unmasked and parsed for flags, a signature and key
 * material. Depending on those flags the body is decrypted with DES, unpacked, or both. When the
 * header carries no key, the DES key and an RSA verifier are built from the executing assembly's
 * public key, and the SHA-1 hash of the finished output must match the signature.
 */
using System;
using System.Security.Cryptography;
using System.IO;
using System.Reflection;


#pragma warning disable 1591

[global::System.Reflection.Obfuscation(Exclude=true, Feature="dead code", StripAfterObfuscation=false)]
internal class XQSQTUQGQU
{
    /// <summary>
    /// Four-byte marker that ReadRsaParameters expects at offset 20 of a 160-byte public key blob.
    /// </summary>
    private static byte[] PublicKeyMagic = new byte[] { 82, 83, 65, 49 };
    /// <summary>
    /// Marker expected at offset 8 of a blob of any other length, which is then read as a full
    /// private key.
    /// </summary>
    private static byte[] PrivateKeyMagic = new byte[] { 82, 83, 65, 50 };

    /// <summary>
    /// Reads a resource image that may be encrypted, packed and signed, and returns its content.
    /// </summary>
    /// <param name="input">The stream holding the resource image.</param>
    /// <returns>The content of the resource, positioned at its start.</returns>
    public static Stream IKASLVIKLI(Stream input)
    {
        BinaryReader reader = new BinaryReader(input);
        DESCryptoServiceProvider des = new DESCryptoServiceProvider();
        // The layout is a 16-bit length, that many masked header bytes, then a 4-byte mask; the
        // body follows directly, so reader is left at the body's first byte.
        int headerLength = reader.ReadUInt16();
        byte[] header = new byte[headerLength];
        reader.Read(header, 0, headerLength);
        byte[] mask = new byte[4];
        reader.Read(mask, 0, 4);
        // Header byte i is XOR-ed with mask[i % 4]; for example, header byte 5 uses mask[1].
        for (int i = 0; i < headerLength; i++)
            header[i] ^= mask[i % 4];
        BinaryReader headerReader = new BinaryReader(new MemoryStream(header, false));
        // The leading string is read only to move past it.
        headerReader.ReadString();
        bool encrypted = headerReader.ReadBoolean();
        bool packed = headerReader.ReadBoolean();
        int signatureLength = headerReader.ReadInt32();
        byte[] signature = new byte[signatureLength];
        headerReader.Read(signature, 0, signatureLength);
        bool keyIncluded = headerReader.ReadBoolean();
        // The key length is read in every case, so it also sizes the key copied from the
        // assembly's public key.
        int keyLength = headerReader.ReadByte();
        byte[] key = new byte[keyLength];
        RSACryptoServiceProvider rsa = null;
        // A missing public key, or one that is not 160 bytes long, makes the read fail.
        if (!keyIncluded) {
            byte[] publicKey = Assembly.GetExecutingAssembly().GetName().GetPublicKey();
            if (publicKey == null || publicKey.Length != 160)
                throw new InvalidOperationException();
            System.Buffer.BlockCopy(publicKey, 12, key, 0, keyLength);
            key[5] |= 128;
            rsa = new RSACryptoServiceProvider();
            rsa.ImportParameters(ReadRsaParameters(publicKey));
        }
        if (encrypted) {
            // An included key sits in the header after the signature and before the IV length
            // byte.
            if (keyIncluded)
                headerReader.Read(key, 0, keyLength);
            byte[] iv = new byte[headerReader.ReadByte()];
            headerReader.Read(iv, 0, iv.Length);
            des.IV = iv;
            des.Key = key;
        }
        MemoryStream output = new MemoryStream();
        if (encrypted) {
            CryptoStream cryptoStream = new CryptoStream(reader.BaseStream, des.CreateDecryptor(), CryptoStreamMode.Read);
            try {
                if (packed)
                    HiddenResourceStream.Unpack(cryptoStream, output);
                else
                    CopyStream(cryptoStream, output);
            } finally {
                if (cryptoStream != null)
                    cryptoStream.Dispose();
            }
        } else if (packed)
            HiddenResourceStream.Unpack(reader.BaseStream, output);
        else
            CopyStream(reader.BaseStream, output);
        // rsa is set only when the key came from the assembly, so the signature is checked only
        // then; the hash covers the decrypted, unpacked content, which is why the stream is
        // rewound first.
        if (rsa != null) {
            output.Position = 0L;
            if (!VerifySignature(rsa, output, signature))
                throw new InvalidOperationException();
        }
        output.Position = 0L;
        return output;
    }
    private static byte[] CopyBytes(byte[] source, int offset, int count)
    {
        // Returns null instead of throwing when the source is null or too short for offset plus
        // count.
        if (source == null)
            return null;
        if (source.Length < offset + count)
            return null;
        byte[] result = new byte[count];
        Array.Copy(source, offset, result, 0, count);
        return result;
    }
    private static void CopyStream(Stream source, Stream target)
    {
        byte[] buffer = new byte[4096];
        int read;
        while ((read = source.Read(buffer, 0, buffer.Length)) > 0)
            target.Write(buffer, 0, read);
    }
    /// <summary>
    /// Each field is reversed because the blob stores integers little-endian while RSAParameters
    /// expects big-endian.
    /// </summary>
    private static RSAParameters ReadRsaParameters(byte[] keyBlob)
    {
        bool isPublicKey = keyBlob.Length == 160;
        if (isPublicKey) {
            // A marker mismatch yields an empty default structure instead of an exception.
            if (!MatchesAt(keyBlob, PublicKeyMagic, 20))
                return default(RSAParameters);
        } else if (!MatchesAt(keyBlob, PrivateKeyMagic, 8))
            return default(RSAParameters);
        RSAParameters parameters = default(RSAParameters);
        int offset = isPublicKey ? 20 : 8;
        int size;
        // Skips the 8 bytes after the marker; for a public key, the exponent then spans bytes 28
        // to 31 and the 128-byte modulus bytes 32 to 159, ending at the 160-byte length.
        offset += 8;
        size = 4;
        parameters.Exponent = CopyBytes(keyBlob, offset, size);
        System.Array.Reverse(parameters.Exponent);
        offset += size;
        size = 128;
        parameters.Modulus = CopyBytes(keyBlob, offset, size);
        System.Array.Reverse(parameters.Modulus);
        if (isPublicKey)
            return parameters;
        // Private fields follow in order: P, Q, DP, DQ and InverseQ at 64 bytes each, then the
        // 128-byte private exponent D.
        offset += size;
        size = 64;
        parameters.P = CopyBytes(keyBlob, offset, size);
        System.Array.Reverse(parameters.P);
        offset += size;
        size = 64;
        parameters.Q = CopyBytes(keyBlob, offset, size);
        System.Array.Reverse(parameters.Q);
        offset += size;
        size = 64;
        parameters.DP = CopyBytes(keyBlob, offset, size);
        System.Array.Reverse(parameters.DP);
        offset += size;
        size = 64;
        parameters.DQ = CopyBytes(keyBlob, offset, size);
        System.Array.Reverse(parameters.DQ);
        offset += size;
        size = 64;
        parameters.InverseQ = CopyBytes(keyBlob, offset, size);
        System.Array.Reverse(parameters.InverseQ);
        offset += size;
        size = 128;
        parameters.D = CopyBytes(keyBlob, offset, size);
        System.Array.Reverse(parameters.D);
        return parameters;
    }
    private static bool MatchesAt(byte[] data, byte[] pattern, int offset)
    {
        // The data must extend to offset plus the pattern length, or indexing throws.
        for (int i = 0; i < pattern.Length; i++) {
            if (data[i + offset] != pattern[i])
                return false;
        }
        return true;
    }
    private static bool VerifySignature(RSACryptoServiceProvider rsa, Stream content, byte[] signature)
    {
        SHA1CryptoServiceProvider sha1 = new SHA1CryptoServiceProvider();
        byte[] hash;
        // Hashes from the stream's current position to its end.
        hash = sha1.ComputeHash(content);
        return rsa.VerifyHash(hash, null, signature);
    }
}
