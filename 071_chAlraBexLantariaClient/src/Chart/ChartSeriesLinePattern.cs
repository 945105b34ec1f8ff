namespace ch.AlraBex.Lantaria.Client.Chart
{
    /// <summary>
    /// Determines the pattern for the line of a chart series.
    /// </summary>
    public enum ChartSeriesLinePattern
    {
        /// <summary>
        /// The series line will be solid (___________).
        /// </summary>
        Solid,
        /// <summary>
        /// The series line will be dashed (_ _ _ _ _ _ _).
        /// </summary>
        Dash,
        /// <summary>
        /// The series line will be a succession of dashes and dots (_._._._._._._.)
        /// </summary>
        DashDot,

        Dotted = 3
    }
}
