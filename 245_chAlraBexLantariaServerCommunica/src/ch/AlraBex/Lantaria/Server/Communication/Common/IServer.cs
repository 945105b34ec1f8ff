/*
 * Describes a server that can be published and unpublished, reporting the endpoints and port it
 * uses, and that can be disposed.
 */
using System;
using System.Collections.ObjectModel;
using System.Net;

namespace ch.AlraBex.Lantaria.Server.Communication.Common
{
    public interface IServer : IDisposable
    {
        ObservableCollection<IPEndPoint> UsedEndPoints { get; }

        ushort UsedPort { get; }

        void Publish();

        void Unpublish();
    }
}
