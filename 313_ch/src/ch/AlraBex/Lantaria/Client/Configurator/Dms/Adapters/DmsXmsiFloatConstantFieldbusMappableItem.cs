using ch.AlraBex.Lantaria.Client.Configurator.FieldbusBase;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters
{
    /// <summary>
    /// Implements <see cref="IFieldbusMappableItem"/> to wrap a DmsXmsiFloatConstant
    /// </summary>
    public class DmsXmsiFloatConstantFieldbusMappableItem : DmsXmsiConstantFieldbusMappableItem
    {
        /// <summary>
        /// Initializes a new instance of the DmsXmsiFloatConstantFieldbusMappableItem class.
        /// </summary>
        /// <param name="constant">The DmsXmsiFloatConstant</param>
        public DmsXmsiFloatConstantFieldbusMappableItem(DmsXmsiFloatConstant constant) : base(constant)
        {

        }
    }
}
