/*
 * Turns a protected input stream into a readable MemoryStream positioned at zero.
 * DecryptDecompress XOR-unmasks a length-prefixed header and reads an option byte, a cipher code
 * and key bytes from it. It then gets the cipher from CreateSymmetricAlgorithm and decrypts and
 * unpacks the rest of the input as the option bits direct. Cipher code 6 selects
 * SymmetricEncryptor, a byte-wise XOR cipher whose Create methods return the instance itself as
 * the transform.
 */
using System;
using System.IO;
using System.Security.Cryptography;

internal sealed class SymmetricEncryptor : SymmetricAlgorithm, ICryptoTransform
{
    public SymmetricEncryptor()
    {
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
        byte[] ivInBytes = new byte[BlockSize / 8];
        RandomNumberGenerator.Create().GetBytes(ivInBytes);
        IV = ivInBytes;
    }

    public override void GenerateKey()
    {
        byte[] keyInBytes = new byte[KeySize / 8];
        RandomNumberGenerator.Create().GetBytes(keyInBytes);
        Key = keyInBytes;
    }

    public int TransformBlock(byte[] inputBuffer, int inputOffset, int inputCount,
                                                      byte[] outputBuffer, int outputOffset)
    {
        int keyLen = Key.Length;
        int ivLen = IV.Length;


        // Each output byte is the input byte XORed with a key byte; the key index is the IV byte
        // at the same position, modulo the key length. For example, IV[3] = 200 with a 16-byte key
        // picks Key[8]. Applying the transform twice restores the input, so encrypting and
        // decrypting are the same operation.
        for (int i = 0; i < inputCount; i++)
        {
            int mask = IV[i % ivLen];
            outputBuffer[i + outputOffset] = (byte)(inputBuffer[i + inputOffset] ^ Key[mask % keyLen]);
        }

        return inputCount;
    }

    public byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount)
    {
        byte[] buf = new byte[inputCount];
        TransformBlock(inputBuffer, inputOffset, inputCount, buf, 0);
        return buf;
    }

    public bool CanReuseTransform => true;

    public bool CanTransformMultipleBlocks => true;

    public int InputBlockSize => 16;

    public int OutputBlockSize => 16;
}

internal struct CipherInfo
{
    public int CipherUintSize;
    public int CipherSeed;
}

class CounterMeasureCryptoStream
{
    public static Stream DecryptDecompress(Stream input)
    {
        BinaryReader br = new BinaryReader(input);

        // The header holds a 16-bit block length, the masked block, a one-byte mask length and the
        // mask itself. The mask is later set as the cipher IV, so its length must suit the chosen
        // cipher's block size.
        int l = br.ReadUInt16();
        byte[] enc_data = new byte[l];
        br.Read(enc_data, 0, l);
        int s = br.ReadByte();
        byte[] iv = new byte[s];
        br.Read(iv, 0, iv.Length);
        for (var i = 0; i < l; i++)
        {
            // With a 4-byte mask, byte 5 is XORed with mask byte 1. A zero-length mask with a
            // non-empty block throws DivideByZeroException.
            enc_data[i] = (byte)(enc_data[i] ^ iv[i % s]);
        }

        byte op = 0;
        SymmetricAlgorithm crypt = null;
        BinaryReader br2 = new BinaryReader (new MemoryStream (enc_data, false));
        try
        {
            br2.ReadString ();
            op = br2.ReadByte ();
            byte encAlg = br2.ReadByte ();
            byte keyoffset = br2.ReadByte ();
            int keyLen = br2.ReadByte ();
            byte[] realkey = new byte[keyLen];
            br2.Read (realkey, 0, keyLen);

            // An offset of 64 or more takes the key from the executing assembly's public key,
            // starting at the offset plus 12. For example, an offset of 64 with a 16-byte key
            // copies bytes 76 to 91.
            if (keyoffset < 64)
                br2.Read (realkey, 0, keyLen);
            else
            {
                var hash = System.Reflection.Assembly.GetExecutingAssembly ().GetName ().GetPublicKey ();
                if (hash == null)
                    throw new InvalidOperationException ();
                System.Buffer.BlockCopy (hash, keyoffset + 12, realkey, 0, keyLen);
            }
            crypt = CreateSymmetricAlgorithm (encAlg);
            crypt.Key = realkey;
            crypt.IV = iv;
        }
        finally
        {
            // The header reader is disposed even when parsing throws, and the exception still
            // propagates.
            br2.Dispose ();
        }

        MemoryStream outstream = new MemoryStream ();
        // When bit 0x02 is clear, the rest of the input is decrypted with the chosen cipher, and
        // bit 0x01 then also unpacks the result.
        if ((op & 0x02) == 0)
        {
            using (CryptoStream cs = new CryptoStream(br.BaseStream, crypt.CreateDecryptor(), CryptoStreamMode.Read))
            {
                CopyStream(cs, outstream);
            }
            if ((op & 0x01) != 0)
            {
                // Decompress too
                var ms1 = new MemoryStream();
                // The stream is rewound so that Unpack reads the decrypted bytes from their start.
                outstream.Position = 0;
                HiddenResourceStream.Unpack(outstream, ms1);
                outstream = ms1;
            }
        }
        else
        {
            if (op == 1)
                HiddenResourceStream.Unpack(br.BaseStream, outstream);
            else
                CopyStream(br.BaseStream, outstream);
        }
        outstream.Position = 0;
        return outstream;
    }

    /// <summary>
    /// Codes 1 to 6 map to the ciphers below, and any other code throws NotSupportedException.
    /// </summary>
    public static SymmetricAlgorithm CreateSymmetricAlgorithm(byte encAlg)
    {
        switch (encAlg)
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
                return new SymmetricEncryptor();
            default:
                throw new NotSupportedException($"Not supported encryption code {encAlg}");
        }
    }

    /// <summary>
    /// Copies in 4096-byte chunks until Read returns zero; neither stream is rewound or flushed.
    /// </summary>
    public static void CopyStream(Stream inStream, Stream outStream)
    {
        byte[] data = new byte[4096];
        for (; ; )
        {
            int len = inStream.Read(data, 0, data.Length);
            if (len <= 0)
                break;
            outStream.Write(data, 0, len);
        }
    }
}
