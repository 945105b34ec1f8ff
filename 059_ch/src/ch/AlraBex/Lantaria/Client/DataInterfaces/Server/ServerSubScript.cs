/*
 * Reads a framed, possibly encrypted and packed stream and returns its content as an in-memory
 * stream, and declares constants and interfaces for server browsing and server management. Decrypt
 * reads a length-prefixed header and a mask, then XORs the header with the mask. From the header
 * it takes flags, an algorithm code and a key. CreateCryptoAlgorithmFromCode turns the code into a
 * SymmetricAlgorithm, which can be XorCryptoAlgorithm. The flags decide whether the rest of the
 * stream is decrypted, unpacked by HiddenResourceStream, both, or copied as it is. The returned
 * stream is always rewound to position 0.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.Connection;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Server;
using ch.AlraBex.Lantaria.Connectivity;

/// <summary>
/// Holds the string constants for the XML form of server data interfaces: a namespace, its prefix,
/// a schema resource name and two element names.
/// </summary>
internal static class XmlServerDataInterfaceConstants
{
	public const string NAMESPACE = "ch.AlraBex.Lantaria.Client.DataInterfaces.Server.Serialization";

	public const string NAMESPACE_PREFIX = "server";

	public const string FILE_NAMESPACE = "ch.AlraBex.Lantaria.Client.DataInterfaces.Server.Serialization.XmlServerDataInterfaces.xsd";

	public const string DISCOVERED_DATA_INTERFACE_ELEMENT_NAME = "DiscoveredServerDataInterface";

	public const string SPECIFIED_DATA_INTERFACE_ELEMENT_NAME = "SpecifiedServerDataInterface";
}

internal class StreamDecryptor
{
	public static Stream Decrypt(Stream input)
	{
		BinaryReader binaryReader = new BinaryReader(input);
		// The header length is a two-byte unsigned prefix, so a header holds at most 65535 bytes.
		// The mask length is one byte, so a mask holds at most 255 bytes.
		int headerLength = binaryReader.ReadUInt16();
		byte[] header = new byte[headerLength];
		binaryReader.Read(header, 0, headerLength);
		int maskLength = binaryReader.ReadByte();
		byte[] mask = new byte[maskLength];
		binaryReader.Read(mask, 0, mask.Length);
		// Header byte i is XORed with mask[i % maskLength]. With a 4-byte mask, byte 5 uses
		// mask[1]. A zero-length mask with a non-empty header divides by zero here.
		for (int i = 0; i < headerLength; i++)
		{
			header[i] ^= mask[i % maskLength];
		}

		byte flags;
		SymmetricAlgorithm symmetricAlgorithm;
		using (BinaryReader headerReader = new BinaryReader(new MemoryStream(header, writable: false)))
		{
			// The leading length-prefixed string is read only to move past it.
			headerReader.ReadString();
			flags = headerReader.ReadByte();
			byte algorithmCode = headerReader.ReadByte();
			byte keyOffset = headerReader.ReadByte();
			int keyLength = headerReader.ReadByte();
			byte[] key = new byte[keyLength];
			headerReader.Read(key, 0, keyLength);
			// Offsets below 64 take the key from the header bytes. Otherwise keyLength bytes are
			// copied from the executing assembly's public key, starting at keyOffset + 12. That
			// needs a signed assembly with enough bytes past that index, or BlockCopy throws.
			if (keyOffset < 64)
			{
				headerReader.Read(key, 0, keyLength);
			}
			else
			{
				byte[] publicKey = Assembly.GetExecutingAssembly().GetName().GetPublicKey();
				if (publicKey == null)
				{
					throw new InvalidOperationException();
				}
				Buffer.BlockCopy(publicKey, keyOffset + 12, key, 0, keyLength);
			}
			symmetricAlgorithm = CreateCryptoAlgorithmFromCode(algorithmCode);
			// The mask also serves as the IV, so its length must fit the algorithm's block size.
			// Setting an IV or Key of illegal length throws.
			symmetricAlgorithm.IV = mask;
			symmetricAlgorithm.Key = key;
		}

		MemoryStream memoryStream = new MemoryStream();
		// If bit 2 of the flags is set, the rest of the stream is decrypted, and bit 1 then also
		// unpacks the decrypted bytes. If bit 2 is clear, flags equal to exactly 1 means the
		// stream is only unpacked. Any other value copies the bytes unchanged.
		if ((flags & 2) != 0)
		{
			using (CryptoStream cryptoStream = new CryptoStream(binaryReader.BaseStream, symmetricAlgorithm.CreateDecryptor(), CryptoStreamMode.Read))
			{
				CopyStream(cryptoStream, memoryStream);
			}
			if ((flags & 1) != 0)
			{
				// Rewinds so Unpack reads the decrypted bytes from their start.
				memoryStream.Position = 0L;
				MemoryStream decompressed = new MemoryStream();
				HiddenResourceStream.Unpack(memoryStream, decompressed);
				memoryStream = decompressed;
			}
		}
		else if (flags == 1)
		{
			HiddenResourceStream.Unpack(binaryReader.BaseStream, memoryStream);
		}
		else
		{
			CopyStream(binaryReader.BaseStream, memoryStream);
		}
		memoryStream.Position = 0L;
		return memoryStream;
	}

	/// <summary>
	/// Maps the header's algorithm code to a new algorithm instance. Any code outside 1 to 6 throws
	/// NotSupportedException.
	/// </summary>
	public static SymmetricAlgorithm CreateCryptoAlgorithmFromCode(byte code)
	{
		switch (code)
		{
		case 6:
			return new XorCryptoAlgorithm();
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
		default:
			throw new NotSupportedException($"Not supported encryption code {code}");
		}
	}

	/// <summary>
	/// Copies in 4096-byte chunks until Read returns 0 or less. Neither stream is rewound or
	/// closed.
	/// </summary>
	public static void CopyStream(Stream source, Stream destination)
	{
		byte[] array = new byte[4096];
		while (true)
		{
			int num = source.Read(array, 0, array.Length);
			if (num <= 0)
			{
				break;
			}
			destination.Write(array, 0, num);
		}
	}
}

internal struct ValuePair
{
	public int First;

	public int Second;
}

/// <summary>
/// A byte-wise XOR transform presented as a 16-byte block algorithm. Both factories return this
/// same object, which works because XOR with the same key byte undoes itself.
/// </summary>
internal sealed class XorCryptoAlgorithm : SymmetricAlgorithm, ICryptoTransform, IDisposable
{
	public XorCryptoAlgorithm()
	{
		// Only 128-bit blocks and keys are legal, so Key and IV must each be 16 bytes.
		LegalBlockSizesValue = new KeySizes[1]
		{
			new KeySizes(128, 128, 0)
		};
		BlockSize = 128;
		LegalKeySizesValue = new KeySizes[1]
		{
			new KeySizes(128, 128, 0)
		};
		KeySize = 128;
	}

	public bool CanReuseTransform => true;

	public bool CanTransformMultipleBlocks => true;

	public int InputBlockSize => 16;

	public int OutputBlockSize => 16;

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
		byte[] array = new byte[16];
		RandomNumberGenerator.Create().GetBytes(array);
		IV = array;
	}

	public override void GenerateKey()
	{
		byte[] array = new byte[16];
		RandomNumberGenerator.Create().GetBytes(array);
		Key = array;
	}

	/// <summary>
	/// Output byte i is input byte i XORed with Key[IV[i % ivLength] % keyLength]. If IV[0] is 20
	/// and the key has 16 bytes, byte 0 uses Key[4]. The index restarts at 0 on every call, so the
	/// pattern repeats for each buffer passed in. The call returns inputCount, since output length
	/// equals input length.
	/// </summary>
	public int TransformBlock(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset)
	{
		int keyLength = Key.Length;
		int ivLength = IV.Length;
		for (int i = 0; i < inputCount; i++)
		{
			int ivByte = IV[i % ivLength];
			outputBuffer[i + outputOffset] = (byte)(inputBuffer[i + inputOffset] ^ Key[ivByte % keyLength]);
		}
		return inputCount;
	}

	/// <summary>
	/// Runs the same transform into a new array of exactly inputCount bytes, so a count of zero
	/// gives an empty array.
	/// </summary>
	public byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount)
	{
		byte[] array = new byte[inputCount];
		TransformBlock(inputBuffer, inputOffset, inputCount, array, 0);
		return array;
	}
}

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Server
{
	/// <summary>
	/// A disposable, enumerable set of server data interfaces that can be looked up and checked by
	/// ServerIdentifier, with events that carry the identifier of an added or removed server.
	/// </summary>
	public interface IServerBrowser : IEnumerable<IServerDataInterface>, IEnumerable, IDisposable
	{
		event EventHandler<IServerBrowser, EventArgs<ServerIdentifier>> ServerAdded;

		event EventHandler<IServerBrowser, EventArgs<ServerIdentifier>> ServerRemoved;

		IServerDataInterface this[ServerIdentifier identifier] { get; }

		int Count { get; }

		bool Contains(ServerIdentifier identifier);

		void StartBrowsing();

		void StopBrowsing();
	}
	/// <summary>
	/// A data interface for one server, exposing its host, endpoints, identifier, instance name,
	/// version and management provider, and raising Updated.
	/// </summary>
	public interface IServerDataInterface : IDataInterface, IMultiConnectedObject<IDataInterface, ISubDataInterface>, IConnectableObject<IDataInterface>, IConnectedObject<IDataInterface>, IDisposable, IEquatable<IServerDataInterface>
	{
		event EventHandler<IServerDataInterface, System.EventArgs> Updated;

		Host Host { get; }

		System.Collections.Generic.IEnumerable<System.Net.EndPoint> EndPoints { get; }

		ServerIdentifier Identifier { get; }

		string InstanceName  { get; }

		string Version  { get; }

		ServerManagement.IServerManagementProvider ServerManagementProvider { get; }

		void Resolve();
	}
}
namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Server.ServerManagement
{
	/// <summary>
	/// Server-side operations: start time, status, start file name, and getters and setters for
	/// reference clock, technical log and time zone settings. It also controls each loaded
	/// component's state and starts or stops delivery of technical log messages through
	/// TechnicalLogMessageReceived.
	/// </summary>
	public interface IServerManagementProvider
	{
		event EventHandler<IServerManagementProvider, TechnicalLogMessageEventArgs> TechnicalLogMessageReceived;

		event EventHandler<IServerManagementProvider, ServerComponentStateChangedEventArgs> ServerComponentStateChanged;

		System.DateTime GetServerStartTime();

		ch.AlraBex.Lantaria.Server.Communication.Common.Data.ServerStatus GetServerStatus();

		string GetStartFileName();

		ch.AlraBex.Lantaria.Settings.ReferenceClockSettings GetReferenceClockSettings();

		void SetReferenceClockSettings(ch.AlraBex.Lantaria.Settings.ReferenceClockSettings referenceClockSettings);

		ch.AlraBex.Lantaria.Configuration.Utils.Settings.TechnicalLogSettings GetTechnicalLogSettings();

		void SetTechnicalLogSettings(ch.AlraBex.Lantaria.Configuration.Utils.Settings.TechnicalLogSettings technicalLogSettings);

		ch.AlraBex.Lantaria.Configuration.Utils.Settings.TimeZoneInfoSettings GetCurrentTimeZoneInfoSettings();

		void SetCurrentTimeZoneInfoSettings(ch.AlraBex.Lantaria.Configuration.Utils.Settings.TimeZoneInfoSettings timeZoneInfoSettings);

		System.Collections.Generic.IEnumerable<ComponentIdentifier> GetLoadedComponents();

		bool CanModifyComponentState(ComponentIdentifier componentIdentifier);

		ComponentState GetComponentState(ComponentIdentifier componentIdentifier);

		void StartComponent(ComponentIdentifier componentIdentifier);

		void StopComponent(ComponentIdentifier componentIdentifier);

		void StartReceiveTechnicalLogMessage();

		void StopReceiveTechnicalLogMessage();
	}
}
