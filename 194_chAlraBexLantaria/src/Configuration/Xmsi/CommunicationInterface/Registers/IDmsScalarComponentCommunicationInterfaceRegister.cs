using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Configuration.Dms;

namespace ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Registers
{
    #region Interfaces

    #region IDmsScalarComponentCommunicationInterfaceRegister

    /// <summary>
    /// This interface represents the dms input register defined as a scalar component.
    /// </summary>
    public  interface IDmsScalarComponentCommunicationInterfaceRegister : IDmsFloatCommunicationInterfaceRegister, IBooleanEntityProvider
    {
        /// <summary>
        /// Gets or sets the scalar component which contains the data access to the register.
        /// </summary>
        IDmsScalarComponent ScalarComponent { get; set; }
    }
    #endregion IDmsScalarComponentCommunicationInterfaceRegister

    #endregion Interfaces
}
