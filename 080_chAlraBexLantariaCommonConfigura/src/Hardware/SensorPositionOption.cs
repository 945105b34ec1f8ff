using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.Hardware
{
   /// <summary>
   /// Gets or sets the sensor position option.
   /// </summary>
    [Flags]
    public enum SensorPositionOption
    {
        /// <summary>
        /// Flags, so Radial and Axial combine to 3.
        /// </summary>
        None = 0,
        Radial = 1,
        Axial = 2,
        All = Radial | Axial,
        Default = 4,
        InFirstPositionOnly = 8,
        Auto = 16,
        FacingTheTarget = 32
    }

}
