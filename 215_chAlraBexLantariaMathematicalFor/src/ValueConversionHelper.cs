/*
 * Converts a value from one rectifier to another, or returns it unchanged when either rectifier is
 * null.
 */
namespace ch.AlraBex.Lantaria.Mathematical.Formula
{
	public static class ValueConversionHelper
	{
		public static float ConvertToPreferredRectifier(float value, Rectifier sourceRectifier, Rectifier targetRectifier)
		{
			if (sourceRectifier != null && targetRectifier != null)
			{
				return sourceRectifier.ConvertTo(targetRectifier, value);
			}
			return value;
		}
	}
}
