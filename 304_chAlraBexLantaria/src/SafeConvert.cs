/*
 * Converts loosely typed values, such as database fields, to int, double or bool through Convert,
 * returning 0, 0.0 or false for null, DBNull or any value that Convert rejects with an exception.
 */
using System;
namespace ch.AlraBex.Lantaria {
	public static class SafeConvert {
		public static int ToInt32(object val) {
			if (val == null || val == DBNull.Value)
				return 0;
			else {
				try {
					// Doubles are rounded to the nearest even number, so 2.5 gives 2 and 3.5 gives
					// 4; text such as "abc" throws FormatException and yields 0.
					return Convert.ToInt32(val);
				}
				catch{
					return 0;
				}
			}
		}
		public static double ToDouble(object val) {
			if (val == null || val == DBNull.Value)
				return 0.0;
			else {
				try {
					return Convert.ToDouble(val);
				}
				catch {
					return 0;
				}
			}
		}
		public static bool ToBoolean(object val) {
			if (val == null || val == DBNull.Value)
				return false;
			else {
				try {
					return Convert.ToBoolean(val);
				}
				catch{
					return false;
				}
			}
		}
	}
}
