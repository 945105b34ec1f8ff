using System.Xml.Serialization;
using ch.AlraBex.Lantaria.Configuration.Dms;

namespace ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Registers
{
    /// <summary>
    /// Represents any communication interface register element supporting DmsPhysicalValueConstantEntity
    /// </summary>
    public interface IDmsPhysicalValueConstantEntityCommunicationInterfaceRegister
    {
        /// <summary>
        /// Gets the physical value constant entity.
        /// </summary>
        /// <value>The physical value constant entity.</value>
        DmsPhysicalValueConstantEntity ConstantEntity { get;}
    }

}
