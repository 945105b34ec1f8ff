namespace System;

public static partial class ObjectExtension
{
	public static bool IsNotNull(this object? obj)
	{
		return obj != null;
	}
}
