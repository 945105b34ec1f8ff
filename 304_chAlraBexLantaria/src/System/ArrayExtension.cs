namespace System;

public static class ArrayExtension
{
	public static T[] SubArray<T>(this T[] array, int index, int length)
	{
		if (array == null)
		{
			throw new ArgumentNullException(nameof(array));
		}
		T[] result = new T[length];
		Array.Copy(array, index, result, 0, length);
		return result;
	}
}
