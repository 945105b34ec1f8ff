/// <summary>
/// Turns a packed resource stream into a readable memory stream. Decrypt reads a masked header,
/// unmasks it, builds the cipher named there through CreateAlgorithm, then decrypts, unpacks or
/// copies the rest of the input according to the header's flag byte.
/// </summary>
internal class ResourceDecryptor
{
	public static System.IO.Stream Decrypt(System.IO.Stream input)
	{
		System.IO.BinaryReader reader = new System.IO.BinaryReader(input);
		// The header length is an unsigned 16-bit prefix; the mask length that follows is one
		// byte, so it is at most 255.
		int headerLength = reader.ReadUInt16();
		byte[] header = new byte[headerLength];
		reader.Read(header, 0, headerLength);
		int maskLength = reader.ReadByte();
		byte[] mask = new byte[maskLength];
		reader.Read(mask, 0, mask.Length);
		// Unmasks the header in place, cycling the mask: 5 header bytes with a 2-byte mask use
		// mask indexes 0,1,0,1,0.
		for (int index = 0; index < headerLength; index++)
		{
			header[index] = (byte)(header[index] ^ mask[index % maskLength]);
		}
		byte flags = 0;
		System.Security.Cryptography.SymmetricAlgorithm algorithm = null;
		System.IO.BinaryReader headerReader = new System.IO.BinaryReader(new System.IO.MemoryStream(header, false));
		try
		{
			headerReader.ReadString();
			flags = headerReader.ReadByte();
			byte algorithmCode = headerReader.ReadByte();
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
				byte[] publicKey = System.Reflection.Assembly.GetExecutingAssembly().GetName().GetPublicKey();
				if (publicKey == null)
				{
					throw new System.InvalidOperationException();
				}
				System.Buffer.BlockCopy(publicKey, keyOffset + 12, key, 0, keyLength);
			}
			algorithm = CreateAlgorithm(algorithmCode);
			// The mask bytes double as the IV, so their length must suit the chosen algorithm's
			// block size.
			algorithm.IV = mask;
			algorithm.Key = key;
		}
		finally
		{
			if (headerReader != null)
			{
				((System.IDisposable)headerReader).Dispose();
			}
		}
		System.IO.MemoryStream output = new System.IO.MemoryStream();
		// Bit 2 marks an encrypted body, and bit 1 then also sends the decrypted bytes through
		// Unpack: flags 3 decrypts and unpacks, 2 only decrypts, exactly 1 only unpacks, 0 copies
		// unchanged.
		if ((flags & 2) != 0)
		{
			System.Security.Cryptography.CryptoStream cryptoStream = new System.Security.Cryptography.CryptoStream(reader.BaseStream, algorithm.CreateDecryptor(), System.Security.Cryptography.CryptoStreamMode.Read);
			try
			{
				Copy(cryptoStream, output);
			}
			finally
			{
				if (cryptoStream != null)
				{
					((System.IDisposable)cryptoStream).Dispose();
				}
			}
			if ((flags & 1) != 0)
			{
				// Rewind so Unpack reads the decrypted bytes from the start.
				output.Position = 0;
				System.IO.MemoryStream decompressed = new System.IO.MemoryStream();
				HiddenResourceStream.Unpack(output, decompressed);
				output = decompressed;
			}
		}
		else if (flags == 1)
		{
			HiddenResourceStream.Unpack(reader.BaseStream, output);
		}
		else
		{
			Copy(reader.BaseStream, output);
		}
		// Rewind so the caller reads the result from its first byte.
		output.Position = 0;
		return output;
	}

	public static System.Security.Cryptography.SymmetricAlgorithm CreateAlgorithm(byte code) => code switch
	{
		1 => System.Security.Cryptography.DES.Create(),
		2 => System.Security.Cryptography.Aes.Create(),
		3 => System.Security.Cryptography.TripleDES.Create(),
		4 => System.Security.Cryptography.Rijndael.Create(),
		5 => System.Security.Cryptography.RC2.Create(),
		6 => new XorSymmetricAlgorithm(),
		_ => throw new System.NotSupportedException(string.Format("Not supported encryption code {0}", code)),
	};

	/// <summary>
	/// Copies in 4096-byte chunks until Read returns zero; neither stream is closed or rewound.
	/// </summary>
	public static void Copy(System.IO.Stream source, System.IO.Stream destination)
	{
		byte[] buffer = new byte[4096];
		for (; ; )
		{
			int read = source.Read(buffer, 0, buffer.Length);
			if (read <= 0)
			{
				return;
			}
			destination.Write(buffer, 0, read);
		}
	}
}
