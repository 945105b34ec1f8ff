using System.Runtime.CompilerServices;

namespace ch.AlraBex.Lantaria
{
	internal static class CryptographicOperations
	{
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
		public static bool FixedTimeEquals(byte[] left, byte[] right)
		{
			if (left == null || right == null || left.Length != right.Length)
			{
				return false;
			}
			int difference = 0;
			for (int i = 0; i < left.Length; i++)
			{
				difference |= left[i] ^ right[i];
			}
			return difference == 0;
		}
	}
}
