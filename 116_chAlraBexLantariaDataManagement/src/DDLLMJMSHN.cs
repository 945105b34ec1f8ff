/*
 * Turns a resource stream into a readable MemoryStream. Decrypt reads a header, unmasks it with
 * the IV stored after it, and takes flags, an algorithm code and a key from it. CreateAlgorithm
 * turns the code into a SymmetricAlgorithm, and the rest of the input is copied through it with
 * CopyStream, or handed to HiddenResourceStream.Unpack, depending on the flags.
 * XorSymmetricAlgorithm is one of the selectable algorithms and acts as its own transform.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Collections.Generic;

/// <summary>
/// Each output byte is the input byte XORed with Key[IV[i % IV.Length] % Key.Length], where i
/// counts from zero on every call. Encrypting and decrypting are therefore the same operation,
/// which is why both factory methods return this instance.
/// </summary>
internal sealed class XorSymmetricAlgorithm : SymmetricAlgorithm, ICryptoTransform {

  private RandomNumberGenerator randomGenerator;
  public XorSymmetricAlgorithm()
  {
    randomGenerator = RandomNumberGenerator.Create();
    // The legal sizes are set before BlockSize and KeySize because the base setters check new
    // values against these arrays; 128 bits is the only size allowed.
    LegalBlockSizesValue = new KeySizes[]
    {
      new KeySizes(128, 128, 0)
    }
    ;
    base.BlockSize = 128;
    LegalKeySizesValue = new KeySizes[]
    {
      new KeySizes(128, 128, 0)
    }
    ;
    base.KeySize = 128;
  }

  public override ICryptoTransform CreateEncryptor(byte[] key, byte[]
  iv)
  {
    key.CopyTo(Key, 0);
    iv.CopyTo(IV, 0);
    return this;
  }

  public override ICryptoTransform CreateDecryptor(byte[] key, byte[]
  iv)
  {
    key.CopyTo(Key, 0);
    iv.CopyTo(IV, 0);
    return this;
  }

  public override void GenerateIV()
  {
    // 128 / 8 gives a 16-byte IV.
    byte[] IVBytes = new byte[base.BlockSize/8];
    randomGenerator.GetBytes(IVBytes);
    IV = IVBytes;
  }

  public override void GenerateKey()
  {
    byte[] KeyBytes = new byte[KeySize/8];
    randomGenerator.GetBytes(KeyBytes);
    Key = KeyBytes;
  }

  public int TransformBlock(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset)
  {
    int IVLength = IV.Length;
    int KeyLength = Key.Length;

    for (int i = 0; i < inputCount; i++)
    {
      // For example, if IV[0] is 5 and the key is 16 bytes, input byte 0 is XORed with Key[5].
      int c = IV[i % IVLength];
      outputBuffer[i + outputOffset] = (byte)(inputBuffer[i + inputOffset] ^ Key[c %
      KeyLength]);
    }

    return inputCount;
  }

  public byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount)
  {
    // The result is exactly inputCount bytes long, so a count of zero returns an empty array.
    byte[] DestBytes = new byte[inputCount];
    TransformBlock(inputBuffer, inputOffset, inputCount, DestBytes, 0);
    return DestBytes;
  }

  public bool CanReuseTransform {get{return true;}}
  public bool CanTransformMultipleBlocks {get{return true;}}
  /// <summary>
  /// The 16-byte block sizes match the 128-bit BlockSize fixed in the constructor.
  /// </summary>
  public int InputBlockSize {get{return 16;}}
  public int OutputBlockSize {get{return 16;}}
}

internal class ResourceDecryptor
{
  static ResourceDecryptor()
  {
  }

  /// <summary>
  /// The expected layout is a ushort header length, the header, one IV length byte, the IV, then
  /// the payload up to the end of the stream. An IV length of zero with a non-empty header makes
  /// the modulo below throw DivideByZeroException.
  /// </summary>
  public static Stream Decrypt(Stream input)
  {
    BinaryReader br = new BinaryReader(input);
    ushort paddingLength = br.ReadUInt16();
    byte[] paddingBuf = new byte[paddingLength];
    br.Read(paddingBuf, 0, paddingLength);

    int IVLength = br.ReadByte();
    byte[] IVBuf = new byte[IVLength];
    br.Read(IVBuf, 0, IVLength);

    // The header is unmasked by XORing it cyclically with the IV before it is parsed.
    for (int i = 0; i < paddingLength; i++)
    {
      paddingBuf[i] = (byte)(paddingBuf[i] ^ IVBuf[(i % IVLength)]);
    }

    byte flags = 0;
    SymmetricAlgorithm provider = null;
    using (BinaryReader kr = new BinaryReader(new MemoryStream(paddingBuf, false)))
    {
      // The header starts with a length-prefixed string that is skipped; flags, algorithm code,
      // key offset and key length follow, one byte each.
      kr.ReadString();
      flags = kr.ReadByte();
      byte algCode = kr.ReadByte();
      byte keyOffset = kr.ReadByte();
      byte keyLength = kr.ReadByte();
      byte[] keyBuf = new byte[keyLength];
      kr.Read(keyBuf, 0, keyLength);
      // Below 64 the key comes from the header. Otherwise it is copied from the executing
      // assembly's public key, starting at keyOffset + 12, and an unsigned assembly raises
      // InvalidOperationException.
      if (keyOffset < 64)
      {
        kr.Read(keyBuf, 0, keyLength);
      }
      else
      {
        byte[] publicKey = Assembly.GetExecutingAssembly().GetName().GetPublicKey();
        if (publicKey == null)
        {
          throw new InvalidOperationException();
        }
        Buffer.BlockCopy(publicKey, keyOffset + 12, keyBuf, 0, keyLength);
      }
      // The IV must suit the chosen algorithm's block size, or the IV setter throws.
      provider = CreateAlgorithm(algCode);
      provider.Key = keyBuf;
      provider.IV = IVBuf;
    }

    MemoryStream DecryptedStream = new MemoryStream();
    // Flags 3 decrypt and then unpack, 2 only decrypts, exactly 1 only unpacks, and any other
    // value copies the payload unchanged. Flag bits other than 2 make the check below compare for
    // equality, so 5 copies the payload instead of unpacking it.
    if ((flags & 2) != 0)
    {
      // Disposing the CryptoStream also closes the input stream underneath it.
      using (CryptoStream cs = new CryptoStream(br.BaseStream, provider.CreateDecryptor(), CryptoStreamMode.Read))
      {
        CopyStream(cs, DecryptedStream);
      }
      if ((flags & 1) == 0)
      {
        // Each branch rewinds the result, so callers read it from the start.
        DecryptedStream.Position = 0;
        return DecryptedStream;
      }

      MemoryStream ds = new MemoryStream();
      DecryptedStream.Position = 0;
      HiddenResourceStream.Unpack(DecryptedStream, ds);
      DecryptedStream = ds;
      DecryptedStream.Position = 0;
      return DecryptedStream;
    }

    if (flags == 1)
      HiddenResourceStream.Unpack(br.BaseStream, DecryptedStream);
    else
      CopyStream(br.BaseStream, DecryptedStream);
    DecryptedStream.Position = 0;
    return DecryptedStream;
  }

  /// <summary>
  /// Codes 1 to 6 map to DES, AES, TripleDES, Rijndael, RC2 and the XOR algorithm. Any other code
  /// throws NotSupportedException naming that code.
  /// </summary>
  public static SymmetricAlgorithm CreateAlgorithm(byte algorithmCode)
  {
    switch (algorithmCode)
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
        throw new NotSupportedException(string.Format("Not supported encryption code {0}", algorithmCode));
    }
  }

  /// <summary>
  /// Copies in 4096-byte chunks until Read returns zero. Neither stream is rewound or flushed.
  /// </summary>
  public static void CopyStream(Stream source, Stream destination)
  {
    byte[] rawBuf = new byte[4096];
    while (true)
    {
      int count = source.Read(rawBuf, 0, rawBuf.Length);
      if (count <= 0)
        return;
      destination.Write(rawBuf, 0, count);
    }
  }
}

internal struct IntPair
{
  public int First, Second;
}
