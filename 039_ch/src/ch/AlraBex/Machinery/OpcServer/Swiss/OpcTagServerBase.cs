namespace ch.AlraBex.Machinery.OpcServer.Swiss
{
    using CynoNia.OpcServerRuntime;

    internal interface OpcTagServerBase : ITagServer
    {
    }
}
