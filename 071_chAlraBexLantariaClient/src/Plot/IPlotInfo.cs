namespace ch.AlraBex.Lantaria.Client.Plot
{
    /// <summary>
    /// Plot metadata: title source, scalar dimension name, and whether scalar handling applies.
    /// </summary>
    public interface IPlotInfo
    {
        /// <summary>
        /// This is used for the plot title
        /// </summary>
        string MeasurementName { get; }

        /// <summary>
        /// This is used for scalar plots
        /// </summary>
        string DimensionTypeShortName { get; }

        /// <summary>
        /// Is used while plotting to determine if the plot should be handled as scalar (no intern condition on interval check)
        /// </summary>
        bool IsScalar { get; }
    }
}
