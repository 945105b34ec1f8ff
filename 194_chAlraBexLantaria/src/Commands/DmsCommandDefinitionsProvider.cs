using System;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Commands;

namespace ch.AlraBex.Lantaria.Commands
{
    /// <summary>
    /// Provider class with constant <see cref="CommandDefinition" />s
    /// for all modules.
    /// </summary>
    public static class DmsCommandDefinitionsProvider
    {
        /// <summary>
        /// The <see cref="CommandDefinition" /> for the trip multiply status.
        /// </summary>
        public static readonly CommandDefinition TripMultiplyStatus =
            new(new Guid("ED39F673-FE96-4d71-955E-212D627236A4"));

        /// <summary>
        /// The <see cref="CommandDefinition" /> for the alarm bypass status.
        /// </summary>
        public static readonly CommandDefinition AlarmBypassStatus =
            new(new Guid("0D4ADE96-294F-414e-8F66-DE5C7E866707"));

        /// <summary>
        /// The <see cref="CommandDefinition" /> for the sensor bypass status.
        /// </summary>
        public static readonly CommandDefinition SensorBypassStatus =
            new(new Guid("E21276E3-4BD7-49a1-B11A-5F3AA4C0B0F6"));

        /// <summary>
        /// The <see cref="CommandDefinition" /> for the alarm reset status.
        /// </summary>
        public static readonly CommandDefinition AlarmResetStatus =
            new(new Guid("74DA10CD-38C7-4885-93B2-FF2BF20B39DC"));
    }
}
