/*
 * Symmetric algorithm that is its own transform: each byte is XORed with the key byte chosen by
 * the IV byte at the same position, so one pass both encrypts and decrypts. Key and block sizes
 * are fixed at 128 bits.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;
internal sealed class XorCipher : SymmetricAlgorithm, ICryptoTransform {
	RandomNumberGenerator random;
	public XorCipher() {
		random = RandomNumberGenerator.Create();
		LegalBlockSizesValue = new KeySizes[] { new KeySizes(128, 128, 0) };
		BlockSize = 128;
		LegalKeySizesValue = new KeySizes[] { new KeySizes(128, 128, 0) };
		KeySize = 128;
	}
	public override ICryptoTransform CreateEncryptor(byte[] rgbKey, byte[] rgbIV) {
		rgbKey.CopyTo(Key, 0);
		rgbIV.CopyTo(IV, 0);
		return this;
	}
	/// <summary>
	/// Returns the same instance as for encryption because XOR undoes itself.
	/// </summary>
	public override ICryptoTransform CreateDecryptor(byte[] rgbKey, byte[] rgbIV) {
		rgbKey.CopyTo(Key, 0);
		rgbIV.CopyTo(IV, 0);
		return this;
	}
	public override void GenerateIV() {
		byte[] bytes = new byte[16];
		random.GetBytes(bytes);
		IV = bytes;
	}
	public override void GenerateKey() {
		byte[] bytes = new byte[16];
		random.GetBytes(bytes);
		Key = bytes;
	}
	/// <summary>
	/// With IV[i % 16] = 200 and a 16-byte key, Key[8] is used. The index i restarts at zero on
	/// each call, which keeps the pattern aligned while calls carry whole 16-byte blocks.
	/// </summary>
	public int TransformBlock(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset) {
		int keyLength = Key.Length;
		int ivLength = IV.Length;
		int i, ivByte;
		for (i = 0; i < inputCount; i++) {
			ivByte = IV[i % ivLength];
			outputBuffer[i + outputOffset] = (byte)(inputBuffer[i + inputOffset] ^ Key[ivByte % keyLength]);
		}
		return inputCount;
	}
	/// <summary>
	/// Handles any length without padding, so the output is exactly as long as the input.
	/// </summary>
	public byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount) {
		byte[] outputBuffer = new byte[inputCount];
		TransformBlock(inputBuffer, inputOffset, inputCount, outputBuffer, 0);
		return outputBuffer;
	}
	public bool CanReuseTransform {
		get {
			return true;
		}
	}
	public bool CanTransformMultipleBlocks {
		get {
			return true;
		}
	}
	public int InputBlockSize {
		get {
			return 16;
		}
	}
	public int OutputBlockSize {
		get {
			return 16;
		}
	}
}
