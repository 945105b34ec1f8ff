using System;
using System.Runtime.CompilerServices;

namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.DataTypes
{
    /// <summary>
    /// These are static readonly fields, not const, so assemblies that use them read the current
    /// value at run time instead of compiling the string in.
    /// </summary>
    public class DimensionDictionary
    {

        /// <summary>Amplitude<br/><br/>
        /// The Amplitude parameter.
        /// </summary>
        public static readonly String Amplitude = "Amplitude";

        /// <summary>Frequency<br/><br/>
        /// The Frequency parameter.
        /// </summary>
        public static readonly String Frequency = "Frequency";

        /// <summary>Phase<br/><br/>
        /// The Phase parameter.
        /// </summary>
        public static readonly String Phase = "Phase";

        /// <summary>X<br/><br/>
        /// The X parameter.
        /// </summary>
        public static readonly String X = "X";

        /// <summary>Y<br/><br/>
        /// The Y parameter.
        /// </summary>
        public static readonly String Y = "Y";
    }
}
