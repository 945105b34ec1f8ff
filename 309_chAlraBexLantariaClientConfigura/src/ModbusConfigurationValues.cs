/*
 * Reads a framed resource stream and returns its contents as a memory stream positioned at zero.
 * Decode reads a length-prefixed header and XORs it with the IV that follows. From the header it
 * parses a flag byte, an algorithm code and key material, and CreateAlgorithm turns the code into
 * a SymmetricAlgorithm. The rest of the input is then decrypted, unpacked, both, or copied
 * unchanged. XorSymmetricAlgorithm serves code 6, and CopyStream does the buffered copying.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;

/// <summary>
/// Serves as both algorithm and transform: CreateEncryptor and CreateDecryptor return this
/// instance, so encrypting and decrypting are the same XOR pass.
/// </summary>
internal sealed class XorSymmetricAlgorithm : SymmetricAlgorithm, ICryptoTransform, IDisposable
{
    private RandomNumberGenerator random;
    public XorSymmetricAlgorithm()
    {
        random = RandomNumberGenerator.Create();
        // Block and key sizes are fixed at 128 bits, matching the 16-byte buffers from GenerateIV
        // and GenerateKey and the 16-byte block sizes reported below.
        LegalBlockSizesValue = new KeySizes[] { new KeySizes(128, 128, 0) };
        BlockSize = 128;
        LegalKeySizesValue = new KeySizes[] { new KeySizes(128, 128, 0) };
        KeySize = 128;
    }
    public override ICryptoTransform CreateEncryptor(byte[] key, byte[] iv)
    {
        key.CopyTo(Key, 0);
        iv.CopyTo(IV, 0);
        return this;
    }
    public override ICryptoTransform CreateDecryptor(byte[] key, byte[] iv)
    {
        key.CopyTo(Key, 0);
        iv.CopyTo(IV, 0);
        return this;
    }
    public override void GenerateIV()
    {
        byte[] iv = new byte[16];
        random.GetBytes(iv);
        IV = iv;
    }
    public override void GenerateKey()
    {
        byte[] key = new byte[16];
        random.GetBytes(key);
        Key = key;
    }
    public int TransformBlock(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset)
    {
        int iVLen = IV.Length;
        int keyLen = Key.Length;
        for (int i = 0; i < inputCount; i++)
        {
            // The IV picks the key byte: for i = 17 with a 16-byte IV, IV[1] is read; if it is 35
            // and the key has 16 bytes, Key[3] is used. The index i starts from zero on every
            // call.
            int ivv = IV[i % iVLen];
            outputBuffer[i + outputOffset] = (byte)(inputBuffer[i + inputOffset] ^ Key[ivv % keyLen]);
        }
        return inputCount;
    }
    public byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount)
    {
        // The result is exactly inputCount bytes, with no padding added or removed.
        byte[] result = new byte[inputCount];
        TransformBlock(inputBuffer, inputOffset, inputCount, result, 0);
        return result;
    }
    public bool CanReuseTransform { get { return true; } }
    public bool CanTransformMultipleBlocks { get { return true; } }
    public int InputBlockSize { get { return 16; } }
    public int OutputBlockSize { get { return 16; } }
}

internal class ResourceStreamDecoder
{
    public static Stream Decode(Stream input)
    {
        byte flags = 0;
        SymmetricAlgorithm algorithm = null;
        Stream membuf;
        BinaryReader rdr = new BinaryReader(input);
        // The input starts with a 16-bit payload length, then the payload, a one-byte IV length
        // and the IV.
        var payloadLen = rdr.ReadUInt16();
        byte[] payload = new byte[payloadLen];
        rdr.Read(payload, 0, payloadLen);
        var ivLen = rdr.ReadByte();
        byte[] iv = new byte[ivLen];
        rdr.Read(iv, 0, iv.Length);
        // An IV length of zero with a non-empty payload makes i % ivLen throw
        // DivideByZeroException.
        for (int i = 0; i < payloadLen; i++)
        {
            payload[i] = (byte)(payload[i] ^ iv[i % ivLen]);
        }
        byte hasPublicKey = 0;
        byte encCode = 0;
        int keyLen = 0;
        byte[] keyBuf = null;
        using (var br = new BinaryReader(new MemoryStream(payload, false)))
        {
            br.ReadString();
            flags = br.ReadByte();
            encCode = br.ReadByte();
            hasPublicKey = br.ReadByte();
            keyLen = br.ReadByte();
            keyBuf = new byte[keyLen];
            br.Read(keyBuf, 0, keyLen);
            // Below 64, the second Read overwrites keyBuf with the keyLen bytes that follow the
            // first block. Otherwise the key is copied from this assembly's public key starting at
            // hasPublicKey + 12, for example from byte 82 when the value is 70.
            if (hasPublicKey < 64)
            {
                br.Read(keyBuf, 0, keyLen);
            }
            else
            {
                var localPubKey = Assembly.GetExecutingAssembly().GetName().GetPublicKey();
                if (localPubKey == null)
                    throw new InvalidOperationException();
                Buffer.BlockCopy(localPubKey, hasPublicKey + 12, keyBuf, 0, keyLen);
            }
            algorithm = CreateAlgorithm(encCode);
            algorithm.IV = iv;
            algorithm.Key = keyBuf;
        }
        membuf = new MemoryStream();
        // Bit 2 decrypts the remaining input, and bit 1 then unpacks the result. Without bit 2,
        // only a flag of exactly 1 unpacks, so a flag of 5 falls through to a plain copy.
        if ((flags & 2) != 0)
        {
            // Disposing the CryptoStream also closes the underlying input stream.
            using (var cs = new CryptoStream(rdr.BaseStream, algorithm.CreateDecryptor(),
                CryptoStreamMode.Read))
            {
                CopyStream(cs, membuf);
            }
            if ((flags & 1) != 0)
            {
                membuf.Position = 0;
                var unzippedStream = new MemoryStream();
                HiddenResourceStream.Unpack(membuf, unzippedStream);
                membuf = unzippedStream;
            }
        }
        else if (flags == 1)
        {
            HiddenResourceStream.Unpack(rdr.BaseStream, membuf);
        }
        else
        {
            CopyStream(rdr.BaseStream, membuf);
        }
        membuf.Position = 0;
        return membuf;
    }
    public static SymmetricAlgorithm CreateAlgorithm(byte encryptionCode)
    {
        switch (encryptionCode)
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
            default:
                throw new NotSupportedException(string.Format
                    ("Not supported encryption code {0}", encryptionCode));
        }
    }
    public static void CopyStream(Stream source, Stream destination)
    {
        // Copies in 4096-byte chunks until Read returns zero or less, leaving both streams open.
        byte[] buf = new byte[4096];
        while (true)
        {
            int len = source.Read(buf, 0, buf.Length);
            if (len <= 0) break;
            destination.Write(buf, 0, len);
        }
    }
}
