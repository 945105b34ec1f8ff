/*
 * Turns a packed resource stream into a readable MemoryStream positioned at 0. DecryptStream first
 * reads a small header whose manifest is XOR-masked with the IV that follows it. It then unmasks
 * the manifest to get a flags byte, an algorithm code and key material, and builds the cipher with
 * CreateAlgorithm. The rest of the input is decrypted, unpacked with HiddenResourceStream.Unpack,
 * or copied through CopyStream, as the flags require.
 */
using global::System;
using global::System.IO;
using global::System.Linq;
using global::System.Text;
using global::System.Diagnostics;
using global::System.Security.Cryptography;
using Encryptor = System.Security.Cryptography.ICryptoTransform;
using TransformMode = System.Security.Cryptography.CryptoStreamMode;
using Transform = System.Security.Cryptography.CryptoStream;

using System.Reflection;

/// <summary>
/// Decrypts protected data streams.
/// </summary>
internal class ResourceDecryptor
{
    public ResourceDecryptor()
    {
    }
    
    static ResourceDecryptor()
    {
    }

    /// <summary>
    /// The reader is never disposed, so the caller's stream stays open. Everything after the header
    /// is read straight from its current position.
    /// </summary>
    public static Stream DecryptStream (Stream wis)
    {
        BinaryReader rdr = new BinaryReader (wis);
        var manifestLength = rdr.ReadUInt16();
        var encryptedManifest = new byte[manifestLength];
        rdr.Read (encryptedManifest, 0, manifestLength);
        var IVLength = rdr.ReadByte();
        var encryptedIV = new byte[IVLength];
        rdr.Read (encryptedIV, 0, encryptedIV.Length);
        // The IV repeats over the manifest; with a 16-byte IV, manifest byte 17 is XORed with IV
        // byte 1.
        for (int i = 0; i < manifestLength; ++i)
            encryptedManifest[i] = (byte)(encryptedManifest[i] ^ encryptedIV[i % IVLength]);
        byte encType = 0;
        SymmetricAlgorithm encr = null;
        var manifestReader = new BinaryReader (new MemoryStream(encryptedManifest, false));
        try {
            // Skips a leading length-prefixed string; its value is not used.
            manifestReader.ReadString();
            encType = manifestReader.ReadByte();
            var encCode = manifestReader.ReadByte();
            var keyCode = manifestReader.ReadByte();
            var keyLength = manifestReader.ReadByte();
            var keyArray = new byte[keyLength];
            manifestReader.Read (keyArray, 0, keyLength);
            // A keyCode below 64 takes the key bytes from the manifest. Otherwise keyLength bytes
            // are copied from the executing assembly's public key, starting at offset keyCode +
            // 12, and an unsigned assembly throws.
            if(keyCode < 64)
                manifestReader.Read (keyArray, 0, keyLength);
            else {
                var publicKey = Assembly.GetExecutingAssembly().GetName().GetPublicKey();
                if(publicKey == null)
                    throw new InvalidOperationException();
                Buffer.BlockCopy (publicKey, keyCode + 12, keyArray, 0, keyLength);
            }
            encr = CreateAlgorithm(encCode);
            encr.Key = keyArray;
            encr.IV = encryptedIV;
        }
        finally
        {
            if(manifestReader!= null)
                ((IDisposable)manifestReader).Dispose();
        }
        var val = new MemoryStream();
        // Bit value 2 means the payload is encrypted; bit value 1 means it is packed. For example,
        // 3 is decrypted and then unpacked.
        if ((encType & 2) != 0)
        {
            var transformer = new Transform (rdr.BaseStream, encr.CreateDecryptor(), TransformMode.Read);
            try {
                CopyStream(transformer, val);
            }
            finally {
                if(transformer != null)
                    ((IDisposable)transformer).Dispose();
            }
            if ((encType & 1) != 0) {
                // Unpack reads the decrypted data, so it has to be rewound first.
                val.Position = 0;
                var uncompressionStream = new MemoryStream();
                HiddenResourceStream.Unpack(val, uncompressionStream);
                val = uncompressionStream;
            }
        }
        else
        {
            // Here only the exact value 1 unpacks; any other value, 0 included, copies the payload
            // unchanged.
            if (encType != 1)
                CopyStream(rdr.BaseStream, val);
            else
                HiddenResourceStream.Unpack(rdr.BaseStream, val);
        }
        val.Position = 0;
           
        return val;
    }
    
    /// <summary>
    /// Unknown codes throw NotSupportedException. Code 6 gives the XOR-based
    /// RandomSymmetricAlgorithm.
    /// </summary>
    public static SymmetricAlgorithm CreateAlgorithm (byte encCode)
    {
        switch (encCode)
        {
            case 1:
                return DES.Create();
            case 2:
                return Aes.Create();
            case 3:
                return TripleDES.Create();
            case 4:
                return Rijndael.Create();
            case 5:
                return RC2.Create();
            case 6:
                return new RandomSymmetricAlgorithm();
            default:
                throw new NotSupportedException(
                    string.Format("Not supported encryption code {0}", 
                        encCode));
        }
    }

    /// <summary>
    /// Copies in 4096-byte chunks until Read returns zero or less. It neither rewinds nor closes
    /// either stream.
    /// </summary>
    public static void CopyStream(Stream strm, Stream ist)
    {
        var buf = new byte[4096];
        while (true)
        {
            var readbuf = strm.Read(buf, 0, buf.Length);
            if (readbuf <= 0)
                break;
            ist.Write(buf, 0, readbuf);
        }
    }
}
