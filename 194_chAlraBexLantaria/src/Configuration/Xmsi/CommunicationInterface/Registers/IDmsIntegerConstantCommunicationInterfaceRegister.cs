using System.Xml.Serialization;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;


namespace ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Registers
{
    /// <summary>
    /// This interface represents a Dms input register defined by a constant.
    /// </summary>
    public interface IDmsIntegerConstantCommunicationInterfaceRegister
    {
        /// <summary>
        /// Gets or sets the constant used as the input value.
        /// </summary>
        /// <value>The constant.</value>
        DmsXmsiIntegerConstant Constant { get; set; }

    }
}
