namespace ch.AlraBex.Lantaria.Configuration.Utils
{
	public static partial class Serializer
	{
		public static byte[] ToBytes(int[] values)
		{
			if (values == null)
			{
				throw new ArgumentNullException(nameof(values));
			}
			byte[] bytes = new byte[values.Length * 4];
			Buffer.BlockCopy(values, 0, bytes, 0, bytes.Length);
			return bytes;
		}

		public static byte[] ToBytes(float[] values, int startIndex)
		{
			if (values == null)
			{
				throw new ArgumentNullException(nameof(values));
			}
			if (startIndex < 0 || startIndex > values.Length)
			{
				throw new ArgumentOutOfRangeException(nameof(startIndex));
			}
			byte[] bytes = new byte[(values.Length - startIndex) * 4];
			Buffer.BlockCopy(values, startIndex * 4, bytes, 0, bytes.Length);
			return bytes;
		}
	}
}
