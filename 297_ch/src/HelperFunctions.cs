/*
 * Provides element-wise maxima of two equal-length real vectors as extension methods. The first
 * overload compares each pair of values and records in a mask which vector supplied the result.
 * The second skips the comparison and uses a given mask to choose elements, so a mask from one
 * pair of vectors can be applied to another pair. Both fill plain arrays and copy them into newly
 * created vectors.
 */
using System;
using JalraVik;

static class HelperFunctions
{
    /// <summary>
    /// replaces values of v1 which are lower than v2 by v2
    /// </summary>
    /// <param name="v1">the vector to maximize</param>
    /// <param name="v2">the lower bound vector</param>
    /// <param name="mask">1 where the value of v1 was kept, 0 where it was replaced by v2</param>
    /// <returns>the maximized vector</returns>
    public static JalraVik.TVec Maximize(this JalraVik.TVec v1, JalraVik.TVec v2, out JalraVik.TVec mask)
    {
        if (v1.Complex || v2.Complex)
        {
            throw new ArgumentException("Input has to be a real vector");
        }

        // The loop reads index i from both vectors, so their lengths must match.
        if (v1.Length != v2.Length)
        {
            throw new ArgumentException("Vectors have to be of the same size");
        }

        int n = v1.Length;

        JalraVik.TVec maximizedVector;
        JalraVik.Units.MtxVec.CreateIt(out maximizedVector, out mask);

        double[] maxArray = new double[n];
        double[] maskArray = new double[n];

        for (int i = 0; i < n; i++)
        {
            // Ties go to v2 with mask 0; e.g. v1=[3,2], v2=[1,2] gives [3,2] and mask [1,0].
            if (v1.Values[i] > v2.Values[i])
            {
                maxArray[i] = v1.Values[i];
                maskArray[i] = 1;
            }
            else
            {
                maxArray[i] = v2.Values[i];
                maskArray[i] = 0;
            }
        }

        maximizedVector.CopyFromArray(maxArray);
        mask.CopyFromArray(maskArray);

        return maximizedVector;
    }

    public static JalraVik.TVec Maximize(this JalraVik.TVec v1, JalraVik.TVec v2, JalraVik.TVec mask)
    {
        if (v1.Complex || v2.Complex)
        {
            throw new ArgumentException("Input has to be a real vector");
        }

        if (v1.Length != v2.Length)
        {
            throw new ArgumentException("Vectors have to be of the same size");
        }

        int n = v1.Length;

        JalraVik.TVec maximizedVector;
        JalraVik.Units.MtxVec.CreateIt(out maximizedVector);

        double[] maxArray = new double[n];

        for (int i = 0; i < n; i++)
        {
            // Only an exact 1.0 selects v1; any other value, such as 0.5, selects v2.
            if (mask.Values[i] == 1.0)
                maxArray[i] = v1.Values[i];
            else maxArray[i] = v2.Values[i];
        }

        maximizedVector.CopyFromArray(maxArray);

        return maximizedVector;
    }
}
