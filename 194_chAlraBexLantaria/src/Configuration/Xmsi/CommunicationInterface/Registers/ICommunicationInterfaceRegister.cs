using System.Xml.Serialization;
using ch.AlraBex.Lantaria.Common;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Configuration.Dms;

namespace ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Registers
{
    /// <summary>
    /// This interface represents any register of the Dms Acquisition Module (Dms).
    /// </summary>
    /// <remarks>
    /// An input or output register with different sub-elements.
    /// </remarks>
    public interface ICommunicationInterfaceRegister : IConfigurationNode
    {
        /// <summary>
        /// Gets the IIType_DmsConfigurationItem that is associated with this register.
        /// </summary>
        /// <value>The configuration item.</value>
        /// <remarks>
        /// The configuration item is the element associated with the register. 
        /// E.g. the configution element containing the value to be used.
        /// </remarks>
        object ConfigurationItem { get; }

        /// <summary>
        /// Gets or sets the destination address of the register.
        /// </summary>
        /// <value>The destination address.</value>
        int DestinationAddress { get; set; }
    }
}
