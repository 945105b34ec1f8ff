using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Registers
{
    /// <summary>
    /// Represent contract for any entity providing an IIBooleanEntity which represent a boolean variable in the product.
    /// </summary>
    public interface IBooleanEntityCommunicationInterfaceRegister
    {
        /// <summary>
        /// Boolean variable of the product bound to this register.
        /// </summary>
        IBooleanEntity BooleanEntity { get; set; }
    }
}
