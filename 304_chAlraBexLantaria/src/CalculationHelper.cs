namespace ch.AlraBex.Lantaria
{
	public static class CalculationHelper
	{
		private const int SignificantDigits = 4;

		private const int DefaultDecimalCount = 2;

		public static int CalculateDecimalCount(double min, double max)
		{
			return CalculateDecimalCount(min, max, 0f);
		}

		public static int CalculateDecimalCount(double min, double max, float maxResolution)
		{
			double span = Math.Abs(max - min);
			if (double.IsNaN(span) || double.IsInfinity(span) || span == 0.0)
			{
				return DefaultDecimalCount;
			}
			int decimalCount = Math.Max(0, SignificantDigits - 1 - (int)Math.Floor(Math.Log10(span)));
			if (maxResolution > 0f && !float.IsInfinity(maxResolution))
			{
				int resolutionDecimalCount = Math.Max(0, -(int)Math.Floor(Math.Log10(maxResolution)));
				decimalCount = Math.Min(decimalCount, resolutionDecimalCount);
			}
			return decimalCount;
		}
	}
}
