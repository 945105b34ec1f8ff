namespace ch.AlraBex.Lantaria.Client.Configurator.BasicMath.Documents.ParameterPanes
{
    /// <summary>
    /// Base for the test values passed to the evaluator; the name is what the expression refers to.
    /// </summary>
    internal abstract class NamedVariableValue
    {
        #region Properties

        /// <summary>
        /// Gets the variable name.
        /// </summary>
        public string VariableName { get; set; }

        #endregion Properties

        #region Constructor

        /// <summary>
        /// Creates a instance of <see cref="NamedVariableValue"/>.
        /// </summary>
        public NamedVariableValue(string variableName)
        {
            VariableName = variableName;
        }

        #endregion Constructor
    }
}
