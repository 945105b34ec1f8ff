/*
 * Holds a static logger and receives a Prism container extension in its constructor; the
 * constructor stores nothing and Dispose performs no work.
 */
using System;
using ch.AlraBex.Lantaria.Client.Vision.Services.Communication.Definition;
using Prism.Ioc;
namespace ch.AlraBex.Lantaria.Client.Vision.Services.Communication.Service;
public class VisionCommunicationService : IDisposable
{
    static private readonly Logger _logger = LoggerProvider.GetLogger("Vision.Services.Communication.Grpc");

    public VisionCommunicationService(IContainerExtension container)
    {
    }

    public void Dispose()
    {
    }
}
