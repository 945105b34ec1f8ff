using System;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
	internal static class ValueExtension
	{
		public static TResult It<T, TResult>(this T value, Func<T, TResult> function)
		{
			return function(value);
		}
	}
}
