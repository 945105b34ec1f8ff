/*
 * Contract for sending a single command item through a data interface.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Items.Commands;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Commands
{
    public interface ICommandsProvider : IProvider
    {
        void Send(ICommandItem commandItem);
    }
}
