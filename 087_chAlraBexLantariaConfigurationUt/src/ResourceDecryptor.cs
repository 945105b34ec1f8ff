/*
 * Turns an encoded resource stream into a readable in-memory stream. Decrypt reads a
 * length-prefixed header and an IV, unmasks the header by XOR with the IV, and takes from it the
 * flags, an algorithm code and the key. CreateAlgorithm maps the code to a cipher, and CopyStream
 * moves the payload through decryption and optional unpacking by HiddenResourceStream into a
 * MemoryStream that is rewound before it is returned.
 */
using System.IO;
using System.Reflection;
using System.Security.Cryptography;

#nullable disable
namespace ch.AlraBex.Lantaria.Configuration.Utils
{
  internal class ResourceDecryptor
  {
    public static Stream Decrypt(Stream input)
    {
      BinaryReader reader = new BinaryReader(input);
      // Expected layout: a 16-bit header length, the header bytes, a one-byte IV length, then the
      // IV; everything after that is payload.
      int headerLength = reader.ReadUInt16();
      byte[] header = new byte[headerLength];
      reader.Read(header, 0, headerLength);
      int ivLength = reader.ReadByte();
      byte[] iv = new byte[ivLength];
      reader.Read(iv, 0, iv.Length);
      // Each header byte is XORed with the IV byte at the same position modulo the IV length, so
      // with a 16-byte IV, header byte 17 uses IV byte 1.
      for (int index = 0; index < headerLength; ++index)
        header[index] = (byte) (header[index] ^ (uint) iv[index % ivLength]);
      byte flags = 0;
      SymmetricAlgorithm algorithm = null;
      using (BinaryReader headerReader = new BinaryReader(new MemoryStream(header, false)))
      {
        // The leading string is read only to move past it.
        headerReader.ReadString();
        flags = headerReader.ReadByte();
        byte code = headerReader.ReadByte();
        byte keyOffset = headerReader.ReadByte();
        int keyLength = headerReader.ReadByte();
        byte[] key = new byte[keyLength];
        headerReader.Read(key, 0, keyLength);
        if (keyOffset < 64)
        {
          headerReader.Read(key, 0, keyLength);
        }
        else
        {
          // Otherwise the key bytes are copied from the assembly's public key starting at
          // keyOffset + 12; an assembly with no public key throws here.
          byte[] publicKey = Assembly.GetExecutingAssembly().GetName().GetPublicKey();
          if (publicKey == null)
            throw new System.InvalidOperationException();
          System.Buffer.BlockCopy(publicKey, keyOffset + 12, key, 0, keyLength);
        }
        algorithm = CreateAlgorithm(code);
        algorithm.Key = key;
        algorithm.IV = iv;
      }
      MemoryStream output = new MemoryStream();
      // With bit 2 clear the payload is decrypted, and bit 1 adds unpacking afterwards; with bit 2
      // set the payload is copied as it is.
      if ((flags & 2) == 0)
      {
        using (CryptoStream cryptoStream = new CryptoStream(reader.BaseStream, algorithm.CreateDecryptor(), CryptoStreamMode.Read))
          CopyStream(cryptoStream, output);
        if ((flags & 1) != 0)
        {
          // Rewinds so that Unpack reads the decrypted bytes from the start.
          output.Position = 0L;
          MemoryStream decompressed = new MemoryStream();
          HiddenResourceStream.Unpack(output, decompressed);
          output = decompressed;
        }
      }
      else if (flags == 1)
        HiddenResourceStream.Unpack(reader.BaseStream, output);
      else
        CopyStream(reader.BaseStream, output);
      // Rewinds so that callers read from the first byte.
      output.Position = 0L;
      return output;
    }

    public static SymmetricAlgorithm CreateAlgorithm(byte code)
    {
      // Any code outside 1 to 6 throws NotSupportedException.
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
          return new XorCryptoAlgorithm();
        default:
          throw new System.NotSupportedException($"Not supported encryption code {code}");
      }
    }

    public static void CopyStream(Stream source, Stream destination)
    {
      byte[] buffer = new byte[4096 /*0x1000*/];
      while (true)
      {
        // Copies in 4096-byte chunks until Read returns 0 at the end of the source.
        int count = source.Read(buffer, 0, buffer.Length);
        if (count > 0)
          destination.Write(buffer, 0, count);
        else
          break;
      }
    }
  }
}
