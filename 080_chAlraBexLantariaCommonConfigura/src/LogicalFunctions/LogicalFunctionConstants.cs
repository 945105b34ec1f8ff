namespace ch.AlraBex.Lantaria.Common.Configuration.LogicalFunctions
{
    /// <summary>
    /// Holds the shape names of the logical function gates.
    /// </summary>
    public class LogicalFunctionConstants
    {
        /// <summary>
        /// Each gate's ShapeName returns one of these, so a changed value changes which shape a
        /// gate is drawn as.
        /// </summary>
        public const string SHAPE_INPUT_NAME = "Input";
        public const string SHAPE_OUTPUT_NAME = "Output";
        public const string SHAPE_AND_NAME = "And";
        public const string SHAPE_OR_NAME = "Or";
        public const string SHAPE_VOTE_NAME = "Vote";
        public const string SHAPE_NOT_NAME = "Not";
    }
}
