/*
 * Reads a masked header from a stream and returns the rest of the stream as a new in-memory
 * stream, which may be decrypted, unpacked, or both. Decrypt drives this: the header gives flags,
 * an algorithm code and key material, and CreateAlgorithm turns the code into a cipher.
 * XorSymmetricAlgorithm is one of those ciphers, with a fixed 16-byte key. The mask that unmasks
 * the header is also used as the cipher's IV.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// The algorithm is also its own transform, so every encryptor or decryptor it returns is this
/// instance. Because XOR undoes itself, encrypting and decrypting are the same step.
/// </summary>
internal sealed class XorSymmetricAlgorithm
  : SymmetricAlgorithm, ICryptoTransform
{
  private RandomNumberGenerator random;

  public XorSymmetricAlgorithm()
  {
    this.random = RandomNumberGenerator.Create();
    // Block and key sizes are fixed at 128 bits, so the Key and IV setters accept only 16-byte
    // arrays.
    this.LegalBlockSizesValue = new KeySizes[] { new KeySizes(128, 128, 0) };
    this.BlockSize = 128;
    this.LegalKeySizesValue = new KeySizes[] { new KeySizes(128, 128, 0) };
    this.KeySize = 128;
  }

  public override ICryptoTransform CreateEncryptor(byte[] rgbKey, byte[] rgbIV)
  {
    rgbKey.CopyTo(this.Key, 0);
    rgbIV.CopyTo(this.IV, 0);
    return this;
  }

  public override ICryptoTransform CreateDecryptor(byte[] rgbKey, byte[] rgbIV)
  {
    rgbKey.CopyTo(this.Key, 0);
    rgbIV.CopyTo(this.IV, 0);
    return this;
  }

  public override void GenerateIV()
  {
    byte[] buffer = new byte[16];
    this.random.GetBytes(buffer);
    this.IV = buffer;
  }

  public override void GenerateKey()
  {
    byte[] buffer = new byte[16];
    this.random.GetBytes(buffer);
    this.Key = buffer;
  }

  /// <summary>
  /// Output byte i is input byte i XORed with Key[IV[i % IV length] % key length]. For example, if
  /// IV[0] is 200, byte 0 is XORed with Key[200 % 16], which is Key[8]. The index restarts at zero
  /// on every call.
  /// </summary>
  public int TransformBlock(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset)
  {
    int length = IV.Length;
    int keylength = Key.Length;
    int index = 0;
    while (index < inputCount)
    {
      int ivValue = IV[index % length];
      outputBuffer[index + outputOffset] = (byte)(inputBuffer[index + inputOffset] ^ Key[ivValue % keylength]);
      index++;
    }
    return inputCount;
  }

  /// <summary>
  /// The output is exactly inputCount bytes long, with no padding added or removed.
  /// </summary>
  public byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount)
  {
    byte[] outputBuffer = new byte[inputCount];
    TransformBlock(inputBuffer, inputOffset, inputCount, outputBuffer, 0);
    return outputBuffer;
  }

  public bool CanReuseTransform => true;

  public bool CanTransformMultipleBlocks => true;

  public int InputBlockSize => 16;

  public int OutputBlockSize => 16;
}

internal class StreamDecryptor
{
  static StreamDecryptor()
  {
  }

  /// <summary>
  /// The expected layout is a UInt16 header length, the header, a mask-length byte, the mask, and
  /// then the payload.
  /// </summary>
  public static Stream Decrypt(Stream input)
  {
    var reader = new BinaryReader(input);
    var headerLength = reader.ReadUInt16();
    byte[] header = new byte[headerLength];
    reader.Read(header, 0, headerLength);
    int maskLength = reader.ReadByte();
    byte[] mask = new byte[maskLength];
    reader.Read(mask, 0, mask.Length);
    // A zero mask length makes this modulo throw DivideByZeroException whenever the header is not
    // empty.
    for (int i = 0; i < headerLength; i++)
    {
      header[i] = (byte)(header[i] ^ mask[i % maskLength]);
    }
    var flags = (byte)0;
    SymmetricAlgorithm algorithm = null;
    var headerReader = new BinaryReader(new MemoryStream(header, false));
    try
    {
      // A length-prefixed string is read and discarded before the flag, code, key-offset and
      // key-length bytes.
      headerReader.ReadString();
      flags = headerReader.ReadByte();
      var algorithmCode = headerReader.ReadByte();
      var keyOffset = headerReader.ReadByte();
      var keyLength = headerReader.ReadByte();
      var key = new byte[keyLength];
      headerReader.Read(key, 0, keyLength);
      // Offsets of 64 or more copy keyLength bytes from the executing assembly's public key,
      // starting at keyOffset + 12.
      if (keyOffset < 64)
      {
        headerReader.Read(key, 0, keyLength);
      }
      else
      {
        var publicKey = System.Reflection.Assembly.GetExecutingAssembly().GetName().GetPublicKey();
        if (publicKey == null)
        {
          throw new InvalidOperationException();
        }
        Buffer.BlockCopy(publicKey, keyOffset + 12, key, 0, keyLength);
      }
      algorithm = CreateAlgorithm(algorithmCode);
      algorithm.Key = key;
      // The IV setter throws unless the mask length matches the block size of the chosen
      // algorithm.
      algorithm.IV = mask;
    }
    finally
    {
      if (headerReader != null)
      {
        ((IDisposable)headerReader).Dispose();
      }
    }
    var stream = new MemoryStream();
    // Bit 2 of the flags means the payload is encrypted and bit 1 means it is packed. Decryption
    // reads the remainder of the underlying stream directly.
    if ((flags & 2) != 0)
    {
      CryptoStream cryptoStream = new CryptoStream(reader.BaseStream, algorithm.CreateDecryptor(), CryptoStreamMode.Read);
      try
      {
        CopyStream(cryptoStream, stream);
      }
      finally
      {
        if (cryptoStream != null)
        {
          ((IDisposable)cryptoStream).Dispose();
        }
      }
      if ((flags & 1) != 0)
      {
        // The buffer is rewound so that Unpack reads the decrypted bytes from the start.
        stream.Position = 0L;
        MemoryStream unpacked = new MemoryStream();
        HiddenResourceStream.Unpack(stream, unpacked);
        stream = unpacked;
      }
    }
    else
    {
      // Without encryption, only flags exactly equal to 1 cause unpacking.
      if (flags == 1)
      {
        HiddenResourceStream.Unpack(reader.BaseStream, stream);
      }
      else
      {
        CopyStream(reader.BaseStream, stream);
      }
    }
    stream.Position = 0L;
    return stream;
  }

  /// <summary>
  /// Any other code, including 0, throws NotSupportedException.
  /// </summary>
  public static SymmetricAlgorithm CreateAlgorithm(byte code)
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
    throw new NotSupportedException(string.Format("Not supported encryption code {0}", code));
  }

  /// <summary>
  /// Copies 4096-byte chunks until Read returns zero or less.
  /// </summary>
  public static void CopyStream(Stream source, Stream destination)
  {
    byte[] buffer = new byte[0x1000];
    while (true)
    {
      int count = source.Read(buffer, 0, buffer.Length);
      if (count <= 0)
      {
        return;
      }
      destination.Write(buffer, 0, count);
    }
  }
}

internal struct IntPair
{
  public int First;
  public int Second;
}
