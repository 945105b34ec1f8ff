/*
 * Sorts in descending order by asking y to compare against x.
 */
namespace System;

public class InvertedComparer<T> : Collections.Generic.IComparer<T> where T : IComparable
{
	int Collections.Generic.IComparer<T>.Compare(T x, T y)
	{
		return y.CompareTo(x);
	}
}
