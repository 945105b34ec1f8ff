/*
 * Lists the shapes a logical function element can take, with Unknown as the zero default.
 */
namespace ch.AlraBex.Lantaria.Configurators.Common.Controls.LogicalFunction
{
    public enum LogicalFunctionShape
    {
        Unknown,
        Input,
        InvertedInput,
        Output,
        Not,
        And,
        Nand,
        Or,
        Nor,
        Vote
    }
}
