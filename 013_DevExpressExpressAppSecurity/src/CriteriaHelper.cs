/*
 * Combines criteria strings and treats two markers specially. DefaultCriteria is an identity for
 * both Or and And; FalseCriteria is dropped by Or and absorbs And.
 */
using DevExpress.Data.Filtering;
using DevExpress.ExpressApp.Filtering;

namespace DevExpress.ExpressApp.Security {
    public static class CriteriaHelper {
        public const string FalseCriteria = "1 = 0";
        public const string DefaultCriteria = "default";
        /// <summary>
        /// Each operand is parenthesized, so Or("A", "B") yields "(A) Or (B)" and nesting keeps its
        /// grouping.
        /// </summary>
        static string ConcatStringWithBinaryOperator(string first, string second, string binaryOperator) {
            return string.Format("({0}) {1} ({2})", first, binaryOperator, second);
        }
        public static string Or(string first, string second) {
            if(first == DefaultCriteria) {
                return second;
            }
            if(second == DefaultCriteria) {
                return first;
            }
            // The checks run in order, so a null or empty operand wins. Or("A", "") returns "",
            // while Or("default", "1 = 0") returns "1 = 0".
            if(first == FalseCriteria || string.IsNullOrEmpty(second)) {
                return second;
            }
            if(second == FalseCriteria || string.IsNullOrEmpty(first)) {
                return first;
            }
            return ConcatStringWithBinaryOperator(first, second, "Or");
        }
        public static string Not(string criteria) {
            if(!string.IsNullOrEmpty(criteria)) {
                return string.Format("Not ({0})", criteria);
            }
            return null;
        }
        public static string And(string first, string second) {
            if(first == DefaultCriteria) {
                return second;
            }
            if(second == DefaultCriteria) {
                return first;
            }
            // Here a null or empty operand is dropped instead. And("A", null) returns "A", and
            // And("1 = 0", "A") returns "1 = 0".
            if(first == FalseCriteria || string.IsNullOrEmpty(second)) {
                return first;
            }
            if(second == FalseCriteria || string.IsNullOrEmpty(first)) {
                return second;
            }
            return ConcatStringWithBinaryOperator(first, second, "And");
        }
    }
}
