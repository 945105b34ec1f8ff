/*
 * Turns a packed input stream into a readable in-memory stream. DecryptStream reads an XOR-masked
 * header block and uses it to choose a cipher through CreateEncryption and to set that cipher's
 * key material. It then decrypts the rest of the input, unpacks it with HiddenResourceStream, or
 * copies it unchanged, using CopyStreamContent for the plain copies. The input must be positioned
 * at the header, and everything after the header is consumed.
 */
using System;
using System.IO;
using System.Numerics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;

/// <summary>
/// Sequential layout keeps First before Second in memory, in declared order.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal struct IntPair
{
    public Int32 First;
    public Int32 Second;
}

internal class ResourceStreamDecryptor
{
    static ResourceStreamDecryptor()
    {
    }
    public static Stream DecryptStream(Stream input)
    {
        var reader = new BinaryReader(input);
        // The masked block length is a 16-bit count, so it is at most 65535 bytes. The key that
        // follows has a one-byte length, so it is at most 255 bytes.
        int payloadLength = reader.ReadUInt16();
        var payload = new byte[payloadLength];
        reader.Read(payload, 0, payloadLength);
        int keyLength = reader.ReadByte();
        var key = new byte[keyLength];
        reader.Read(key, 0, key.Length);
        // Applies the key cyclically. With a 3-byte key, payload byte 4 is XOR-ed with key[1]. A
        // zero key length makes the modulo throw once there is any payload byte.
        for (int i = 0; i < payloadLength; ++i)
        {
            payload[i] ^= key[i % keyLength];
        }
        byte header = 0;
        SymmetricAlgorithm algorithm = null;
        using (var memoryReader = new BinaryReader(new MemoryStream(payload, false)))
        {
            // The leading string is read only to move past it.
            memoryReader.ReadString();
            header = memoryReader.ReadByte();
            var algoCode = memoryReader.ReadByte();
            var anchorValue = memoryReader.ReadByte();
            var ivLength = memoryReader.ReadByte();
            var ivBuffer = new byte[ivLength];
            memoryReader.Read(ivBuffer, 0, ivLength);
            // An anchor of 64 or more takes the key bytes from the assembly's public key, starting
            // at offset anchor + 12. A smaller anchor takes them from the payload instead.
            if (anchorValue >= 64)
            {
                var objArray = Assembly.GetExecutingAssembly().GetName().GetPublicKey();
                if (objArray == null)
                {
                    // The anchored path cannot run without a public key on the executing assembly.
                    throw new InvalidOperationException();
                }
                Buffer.BlockCopy(objArray, anchorValue + 12, ivBuffer, 0, ivLength);
            }
            else
            {
                memoryReader.Read(ivBuffer, 0, ivLength);
            }
            algorithm = CreateEncryption(algoCode);
            algorithm.Key = ivBuffer;
            algorithm.IV = key;
        };
        var memoryStream = new MemoryStream();
        // Bit 0x02 selects decryption. When it is set, bit 0x01 additionally unpacks the decrypted
        // bytes.
        if ((header & 0x02) != 0)
        {
            using (var cryptoStream = new CryptoStream(reader.BaseStream, algorithm.CreateDecryptor(), CryptoStreamMode.Read))
            {
                CopyStreamContent(cryptoStream, memoryStream);
                if ((header & 0x01) != 0)
                {
                    memoryStream.Position = 0;
                    var secondStream = new MemoryStream();
                    HiddenResourceStream.Unpack(memoryStream, secondStream);
                    memoryStream = secondStream;
                }
            }
        }
        else
        {
            // Without decryption, unpacking happens only when the header is exactly 0x01. Any
            // other value, for example 0x05, is copied unchanged.
            if (header == 0x01)
            {
                HiddenResourceStream.Unpack(reader.BaseStream, memoryStream);
            }
            else
            {
                CopyStreamContent(reader.BaseStream, memoryStream);
            }
        }
        // Rewinds so the caller reads the result from its start.
        memoryStream.Position = 0;
        return memoryStream;
    }
    /// <summary>
    /// Maps a one-byte code from 1 to 6 to a new cipher instance. Any other code throws
    /// NotSupportedException.
    /// </summary>
    public static SymmetricAlgorithm CreateEncryption(byte code)
    {
        switch (code)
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
                return new XorSymmetricAlgorithm();
        }
        throw new NotSupportedException($"Not supported encryption code {code}");
    }
    public static void CopyStreamContent(Stream source, Stream destination)
    {
        // Copies in 4096-byte chunks until Read returns zero, which leaves the source at its end.
        for (var buffer = new byte[4096]; ; )
        {
            var result = source.Read(buffer, 0, buffer.Length);
            if (result <= 0)
                break;
            destination.Write(buffer, 0, result);
        }
    }
}
