/*
 * Unpacks a stream in stages. Decode reads a header and an IV, and unmasks the header with the IV.
 * From the header it takes a compression byte, an algorithm code and a key. CreateAlgorithm turns
 * the code into a cipher, with XorCipher used for code 6. The rest of the source is then
 * decrypted, decompressed or copied into a MemoryStream, which is rewound before it is returned.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;

namespace ch.AlraBex.Lantaria
{
	// This code is internal and not a supported part of the framework API
	
	internal sealed class XorCipher : SymmetricAlgorithm, ICryptoTransform
	{
		RandomNumberGenerator random;
		
		/// <summary>
		/// Block and key sizes are fixed at 128 bits, the only legal size, so the generated Key and
		/// IV are 16 bytes each.
		/// </summary>
		public XorCipher()
		{
			random = RandomNumberGenerator.Create();

			LegalBlockSizesValue = new KeySizes[] { new KeySizes(128, 128, 0) };
			BlockSize = 128;

			LegalKeySizesValue = new KeySizes[] { new KeySizes(128, 128, 0) };
			KeySize = 128;
		}

		public override ICryptoTransform CreateEncryptor(byte[] rgbKey, byte[] rgbIV)
		{
			rgbKey.CopyTo(Key, 0);
			rgbIV.CopyTo(IV, 0);
			return this;
		}

		public override ICryptoTransform CreateDecryptor(byte[] rgbKey, byte[] rgbIV)
		{
			rgbKey.CopyTo(Key, 0);
			rgbIV.CopyTo(IV, 0);
			return this;
		}

		public override void GenerateIV()
		{
			byte[] data = new byte[16];
			random.GetBytes(data);
			IV = data;
		}

		public override void GenerateKey()
		{
			byte[] ba = new byte[16];
			random.GetBytes(ba);
			Key = ba;
		}

		/// <summary>
		/// Each IV byte, taken mod the key length, picks the key byte that is XORed with the input
		/// byte, and the IV index wraps. Example: if IV[3] is 20 and the key has 16 bytes, byte 3
		/// is XORed with Key[4]. XOR undoes itself, so both factory methods return this same
		/// object.
		/// </summary>
		public int TransformBlock(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset)
		{
			int kl = Key.Length;
			int iv = IV.Length;

			for (int i = 0; i < inputCount; i++)
			{
				var valueToXOr = IV[i % iv];

				outputBuffer[i + outputOffset] = (byte)(inputBuffer[i + inputOffset] ^ Key[valueToXOr % kl]);
			}

			return inputCount;
		}

		/// <summary>
		/// The output has exactly inputCount bytes, so no padding is added or removed.
		/// </summary>
		public byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount)
		{
			byte[] result = new byte[inputCount];
			TransformBlock(inputBuffer, inputOffset, inputCount, result, 0);
			return result;
		}


		public bool CanReuseTransform => true;

		public bool CanTransformMultipleBlocks => true;

		public int InputBlockSize => 16;

		public int OutputBlockSize => 16;
	}

	// This code is internal and not a supported part of the framework API

	internal partial class PortableDataDecoder
	{
		public static Stream Decode(Stream source)
		{
			BinaryReader reader = new BinaryReader(source);

			// Read parameters
			int dataLength = reader.ReadUInt16();
			// The header length is read as a UInt16, so the header holds at most 65535 bytes; an
			// IV length byte and the IV follow it.
			byte[] encryptedData = new byte[dataLength];
			reader.Read(encryptedData, 0, dataLength);
			byte ivLength = reader.ReadByte();
			byte[] IV = new byte[ivLength];

			reader.Read(IV, 0, IV.Length);

			// The IV repeats over the header to unmask it, and later also serves as the cipher IV.
			int j = 0;
			while (j < dataLength)
			{
				encryptedData[j] = (byte)(encryptedData[j] ^ IV[j % ivLength]);
				j++;
			}

			byte compression = 0;
			SymmetricAlgorithm algorithm = null;
			using (BinaryReader uncompressedDataReader = new BinaryReader(new MemoryStream(encryptedData, false)))
			{
				uncompressedDataReader.ReadString();
				compression = uncompressedDataReader.ReadByte();

				byte algorithmCode = uncompressedDataReader.ReadByte();
				byte encryption_V = uncompressedDataReader.ReadByte();
				int encryptionSize = uncompressedDataReader.ReadByte();
				byte[] encryptionKey = new byte[encryptionSize];
				uncompressedDataReader.Read(encryptionKey, 0, encryptionSize);
				// Below 64 the key is read from the header; a missing assembly public key throws.
				if (encryption_V < 64)
				{
					uncompressedDataReader.Read(encryptionKey, 0, encryptionSize);
				}
				else
				{
					// Otherwise the key is taken from the assembly public key, starting at encryption_V + 12
					byte[] publicKey = System.Reflection.Assembly.GetExecutingAssembly().GetName().GetPublicKey();
					if (publicKey == null)
					{
						throw new InvalidOperationException();
					}

					Buffer.BlockCopy(publicKey, encryption_V + 12, encryptionKey, 0, encryptionSize);
				}

				algorithm = CreateAlgorithm(algorithmCode);
				algorithm.Key = encryptionKey;
				algorithm.IV = IV;
			}

			MemoryStream ms = new MemoryStream();
			// With bit 2 set, the rest of the source is decrypted into ms, and if bit 1 is also
			// set the result is decompressed into a new stream. Example: 3 decrypts then
			// decompresses, 1 only decompresses, and 0 copies.
			if ((compression & 2) != 0)
			{
				using (CryptoStream cryptoStream = new CryptoStream(reader.BaseStream, algorithm.CreateDecryptor(), CryptoStreamMode.Read))
					CopyStream(cryptoStream, ms);

				if ((compression & 1) != 0)
				{
					MemoryStream compressedBuffer = new MemoryStream();
					ms.Position = 0;
					Decompress(ms, compressedBuffer);
					ms = compressedBuffer;
				}
			}
			else if (compression == 1)
				Decompress(reader.BaseStream, ms);
			else
				CopyStream(reader.BaseStream, ms);

			ms.Position = 0;
			return ms;
		}

		/// <summary>
		/// Codes 1 to 6 pick an algorithm; any other code throws NotSupportedException.
		/// </summary>
		public static SymmetricAlgorithm CreateAlgorithm(byte algorithmCode)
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
					return new XorCipher();
				default:
					throw new NotSupportedException(string.Format("Not supported encryption code {0}", algorithmCode));
			}
		}

		/// <summary>
		/// Copies in 4096-byte chunks until Read returns zero.
		/// </summary>
		public static void CopyStream(Stream source, Stream destination)
		{
			byte[] buffer = new byte[4096];
			while (true)
			{
				int bytesRead = source.Read(buffer, 0, buffer.Length);
				if (bytesRead <= 0)
					return;
				destination.Write(buffer, 0, bytesRead);
			}
		}
	}

	// This code is internal and not a supported part of the framework API
	
	internal struct PortableDataEntry
	{
		public Int32 First;
		public Int32 Second;
	}
}
