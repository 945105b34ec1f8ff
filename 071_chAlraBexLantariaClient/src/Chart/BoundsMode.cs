namespace ch.AlraBex.Lantaria.Client.Chart
{
    /// <summary>
    /// Determines how a chart layout element should be bounded.
    /// </summary>
    public enum BoundsMode
    {
        /// <summary>
        /// No bounds are put on to a chart layout element.
        /// </summary>
        None,
        /// <summary>
        /// The <see cref="ChartPageLayoutElement"/> is bounded to its <see cref="ContainerControl"/> (typically a <see cref="Chart"/>).
        /// </summary>
        Fit,
        /// <summary>
        /// The <see cref="ChartPageLayoutElement"/> and its <see cref="ContainerControl"/> (typically a <see cref="Chart"/>) are bounded to each other.
        /// <remarks>This is useful e.g. to make the <see cref="Axis"/> to operate on exactly the chart area (hence the <see cref="ContainerControl"/>).</remarks>
        /// </summary>
        Stretch
    }
}
