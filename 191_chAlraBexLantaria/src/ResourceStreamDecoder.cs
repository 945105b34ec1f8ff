/*
 * Decode reads a length-prefixed header and a salt, unmasks the header by XOR with the repeating
 * salt, and parses flags, an algorithm code and a key from it. The remaining input is decrypted,
 * passed to REAKNATLER.YAAPUUASDJ, or copied as is, and returned as a MemoryStream rewound to
 * position zero.
 */
using System;
using System.Security.Cryptography;
using System.IO;
internal class ResourceStreamDecoder {
	public static Stream Decode(Stream input) {
		BinaryReader reader = new BinaryReader(input);
		int headerLength = reader.ReadUInt16();
		byte[] header = new byte[headerLength];
		reader.Read(header, 0, header.Length);
		int saltLength = reader.ReadByte();
		byte[] salt = new byte[saltLength];
		reader.Read(salt, 0, salt.Length);
		// A zero salt length with a non-empty header makes the modulo throw DivideByZeroException.
		for (int i = 0; i < headerLength; i++)
			header[i] = (byte)(header[i] ^ salt[i % saltLength]);
		byte flags = 0;
		SymmetricAlgorithm algorithm = null;
		using (BinaryReader headerReader = new BinaryReader(new MemoryStream(header, false))) {
			// The leading string is read only to move past it.
			headerReader.ReadString();
			flags = headerReader.ReadByte();
			byte algorithmCode = headerReader.ReadByte();
			byte keyOffset = headerReader.ReadByte();
			byte keyLength = headerReader.ReadByte();
			byte[] key = new byte[keyLength];
			headerReader.Read(key, 0, keyLength);
			// Below 0x40 the key comes from header bytes; otherwise it is copied from the
			// executing assembly's public key starting at keyOffset + 12, and a missing public key
			// throws.
			if (keyOffset < 0x40)
				headerReader.Read(key, 0, keyLength);
			else {
				byte[] publicKey = System.Reflection.Assembly.GetExecutingAssembly().GetName().GetPublicKey();
				if (publicKey == null)
					throw new InvalidOperationException();
				Buffer.BlockCopy(publicKey, keyOffset + 12, key, 0, keyLength);
			}
			algorithm = CreateAlgorithm(algorithmCode);
			algorithm.Key = key;
			// The salt length must match the algorithm's block size in bytes, or the IV setter
			// throws.
			algorithm.IV = salt;
		}
		MemoryStream output = new MemoryStream();
		// Bit 2 decrypts the remainder, and bit 1 then also runs it through REAKNATLER.YAAPUUASDJ;
		// without bit 2 only a flags value of exactly 1 does that, so flags 5 copies the bytes
		// unchanged.
		if ((flags & 2) != 0) {
			using (CryptoStream cryptoStream = new CryptoStream(reader.BaseStream, algorithm.CreateDecryptor(), CryptoStreamMode.Read))
				CopyStream(cryptoStream, output);
			if ((flags & 1) != 0) {
				MemoryStream decompressed;
				output.Position = 0;
				REAKNATLER.YAAPUUASDJ(output, decompressed = new MemoryStream());
				output = decompressed;
			}
		}
		else if (flags == 1)
			REAKNATLER.YAAPUUASDJ(reader.BaseStream, output);
		else
			CopyStream(reader.BaseStream, output);
		output.Position = 0;
		return output;
	}
	/// <summary>
	/// Codes 1 to 6 each map to one algorithm; any other code throws NotSupportedException.
	/// </summary>
	public static SymmetricAlgorithm CreateAlgorithm(byte code) {
		switch (code) {
		case 0x01:
			return DES.Create();
		case 0x02:
			return Aes.Create();
		case 0x03:
			return TripleDES.Create();
		case 0x04:
			return Rijndael.Create();
		case 0x05:
			return RC2.Create();
		case 0x06:
			return new XorCipher();
		default:
			throw new NotSupportedException(string.Format("Not supported encryption code {0}", code));
		}
	}
	public static void CopyStream(Stream source, Stream destination) {
		var buffer = new byte[4096];
		while (true) {
			int read = source.Read(buffer, 0, buffer.Length);
			if (read <= 0)
				break;
			destination.Write(buffer, 0, read);
		}
	}
}
