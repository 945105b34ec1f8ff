using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
    /// <summary>
    /// Integer register contract whose raw fieldbus range and engineering range are kept side by
    /// side for scaling.
    /// </summary>
    public interface IDmsIntegerFieldbusRegister : IFieldbusRegister
    {
         /// <summary>
         /// Width of the register value in bytes.
         /// </summary>
         int ByteSize { get; }

         /// <summary>
         /// Min the fieldbus value.
         /// </summary>
         decimal? MinFieldbusValue { get; set; }

         /// <summary>
         /// Max the fieldbus value.
         /// </summary>
         decimal? MaxFieldbusValue { get; set; }

         /// <summary>
         /// Engineering-unit lower bound paired with MinFieldbusValue; null when not set.
         /// </summary>
         float? MinEngValue { get; set; }

         /// <summary>
         /// Engineering-unit upper bound paired with MaxFieldbusValue; null when not set.
         /// </summary>
         float? MaxEngValue { get; set; }

         /// <summary>
         /// Offset applied when converting between fieldbus and engineering values; null when no
         /// scaling applies.
         /// </summary>
         double? ScalingOffset { get; }

         /// <summary>
         /// Gets the scaling factor (*1*10^DecimalPlaces)
         /// </summary>
         double? ScalingFactor { get; }
    }
}
