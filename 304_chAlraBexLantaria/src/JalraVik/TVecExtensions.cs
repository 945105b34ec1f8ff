/*
 * Computes the element-wise maximum of two equal-length real vectors. One overload records which
 * input won each element in a mask, and the other reuses such a mask to pick elements.
 */
namespace JalraVik;

using System;

public static class TVecExtensions
{
	public static TVec Maximize(this TVec v1, TVec v2, out TVec mask)
	{
		if (v1.Complex || v2.Complex)
		{
			throw new ArgumentException("Input vectors cannot be complex");
		}
		if (v1.Length != v2.Length)
		{
			throw new ArgumentException("Input vectors must have the same number of elements");
		}

		int n = v1.Length;
		Units.MtxVec.CreateIt(out TVec result, out mask);
		var values = new double[n];
		var maskValues = new double[n];
		for (int i = 0; i < n; i++)
		{
			// Ties go to v2 with mask 0, so v1=[3,1] and v2=[2,1] give [3,1] and mask [1,0].
			if (v1.Values[i] > v2.Values[i])
			{
				values[i] = v1.Values[i];
				maskValues[i] = 1;
			}
			else
			{
				values[i] = v2.Values[i];
				maskValues[i] = 0;
			}
		}
		result.CopyFromArray(values);
		mask.CopyFromArray(maskValues);
		return result;
	}

	public static TVec Maximize(this TVec v1, TVec v2, TVec mask)
	{
		if (v1.Complex || v2.Complex)
		{
			throw new ArgumentException("Input vectors cannot be complex");
		}
		if (v1.Length != v2.Length)
		{
			throw new ArgumentException("Input vectors must have the same number of elements");
		}

		int n = v1.Length;
		Units.MtxVec.CreateIt(out TVec result);
		var values = new double[n];
		for (int i = 0; i < n; i++)
		{
			// Only a mask value of exactly 1 selects v1.
			values[i] = (mask.Values[i] == 1) ? v1.Values[i] : v2.Values[i];
		}
		result.CopyFromArray(values);
		return result;
	}

}
