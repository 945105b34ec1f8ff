namespace ch.AlraBex.Lantaria.Configuration.Utils
{
	public static partial class Serializer
	{
		public static float[] ToSingles(byte[] bytes, int offset)
		{
			if (bytes == null)
			{
				throw new ArgumentNullException(nameof(bytes));
			}
			if (offset < 0 || offset > bytes.Length || (bytes.Length - offset) % 4 != 0)
			{
				throw new ArgumentException("Invalid byte count.", nameof(bytes));
			}
			float[] values = new float[(bytes.Length - offset) / 4];
			for (int i = 0; i < values.Length; i++)
			{
				values[i] = BitConverter.ToSingle(bytes, offset + i * 4);
			}
			return values;
		}

		public static float[] ToSinglesWithStats(byte[] bytes, out float minValue, out int indexOfMinValue, out float maxValue, out int indexOfMaxValue, out double meanValue, out double stdDeviation, int offset)
		{
			float[] values = ToSingles(bytes, offset);
			minValue = float.NaN;
			maxValue = float.NaN;
			indexOfMinValue = -1;
			indexOfMaxValue = -1;
			meanValue = double.NaN;
			stdDeviation = double.NaN;
			if (values.Length == 0)
			{
				return values;
			}
			double sum = 0.0;
			double sumOfSquares = 0.0;
			for (int i = 0; i < values.Length; i++)
			{
				float value = values[i];
				if (indexOfMinValue < 0 || value < minValue)
				{
					minValue = value;
					indexOfMinValue = i;
				}
				if (indexOfMaxValue < 0 || value > maxValue)
				{
					maxValue = value;
					indexOfMaxValue = i;
				}
				sum += value;
				sumOfSquares += (double)value * value;
			}
			meanValue = sum / values.Length;
			stdDeviation = Math.Sqrt(Math.Max(0.0, sumOfSquares / values.Length - meanValue * meanValue));
			return values;
		}

		public static int[] ToIntegers(byte[] bytes)
		{
			if (bytes == null)
			{
				throw new ArgumentNullException(nameof(bytes));
			}
			if (bytes.Length % 4 != 0)
			{
				throw new ArgumentException("Invalid byte count.", nameof(bytes));
			}
			int[] values = new int[bytes.Length / 4];
			for (int i = 0; i < values.Length; i++)
			{
				values[i] = BitConverter.ToInt32(bytes, i * 4);
			}
			return values;
		}
	}
}
