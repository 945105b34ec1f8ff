namespace ch.AlraBex.Lantaria.Client.Configurator.BasicMath.Documents.ParameterPanes
{
    /// <summary>
    /// Real-valued variable used for scalar test values and for quality variables.
    /// </summary>
    internal class AmplitudeVariableValue : NamedVariableValue
    {
        #region Properties

        /// <summary>
        /// Gets the value.
        /// </summary>
        public float Value { get; }

        #endregion Properties

        #region Constructor

        /// <summary>
        /// Creates a instance of <see cref="AmplitudeVariableValue"/>.
        /// </summary>
        public AmplitudeVariableValue(string name, float value) : base(name)
        {
            Value = value;
        }

        #endregion Constructor
    }
}
