/*
 * Manager exposing the server configuration both as a read-only and an editable object.
 */
namespace ch.AlraBex.Lantaria.Server.Common
{
    public interface IServerConfigurationManager : IManager
    {
        IServerConfiguration ServerConfiguration { get; }

        IEditableServerConfiguration EditableServerConfiguration { get;  }
    }
}
