/*
 * Extends the scalar-component register contract with Goose-specific dead-band and time-stamp
 * settings, every one of them both readable and writable.
 */
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Registers;

namespace ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Goose.Registers
{
    #region Interfaces

    #region IDmsGooseScalarComponentRegister

    /// <summary>
    /// This interface represents a Goose input register containing scalar value.
    /// </summary>
    public interface IDmsGooseScalarComponentRegister : IDmsScalarComponentCommunicationInterfaceRegister
    {
        /// <summary>
        /// The type is written fully qualified as ch.AlraBex.Lantaria.PhysicalValue.
        /// </summary>
        ch.AlraBex.Lantaria.PhysicalValue DeadBandValue { get; set; }
        /// <summary>
        /// This flag is declared beside DeadBandValue, and the two can be set separately.
        /// </summary>
        bool DefaultDeadBand { get; set; }
        bool IsTimeStampEnable { get; set; }
    }

    #endregion IDmsGooseScalarComponentRegister

    #endregion Interfaces

}
