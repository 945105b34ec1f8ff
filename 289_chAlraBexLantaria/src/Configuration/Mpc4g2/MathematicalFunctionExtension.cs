/*
 * Maps each MathematicalFunction value to its localized function-format text from the common
 * mathematical-function resource package. Because it is an extension method, callers write
 * function.GetFunctionFormat().
 */
using MathematicalFunctionTexts = ch.AlraBex.Lantaria.Localization.Packages.Common.MathematicalFunction;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2;

/// <summary>
///     Predefined Mathematical function for dual processing block.
/// </summary>
public static class MathematicalFunctionExtension
{
    #region public methods

    /// <summary>
    ///     Gets the function format.
    /// </summary>
    /// <param name="mathematicalFunction">The Mathematical function.</param>
    /// <returns>The localized function format.</returns>
    public static string GetFunctionFormat(this MathematicalFunction mathematicalFunction)
    {
        // Each named member, Undefined included, has its own resource entry. Any other value, such
        // as an integer cast to the enum that matches no member, throws
        // ArgumentOutOfRangeException with the offending value rather than falling back to a
        // default text.
        return mathematicalFunction switch
        {
            MathematicalFunction.Undefined => MathematicalFunctionTexts.Undefined_FunctionFormat,
            MathematicalFunction.Sum => MathematicalFunctionTexts.Sum_FunctionFormat,
            MathematicalFunction.Substraction => MathematicalFunctionTexts.Substraction_FunctionFormat,
            MathematicalFunction.RmsSum => MathematicalFunctionTexts.RmsSum_FunctionFormat,
            MathematicalFunction.RmsSubstraction => MathematicalFunctionTexts.RmsSubstraction_FunctionFormat,
            MathematicalFunction.Min => MathematicalFunctionTexts.Min_FunctionFormat,
            MathematicalFunction.Max => MathematicalFunctionTexts.Max_FunctionFormat,
            _ => throw new ArgumentOutOfRangeException(nameof(mathematicalFunction), mathematicalFunction, null),
        };
    }

    #endregion
}
