namespace ch.AlraBex.Lantaria.Client.Series.Interfaces
{
    //----------------------------------------------------------------------------
    using ch.AlraBex.Lantaria.Common.Configuration.Items.States;

    /// <summary>
    /// A dimension whose values are machine states from a state definition.
    /// </summary>
    public interface ISeriesDimensionState : ISeriesDimension
    {
        #region Public Properties

        /// <summary>
        /// gets the number of possible states
        /// </summary>
        int StateValuesCount { get; }

        /// <summary>
        /// gets the definition of states
        /// </summary>
        ILantariaStateDefinition StateDefinition { get; }

        #endregion
    }
}
