/*
 * Turns a packed resource stream into a readable memory stream. The input starts with a
 * length-prefixed header that is unmasked by XOR with a mask stored after it. The header gives
 * flags, a cipher code and where the key comes from. CreateAlgorithm maps the cipher code to a
 * SymmetricAlgorithm. The flags then decide whether the rest of the stream is decrypted, unpacked
 * or just copied through CopyStream, and the result is rewound before it is returned.
 */
namespace ch.AlraBex.Lantaria.Vision.Winform.Tools
{
	#region Class - ResourceDecryptor
	internal class ResourceDecryptor
	{
		#region Static Methods - Public
		public static System.IO.Stream Decrypt(System.IO.Stream input)
		{
			System.IO.BinaryReader reader = new System.IO.BinaryReader(input);
			// Input layout in order: ushort header length, header bytes, one byte of mask length,
			// mask bytes, then the payload up to the end of the stream.
			int headerLength = reader.ReadUInt16();
			byte[] header = new byte[headerLength];
			reader.Read(header, 0, header.Length);

			int maskLength = reader.ReadByte();
			byte[] mask = new byte[maskLength];
			reader.Read(mask, 0, mask.Length);

			// Each header byte is XORed with the mask, which repeats: with a 3-byte mask,
			// header[4] uses mask[1]. A zero mask length with a non-empty header throws on the
			// modulo.
			for (int i = 0; i < headerLength; i++)
			{
				header[i] = (byte)(header[i] ^ mask[i % maskLength]);
			}

			byte flags = 0;
			System.Security.Cryptography.SymmetricAlgorithm algorithm = null;
			using (System.IO.BinaryReader headerReader = new System.IO.BinaryReader(
				new System.IO.MemoryStream(header, false)))
			{
				headerReader.ReadString();
				flags = headerReader.ReadByte();
				byte algorithmCode = headerReader.ReadByte();
				byte keyOffset = headerReader.ReadByte();
				byte keyLength = headerReader.ReadByte();
				byte[] key = new byte[keyLength];
				headerReader.Read(key, 0, keyLength);
				// When keyOffset is 64 or more, the key is sliced from the executing assembly's
				// public key instead, so an assembly without one gets an
				// InvalidOperationException.
				if (keyOffset < 64)
				{
					headerReader.Read(key, 0, keyLength);
				}
				else
				{
					byte[] publicKey = System.Reflection.Assembly.GetExecutingAssembly().GetName().GetPublicKey();
					if (publicKey == null)
						throw new System.InvalidOperationException();
					System.Buffer.BlockCopy(publicKey, keyOffset + 12, key, 0, keyLength);
				}

				algorithm = ResourceDecryptor.CreateAlgorithm(algorithmCode);
				// The mask doubles as the IV, so its length must match the cipher's block size or
				// setting it throws.
				algorithm.IV = mask;
				algorithm.Key = key;
			}

			System.IO.MemoryStream output = new System.IO.MemoryStream();
			// Bit 0x02 sends the payload through decryption, and then through Unpack if bit 0x01
			// is also set. Without 0x02, only a flags value of exactly 1 unpacks; anything else is
			// copied as is.
			if ((flags & 0x02) != 0)
			{
				using (System.Security.Cryptography.CryptoStream cryptoStream = new System.Security.Cryptography.CryptoStream(
					reader.BaseStream, algorithm.CreateDecryptor(), System.Security.Cryptography.CryptoStreamMode.Read))
				{
					ResourceDecryptor.CopyStream(cryptoStream, output);
				}
				if ((flags & 0x01) == 0)
				{
					output.Position = 0;
					return output;
				}
				output.Position = 0;
				System.IO.MemoryStream decompressed = new System.IO.MemoryStream();
				HiddenResourceStream.Unpack(output, decompressed);
				output = decompressed;
			}
			else
			{
				if (flags == 1)
				{
					HiddenResourceStream.Unpack(reader.BaseStream, output);
				}
				else
				{
					ResourceDecryptor.CopyStream(reader.BaseStream, output);
				}
			}
			output.Position = 0;

			return output;
		}

		public static System.Security.Cryptography.SymmetricAlgorithm CreateAlgorithm(byte algorithmCode)
		{
			switch (algorithmCode)
			{
				case 1:
				return System.Security.Cryptography.DES.Create();

				case 2:
				return System.Security.Cryptography.Aes.Create();

				case 3:
				return System.Security.Cryptography.TripleDES.Create();

				case 4:
				return System.Security.Cryptography.Rijndael.Create();

				case 5:
				return System.Security.Cryptography.RC2.Create();

				case 6:
				return new XorSymmetricAlgorithm();

				default:
				throw new System.NotSupportedException(string.Format("Not supported encryption code {0}", algorithmCode));
			}
		}

		public static void CopyStream(System.IO.Stream source, System.IO.Stream destination)
		{
			byte[] buffer = new byte[4096];
			while (true)
			{
				int read = source.Read(buffer, 0, buffer.Length);
				if (read <= 0)
					break;
				destination.Write(buffer, 0, read);
			}
		}
		#endregion Static Methods - Public
	}
	#endregion Class - ResourceDecryptor
}
