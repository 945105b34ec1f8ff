namespace ch.AlraBex.Lantaria.Client.Series
{
    /// <summary>
    /// Defines an xyz discrete point using three discrete values.
    /// </summary>
    /// <typeparam name="TX">Type of the value associated to the x coordinate of the point.</typeparam>
    /// <typeparam name="TY">Type of the value associated to the y coordinate of the point.</typeparam>
    /// <typeparam name="TZ">Type of the value associated to the z coordinate of the point.</typeparam>
    public struct Point3D<TX, TY, TZ>
    {
        /// <summary>
        /// Value associated to the x coordinate of the point.
        /// </summary>
        public TX XValue;

        /// <summary>
        /// Value associated to the y coordinate of the point.
        /// </summary>
        public TY YValue;

        /// <summary>
        /// Value associated to the z coordinate of the point.
        /// </summary>
        public TZ ZValue;

        /// <summary>
        /// Initializes an instance of the Point3D struct using the provided values.
        /// </summary>
        /// <param name="xValue">Value associated to the x coordinate of the point.</param>
        /// <param name="yValue">Value associated to the y coordinate of the point.</param>
        /// <param name="zValue">Value associated to the z coordinate of the point.</param>
        public Point3D(TX xValue, TY yValue, TZ zValue)
        {
            // Mutable struct with public fields; assigning it copies all three values.
            XValue = xValue;
            YValue = yValue;
            ZValue = zValue;
        }

        public override string ToString()
        {
            // Formats as "(x, y, z)", e.g. (1, 2, 3).
            return $"({XValue}, {YValue}, {ZValue})";
        }
    }
}
