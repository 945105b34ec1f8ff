/*
 * A SymmetricAlgorithm that is also its own transform: both the encryptor and the decryptor return
 * this same object. Each output byte is the input byte XORed with a key byte that the IV chooses,
 * so encrypting and decrypting are the same operation.
 */
using System.Security.Cryptography;

#nullable disable
namespace ch.AlraBex.Lantaria.Configuration.Utils
{
  internal sealed class XorCryptoAlgorithm : SymmetricAlgorithm, ICryptoTransform, System.IDisposable
  {
    /// <summary>
    /// Used only by GenerateIV and GenerateKey to fill 16-byte buffers.
    /// </summary>
    private RandomNumberGenerator random;

    public XorCryptoAlgorithm()
    {
      this.random = RandomNumberGenerator.Create();
      // Block size and key size are both fixed at 128 bits, which is 16 bytes.
      this.LegalBlockSizesValue = new KeySizes[1]
      {
        new KeySizes(128 /*0x80*/, 128 /*0x80*/, 0)
      };
      this.BlockSize = 128 /*0x80*/;
      this.LegalKeySizesValue = new KeySizes[1]
      {
        new KeySizes(128 /*0x80*/, 128 /*0x80*/, 0)
      };
      this.KeySize = 128 /*0x80*/;
    }

    public override ICryptoTransform CreateEncryptor(
      byte[] rgbKey,
      byte[] rgbIV)
    {
      rgbKey.CopyTo(Key, 0);
      rgbIV.CopyTo(IV, 0);
      return this;
    }

    public override ICryptoTransform CreateDecryptor(
      byte[] rgbKey,
      byte[] rgbIV)
    {
      rgbKey.CopyTo(Key, 0);
      rgbIV.CopyTo(IV, 0);
      return this;
    }

    public override void GenerateIV()
    {
      byte[] buffer = new byte[16 /*0x10*/];
      this.random.GetBytes(buffer);
      this.IV = buffer;
    }

    public override void GenerateKey()
    {
      byte[] buffer = new byte[16 /*0x10*/];
      this.random.GetBytes(buffer);
      this.Key = buffer;
    }

    public int TransformBlock(
      byte[] inputBuffer,
      int inputOffset,
      int inputCount,
      byte[] outputBuffer,
      int outputOffset)
    {
      int keyLength = this.Key.Length;
      int ivLength = this.IV.Length;
      for (int index = 0; index < inputCount; ++index)
      {
        // The IV byte at this position selects the key byte; with a 16-byte key, an IV byte of 20
        // picks Key[4]. The position counts from 0 again on every call.
        int num = this.IV[index % ivLength];
        outputBuffer[index + outputOffset] = (byte) (inputBuffer[index + inputOffset] ^ this.Key[num % keyLength]);
      }
      return inputCount;
    }

    public byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount)
    {
      byte[] outputBuffer = new byte[inputCount];
      this.TransformBlock(inputBuffer, inputOffset, inputCount, outputBuffer, 0);
      return outputBuffer;
    }

    /// <summary>
    /// No state is kept between calls, so the transform can be reused and can handle many blocks at
    /// once.
    /// </summary>
    public bool CanReuseTransform => true;

    public bool CanTransformMultipleBlocks => true;

    public int InputBlockSize => 16 /*0x10*/;

    public int OutputBlockSize => 16 /*0x10*/;
  }
}
