namespace ch.AlraBex.Lantaria
{
    /// <summary>
    /// Interface to represent a step
    /// </summary>
    public interface IStep
    {
        /// <summary>
        /// Number of the step
        /// </summary>
        int Number { get; }

        /// <summary>
        /// The name of the step
        /// </summary>
        string Name { get; }
    }
}
