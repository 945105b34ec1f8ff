namespace System;

public static partial class ObjectExtension
{
	public static TResult DoIfNotNull<TObject, TResult>(this TObject? obj, Func<TObject, TResult> job) where TObject : class
	{
		return obj != null ? job(obj) : default;
	}
}
