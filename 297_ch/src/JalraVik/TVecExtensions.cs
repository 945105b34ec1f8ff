using System;
using JalraVik;
using JalraVik.Units;

namespace JalraVik {
    /// <summary>
    /// Extension methods for TVec.
    /// </summary>
    internal static class TVecExtensions {
        /// <summary>
        /// Calculates the maximum value of all elements of two vectors.
        /// Returns also a mask vector indicating the largest values:
        /// mask contains 1.0 for v1 and 0.0 for v2.
        /// </summary>			
        /// <param name="v1">Vector 1.</param>
        /// <param name="v2">Vector 2.</param>
        /// <param name="mask">Mask to highest value.</param>        
        /// <returns>Maximized vector.</returns>
        public static TVec Maximize(this TVec v1, TVec v2, out TVec mask) {
            // Only real vectors are handled, because the loop reads Values element by element.
            if (v1.Complex || v2.Complex) {
                throw new ArgumentException("Complex TVec are not allowed!");
            }
            if (v1.Length != v2.Length) {
                throw new ArgumentException("v1.Length and v2.Length missmatch!");
            }

            // Both lengths are equal here, so cnt bounds both inputs.
            int cnt = v1.Length;

            TVec result;
            // The mask is created fresh, so whatever the caller passed in is replaced.
            MtxVec.CreateIt(out result, out mask);

            double[] arr = new double[cnt];
            double[] mArr = new double[cnt];

            for (int i = 0; i < cnt; i++) {
                // On a tie v2 wins and the mask gets 0.0. For example, (3, 5) against (3, 4) gives
                // result (3, 5) and mask (0.0, 1.0).
                if (v1.Values[i] > v2.Values[i]) {
                    arr[i] = v1.Values[i];
                    mArr[i] = 1.0;
                } else {
                    arr[i] = v2.Values[i];
                    mArr[i] = 0.0;
                }
            }

            result.CopyFromArray(arr);
            mask.CopyFromArray(mArr);

            return result;
        }

        /// <summary>
        /// Combines two vectors element by element with a given mask vector:
        /// where the mask is 1.0 the value of v1 is taken, otherwise the value of v2.
        /// </summary>			
        /// <param name="v1">Vector 1.</param>
        /// <param name="v2">Vector 2.</param>
        /// <param name="mask">Mask for the vecor elements.</param>        
        /// <returns>Maximized vector.</returns>
        public static TVec Maximize(this TVec v1, TVec v2, TVec mask) {
            // The same checks apply as in the overload above. Only v1 and v2 are checked, not the
            // mask.
            if (v1.Complex || v2.Complex) {
                throw new ArgumentException("Complex TVec are not allowed!");
            }
            if (v1.Length != v2.Length) {
                throw new ArgumentException("v1.Length and v2.Length missmatch!");
            }

            int cnt = v1.Length;

            TVec result;
            MtxVec.CreateIt(out result);
            
            double[] arr = new double[cnt];

            for (int i = 0; i < cnt; i++) {
                // Only an exact 1.0 in the mask selects v1. Any other value, such as 0.5, selects
                // v2, so a mask from the overload above reproduces its result.
                arr[i] = mask.Values[i] == 1.0
                    ? v1.Values[i]
                    : v2.Values[i];
            }

            result.CopyFromArray(arr);

            return result;
        }
    }
}
