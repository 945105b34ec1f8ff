namespace ch.AlraBex.Lantaria.Units
{
    /// <summary>
    /// An unit expression operator.
    /// </summary>
    internal enum ExpressionOperator
    {
        /// <summary>
        /// Mul through Add take 1 to 4 in declaration order.
        /// </summary>
        Pow = 0,
        Mul,
        Div,
        Sub,
        Add
    }
}
