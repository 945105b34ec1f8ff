namespace ch.AlraBex.Lantaria.Client.Chart
{
    /// <summary>
    /// Determines how to specify e.g. a Size or OffSet.
    /// </summary>
    public enum GraphicalUnitMode
    {
        /// <summary>
        /// In absolute mode, the unit of the value is in pixels (px).
        /// </summary>
        Absolute,
        /// <summary>
        /// In relative mode, the unit of the value is in percent relative to the dimension of the parent element.
        /// </summary>
        Relative
    }
}
