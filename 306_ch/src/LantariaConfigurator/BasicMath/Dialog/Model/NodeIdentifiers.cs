/*
 * Fixed string keys for dialog model nodes, held as constants so that all code referring to a node
 * uses the same spelling.
 */
namespace LantariaConfigurator.BasicMath.Dialog.Model
{
    internal static class NodeIdentifiers
    {
        public const string MATH_EXPRESSION = "MathExpression";
        /// <summary>
        /// The stored text starts with Output, unlike the constant's name, so code should match on
        /// this constant rather than on a string retyped from the name.
        /// </summary>
        public const string PHYSICAL_QUANTITY = "OutputPhysicalQuantity";
        public const string RECTIFIER = "Rectifier";
        public const string UNIT = "Unit";
        public const string MIN_FULL_DISPLAY_VALUE = "MinFullDisplayValue";
        public const string MAX_FULL_DISPLAY_VALUE = "MaxFullDisplayValue";
        public const string USE_AUTO_USER_ID = "UseAutoUserId";
        public const string AUTO_USER_ID = "AutoUserId";
        public const string CUSTOM_USER_ID = "CustomUserId";
    }
}
