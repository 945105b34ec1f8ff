/*
 * Provides a SymmetricAlgorithm whose encryptor and decryptor are the instance itself, and whose
 * transform XORs each input byte with a key byte chosen through the IV. Both directions apply the
 * same operation, so the same key and IV undo it. Key and block sizes are fixed at 128 bits.
 */
using System;
using System.Security.Cryptography;

internal sealed class XorSymmetricAlgorithm : SymmetricAlgorithm, ICryptoTransform, IDisposable
{
	public XorSymmetricAlgorithm()
	{
		this.LegalBlockSizesValue = new KeySizes[] { new KeySizes(128, 128, 0) };
		this.BlockSize = 128;
		this.LegalKeySizesValue = new KeySizes[] { new KeySizes(128, 128, 0) };
		this.KeySize = 128;
	}
	
	/// <summary>
	/// Returns the instance itself as the transform, the same as CreateDecryptor.
	/// </summary>
	public override ICryptoTransform CreateEncryptor(Byte[] key, Byte[] iv)
	{
		key.CopyTo(this.Key, 0);
		iv.CopyTo(this.IV, 0);
		return this;
	}
	
	public override ICryptoTransform CreateDecryptor(Byte[] key, Byte[] iv)
	{
		key.CopyTo(this.Key, 0);
		iv.CopyTo(this.IV, 0);
		return this;
	}
	
	public override void GenerateIV()
	{
		Byte[] buf = new Byte[16];
		RandomNumberGenerator.Create().GetBytes(buf);
		this.IV = buf;
	}
	
	public override void GenerateKey()
	{
		Byte[] buf = new Byte[16];
		RandomNumberGenerator.Create().GetBytes(buf);
		this.Key = buf;
	}
	
	public int TransformBlock(Byte[] inputBuffer, int inputOffset, int inputCount, Byte[] outputBuffer, int outputOffset)
	{
		int VectorIndex;
		int KeyLength = this.Key.Length;
		int VectorLength = this.IV.Length;
		
		for(int index = 0; index < inputCount; index++) {
			// Output is input XOR Key[IV[i mod IV length] mod key length]; IV byte 20 with a
			// 16-byte key picks key byte 4. The index i restarts at 0 on every call.
			VectorIndex = this.IV[index % VectorLength];
			outputBuffer[index + outputOffset] = (byte)(inputBuffer[index + inputOffset] ^ this.Key[VectorIndex % KeyLength]);
		}
		
		// Every input byte yields one output byte, so the count in equals the count out.
		return inputCount;
	}
	
	public Byte[] TransformFinalBlock(Byte[] inputBuffer, int inputOffset, int inputCount)
	{
		// The final block gets a new array of exactly inputCount bytes, which may be shorter than
		// 16.
		Byte[] buf = new Byte[inputCount];
		this.TransformBlock(inputBuffer, inputOffset, inputCount, buf, 0);
		return buf;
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
