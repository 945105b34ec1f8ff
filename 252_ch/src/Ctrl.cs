using System;
using System.IO;
using System.Security.Cryptography;
using System.Reflection;

class MyCtrlUtil {

    static MyCtrlUtil() {
    }

    public static Stream ReadCryptedFile(Stream fileStream) {

        var binaryReader = new BinaryReader(fileStream);

        // The header is a UInt16 length and that many masked bytes, then a one-byte mask length
        // and the mask. The mask is also used as the IV. A zero mask length with a non-empty
        // header throws on the modulo below.
        var length = binaryReader.ReadUInt16();
        var bytes = new byte[length];
        binaryReader.Read(bytes, 0, length);

        var num = binaryReader.ReadByte();
        var array = new byte[num];
        binaryReader.Read(array, 0, array.Length);

        for (int i = 0; i < length; i++) {
            bytes[i] = (byte)(bytes[i] ^ array[i % num]);
        }

        byte b = 0;
        SymmetricAlgorithm symmetricAlgorithm = null;
        var binaryReader2 = new BinaryReader(new MemoryStream(bytes, false));

        try {
            binaryReader2.ReadString();
            // Bit 2 means the payload is encrypted and bit 1 means it is packed. Packed-only must
            // equal exactly 1, so other values without bit 2 are copied as they are.
            b = binaryReader2.ReadByte();
            var algorithmCode = binaryReader2.ReadByte();
            var keyOffset = binaryReader2.ReadByte();
            var keyLength = binaryReader2.ReadByte();
            var key = new byte[keyLength];
            binaryReader2.Read(key, 0, keyLength);
            if (keyOffset < 64) {
                binaryReader2.Read(key, 0, keyLength);
            } else {
                var publicKey = Assembly.GetExecutingAssembly().GetName().GetPublicKey();
                if (publicKey == null) {
                    throw new InvalidOperationException();
                }
                // Key bytes come from the assembly's public key, so an unsigned assembly always
                // fails here.
                Buffer.BlockCopy(publicKey, keyOffset + 12, key, 0, keyLength);
            }
            symmetricAlgorithm = GetSymmetricAlgorithm(algorithmCode);
            symmetricAlgorithm.Key = key;
            symmetricAlgorithm.IV = array;
        }
        finally {
            if (binaryReader2 != null) {
                ((IDisposable)binaryReader2).Dispose();
            }
        }

        var stream = new MemoryStream();
        if ((b & 2) != 0) {
            // The decryptor reads the rest of the input stream directly, so the header must be
            // fully consumed first.
            var cryptoStream = new CryptoStream(binaryReader.BaseStream, symmetricAlgorithm.CreateDecryptor(), CryptoStreamMode.Read);
            try {
                WriteTo(cryptoStream, stream);
            }
            finally {
                if (cryptoStream != null) {
                    ((IDisposable)cryptoStream).Dispose();
                }
            }
            if ((b & 1) != 0) {
                // Decryption comes before unpacking, and the buffer is rewound because writing
                // left it at the end.
                stream.Position = 0L;
                var memoryStream = new MemoryStream();
                HiddenResourceStream.Unpack(stream, memoryStream);
                stream = memoryStream;
            }
        } else if (b == 1) {
            HiddenResourceStream.Unpack(binaryReader.BaseStream, stream);
        } else {
            WriteTo(binaryReader.BaseStream, stream);
        }
        // Rewound so callers read from the start.
        stream.Position = 0L;
        return stream;
    }

    /// <summary>
    /// Codes 1 to 6 are accepted, and any other code throws NotSupportedException.
    /// </summary>
    public static SymmetricAlgorithm GetSymmetricAlgorithm(byte code) {
        switch (code) {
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
                return new MyAes();
            default:
                throw new NotSupportedException(string.Format("Not supported encryption code {0}", code));
        }
    }

    /// <summary>
    /// Copies until Read returns 0 and never rewinds or disposes either stream.
    /// </summary>
    public static void WriteTo(Stream stream, Stream destination) {
        var buffer = new byte[4096];
        for (; ; ) {
            var num = stream.Read(buffer, 0, buffer.Length);
            if (num <= 0) {
                break;
            }
            destination.Write(buffer, 0, num);
        }
    }
}

struct BufferSegment {
    public int Position;
    public int Count;
}
