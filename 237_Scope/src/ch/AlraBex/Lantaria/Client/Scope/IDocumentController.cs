using ch.AlraBex.Lantaria.Client.DataInterfaces;

namespace ch.AlraBex.Lantaria.Client.Scope
{
    public interface IDocumentController : IDisposable
    {
        event EventHandler<IDocumentController, EventArgs<DateTime>> DataUpdateTimeChanged;

        event EventHandler<IDocumentController, EventArgs<bool>> ConnectionStateChanged;

        bool Started { get; }

        bool SupportsConnectionStateEvent { get; }

        bool SupportsDataUpdateTimeEvent { get; }

        IDataInterface DataInterface { get; }

        string ConnectionStatusText { get; }

        void Start();

        void Stop();
    }
}
