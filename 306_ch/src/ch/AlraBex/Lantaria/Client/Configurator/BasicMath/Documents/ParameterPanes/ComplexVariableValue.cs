using System;

namespace ch.AlraBex.Lantaria.Client.Configurator.BasicMath.Documents.ParameterPanes
{
    /// <summary>
    /// Complex test value given in polar form and also stored as Cartesian parts.
    /// </summary>
    internal class ComplexVariableValue : NamedVariableValue
    {
        #region Properties

        /// <summary>
        /// Gets the real part of the value.
        /// </summary>
        public double RealPart { get; }

        /// <summary>
        /// Gets the imaginary part of the value.
        /// </summary>
        public double IrealPart { get; set; }

        /// <summary>
        /// Gets the amplitude.
        /// </summary>
        public float Amplitude { get; }

        /// <summary>
        /// Gets the angle.
        /// </summary>
        public float Angle { get; }

        #endregion Properties

        #region Constructor

        /// <summary>
        /// Creates a instance of <see cref="ComplexVariableValue"/>.
        /// </summary>
        public ComplexVariableValue(string variableName, float amplitude, float angle) : base(variableName)
        {
            Amplitude = amplitude;
            Angle = angle;
            // The angle is taken in radians by Math.Cos and Math.Sin. For example, amplitude 2 and
            // angle 0 give real part 2 and imaginary part 0.
            RealPart = amplitude * Math.Cos(angle);
            IrealPart = amplitude * Math.Sin(angle);
        }

        #endregion Constructor
    }
}
