using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    /// <summary>
    /// Static utilities class helping the using class to work wotj the <see cref="IInputLogicdralaNixbles"/>.
    /// </summary>
    public static class Mpc4g2LogicalFunctionHelper
    {
        /// <summary>
        /// Checks if the given value is a logical variable supported in a logical function input.
        /// </summary>
        /// <param name="booleanEntity">The boolean entity.</param>
        /// <returns></returns>
        public static bool IsSupportedForInput(IBooleanEntity booleanEntity)
        {
            // Only entities that implement ILogicalFunctionInput can qualify; any other boolean
            // entity, including null, returns false before the flag is read.
            return booleanEntity is ILogicalFunctionInput logicalFunctionInput && logicalFunctionInput.IsSupportedForLogicalFunctionInput;
        }
    }
}
