using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Registers;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
    /// <summary>
    /// Float register contract; it repeats the fieldbus and engineering bounds of the integer
    /// contract so both register kinds scale the same way.
    /// </summary>
    public interface IDmsFloatFieldbusRegister : IDmsFloatCommunicationInterfaceRegister, IFieldbusRegister
    {
        /// <summary>Gets the unit.</summary>
        Unit DefaultUnit { get; }

        /// <summary>Gets the byte size.</summary>
        int ByteSize { get; }

        /// <summary>
        /// Gets or sets the minimum fieldbus value
        /// </summary>
        decimal? MinFieldbusValue { get; set; }

        /// <summary>
        /// Gets or sets the maximum fieldbus value
        /// </summary>
        decimal? MaxFieldbusValue { get; set; }

        /// <summary>
        /// Gets or sets the minimum engineering value
        /// </summary>
        float? MinEngValue { get; set; }

        /// <summary>
        /// Gets or sets the maximum engineering value
        /// </summary>
        float? MaxEngValue { get; set; }

        /// <summary>
        /// Gets the scaling offset
        /// </summary>
        double? ScalingOffset { get; }

        /// <summary>
        /// Gets the scaling factor (*1*10^DecimalPlaces)
        /// </summary>
        double? ScalingFactor { get; }
    }
}
