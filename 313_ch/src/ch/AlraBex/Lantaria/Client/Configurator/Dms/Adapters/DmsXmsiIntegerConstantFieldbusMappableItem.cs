using ch.AlraBex.Lantaria.Client.Configurator.FieldbusBase;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters
{
    /// <summary>
    /// Implements <see cref="IFieldbusMappableItem"/> to wrap a DmsXmsiIntegerConstant
    /// </summary>
    public class DmsXmsiIntegerConstantFieldbusMappableItem : DmsXmsiConstantFieldbusMappableItem
    {

        /// <summary>
        /// Initializes a new instance of the DmsXmsiIntegerConstantFieldbusMappableItem class.
        /// </summary>
        /// <param name="constant">The DmsXmsiIntegerConstant</param>
        public DmsXmsiIntegerConstantFieldbusMappableItem(DmsXmsiIntegerConstant constant) : base(constant)
        {

        }
    }
}
