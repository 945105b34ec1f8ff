using System;

namespace ch.AlraBex.Lantaria.Client.Vision
{
	internal static class ObjectExtensions
	{
		public static void IfPresentApply<T>(this T value, Action<T> action) where T : class
		{
			if (value != null)
			{
				action(value);
			}
		}
	}
}
