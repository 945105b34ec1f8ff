using System.Diagnostics;

namespace ch.AlraBex.Lantaria.Client.Vision
{
	internal static class ClassNameExtractor
	{
		public static string Extract()
		{
			return new StackFrame(1, false).GetMethod()?.DeclaringType?.FullName ?? string.Empty;
		}
	}
}
