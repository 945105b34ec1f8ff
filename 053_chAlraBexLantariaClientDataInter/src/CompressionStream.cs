using System;
using System.IO;
using System.Security.Cryptography;
using System.Reflection;

// Some stream implementations to decompress incoming data.

// worker functions

internal class CompressionStream
{
	/// <summary>
	/// Layout read from the stream: a UInt16 header length, that many header bytes, a one-byte key
	/// length, that many key bytes, then the payload. The result is a MemoryStream rewound to
	/// position 0.
	/// </summary>
	public static Stream Decompress (Stream compressed)
	{
		BinaryReader reader = new BinaryReader (compressed);

		int outlen = reader.ReadUInt16 ();
		byte[] outarr = new byte [outlen];
		reader.Read (outarr, 0, outlen);

		int keylen = reader.ReadByte ();
		byte[] keyarr = new byte [keylen];
		reader.Read (keyarr, 0, keyarr.Length);

		int keypos;
		// Each header byte is XORed with the key cyclically. With keylen 3, byte 4 uses keyarr[1].
		// A zero keylen with a nonzero outlen throws DivideByZeroException.
		for (keypos = 0; keypos < outlen; keypos++)
			outarr [keypos] = (byte) (outarr [keypos] ^ keyarr [keypos % keylen] );

		// now we have the decrypted file in memory

		byte algid = 0;
		SymmetricAlgorithm crypto = null;

		using (BinaryReader fheader = new BinaryReader (new MemoryStream (outarr, false))) {
			string author = fheader.ReadString ();
			algid = fheader.ReadByte ();

			byte flags = fheader.ReadByte ();
			byte offset = fheader.ReadByte ();
			int pklen = fheader.ReadByte ();

			byte[] pkbytes = new byte [pklen];
			fheader.Read (pkbytes, 0, pklen);

			if (offset < 64)
				fheader.Read (pkbytes, 0, pklen); // read the key from the header
			else {
				// take the key from this assembly's public key
				byte [] key = Assembly.GetExecutingAssembly ().GetName ().GetPublicKey ();
				if (key == null)
					throw new InvalidOperationException ();

				// The copy starts 12 bytes past offset in the public key. offset+12+pklen must
				// stay within the key, or BlockCopy throws.
				Buffer.BlockCopy (key, offset+12, pkbytes, 0, pklen);
			}		

			// ignore remainder of header

			crypto = CreateAlgorithm (flags);
			crypto.Key = pkbytes;
			// The bytes after the header also serve as the IV, so their count must be a block size
			// the chosen algorithm accepts.
			crypto.IV = keyarr;
		}

		// now set up the decompression

		MemoryStream compressedOut = new MemoryStream ();

		// Bit 2 means the payload is encrypted, and bit 1 means it is also packed. Exactly 1 means
		// packed only. Anything else is copied raw.
		if ((algid & 2) != 0) {
			using (CryptoStream cryptostream = new CryptoStream (reader.BaseStream, crypto.CreateDecryptor (), CryptoStreamMode.Read)) {
				TransferData (cryptostream, compressedOut);
			}

			// unpack the decrypted data if requested

			if ((algid & 1) != 0) {
				// Rewind so Unpack reads the decrypted bytes from the start.
				compressedOut.Position = 0;
				MemoryStream final = new MemoryStream ();
				HiddenResourceStream.Unpack (compressedOut, final);
				compressedOut = final;
			}
		}
		else if (algid == 1)
			HiddenResourceStream.Unpack (reader.BaseStream, compressedOut);
		else
			TransferData (reader.BaseStream, compressedOut);

		// seek back to start
		compressedOut.Position = 0;
		return compressedOut;
	}

	public static SymmetricAlgorithm CreateAlgorithm (byte code)
	{
		switch (code)
		{
		case 1:
			return DES.Create ();
		case 2:
			return Aes.Create ();
		case 3:
			return TripleDES.Create ();
		case 4:
			return Rijndael.Create ();
		case 5:
			return RC2.Create ();
		case 6:
			return new SymAlgo ();
		default:
			throw new NotSupportedException (string.Format ("Not supported encryption code {0}", code));
		}

	}

	public static void TransferData (Stream input, Stream output)
	{
		byte[] block = new byte[4096];

		// copy the input stream into the output stream
		while (true) {
			int len = input.Read (block, 0, block.Length);
			if (len <= 0)
				break;
			
			output.Write (block, 0, len);
		}
	}
}
