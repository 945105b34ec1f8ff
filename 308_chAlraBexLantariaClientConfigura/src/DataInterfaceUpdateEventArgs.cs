using System.ComponentModel;
using ch.AlraBex.Lantaria.Client.DataInterfaces;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common
{
    /// <summary>
    /// Specifies the event args that are passed when one is about to update a data interface.
    /// </summary>
    public class DataInterfaceUpdateEventArgs : CancelEventArgs
    {
        /// <summary>
        /// The data interface.
        /// </summary>
        public IDataInterface DataInterface { get; private set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dataInterface">The data interface.</param>
        public DataInterfaceUpdateEventArgs(IDataInterface dataInterface)
        {
            // Handlers can set Cancel, inherited from CancelEventArgs, to stop the update.
            DataInterface = dataInterface;
        }
    }
}
