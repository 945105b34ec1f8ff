/*
 * Lets an object report whether it may serve as a logical function input.
 */
namespace ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global
{
    public interface ILogicalFunctionInput
    {
        bool IsSupportedForLogicalFunctionInput { get; }
    }
}
