/*
 * Turns an input stream into a new in-memory stream holding its payload, decrypted, unpacked or
 * copied as the header flags say. Decrypt unmasks the header with the IV, reads the cipher code
 * and key from it, gets the cipher from CreateAlgorithm, and drains the rest of the input through
 * CopyStream.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;

internal class ResourceDecryptor
{
  public static Stream Decrypt(Stream input)
  {
    var reader = new BinaryReader(input);
    // The input is read in this order: a ushort header length, the header bytes, a one-byte IV
    // length, the IV, then the payload up to the end of the stream.
    var headerLength = reader.ReadUInt16();
    var header = new byte[headerLength];
    reader.Read(header, 0, header.Length);

    var ivLength = reader.ReadByte();
    var iv = new byte[ivLength];
    reader.Read(iv, 0, iv.Length);

    // The IV is repeated across the header for the XOR; with a 16-byte IV, header byte 17 uses IV
    // byte 1.
    for (var index = 0; index < headerLength; index++)
    {
      header[index] = (byte)(header[index] ^ iv[index % ivLength]);
    }

    var flags = default(byte);
    var algorithm = default(SymmetricAlgorithm);
    using (var headerReader = new BinaryReader(new MemoryStream(header, false)))
    {
      headerReader.ReadString();
      flags = headerReader.ReadByte();
      var algorithmCode = headerReader.ReadByte();
      var keyOffset = headerReader.ReadByte();

      var keyLength = headerReader.ReadByte();
      var key = new byte[keyLength];
      headerReader.Read(key, 0, keyLength);
      // Offsets of 0x40 or more take the key from the executing assembly's public key, which
      // throws when the assembly has no public key.
      if (keyOffset < 0x40)
      {
        headerReader.Read(key, 0, keyLength);
      }
      else
      {
        var assemblyPublicKey = Assembly.GetExecutingAssembly().GetName().GetPublicKey();
        if(assemblyPublicKey == null) throw new InvalidOperationException();
        Buffer.BlockCopy(assemblyPublicKey, keyOffset + 12, key, 0, keyLength);
      }

      algorithm = CreateAlgorithm(algorithmCode);
      algorithm.IV = iv;
      algorithm.Key = key;
    }


    var output = new MemoryStream();

    // Flag value 2 marks an encrypted payload, and value 1 then also unpacks the decrypted bytes.
    if ((flags & 2) != 0)
    {
      using (var cryptoStream = new CryptoStream(reader.BaseStream, algorithm.CreateDecryptor(), CryptoStreamMode.Read))
      {
        CopyStream(cryptoStream, output);
      }

      if ((flags & 1) != 0)
      {
        output.Position = 0;
        var decompressed = new MemoryStream();
        HiddenResourceStream.Unpack(output, decompressed);
        output = decompressed;
      }
    }
    else
    {
      if (flags == 1)
      {
        HiddenResourceStream.Unpack(reader.BaseStream, output);
      }
      else
      {
        CopyStream(reader.BaseStream, output);
      }
    }

    // The stream is rewound so the caller reads from the start.
    output.Position = 0;
    return output;
  }
  /// <summary>
  /// Codes 1 to 6 select a cipher, and any other code throws NotSupportedException.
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
        return new CustomSymmetricAlgorithm();

      default:
        throw new NotSupportedException(string.Format("Not supported encryption code {0}", algorithmCode));
    }
  }
  public static void CopyStream(Stream source, Stream destination)
  {
    var buffer = new byte[4096];
    while (true)
    {
      var count = source.Read(buffer, 0, buffer.Length);
      if (count <= 0)
      {
        return;
      }
      destination.Write(buffer, 0, count);
    }
  }
}
