using System.Xml.Serialization;
using ch.AlraBex.Lantaria.Common;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;

namespace ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Registers
{
    /// <summary>
    /// This interface represents the dms input register reference a float value.
    /// </summary>
    public interface IDmsFloatCommunicationInterfaceRegister : ICommunicationInterfaceRegister
    {
        /// <summary>
        /// Gets the unit.
        /// </summary>
        /// <value>The unit.</value>
        Unit Unit { get; }
        /// <summary>
        /// Gets the rectifer.
        /// </summary>
        /// <value>The rectifier.</value>
        Rectifier Rectifier { get; }
    }
}
