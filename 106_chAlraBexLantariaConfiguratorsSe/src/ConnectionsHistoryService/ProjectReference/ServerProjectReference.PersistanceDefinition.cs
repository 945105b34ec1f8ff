/*
 * Describes how ServerProjectReference is persisted with a single static definition that names the
 * element and maps three properties through getter and setter lambdas. The class's
 * ElementDefinition property returns this definition, and ProjectReference.PersistanceDefinition
 * is passed as its last argument.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ConnectionsHistoryService.ProjectReference
{
partial class ServerProjectReference
{
    #region Fields

    /// <summary>
    /// The factory lambda calls the private parameterless constructor, so the instance starts empty
    /// and only the setter lambdas here can fill it. The definition maps only
    /// ServerDataInterfaceIdentifier, ServerName and ServerId.
    /// </summary>
    public static readonly PersistedElementDefinition<ServerProjectReference>
        PersistanceDefinition =
            new PersistedElementDefinition<ServerProjectReference>(@"ServerProjectReference",
                                                                  new IPropertyDefinition<ServerProjectReference>[]
                                                                  {
                                                                      new ObjectDefinition<ServerProjectReference, IDataInterfaceIdentifier>(@"ServerDataInterfaceIdentifier", n => n.ServerDataInterfaceIdentifier, (n, b) => n.ServerDataInterfaceIdentifier = b, true),
                                                                      new ObjectDefinition<ServerProjectReference, string>(@"ServerName", n => n.ServerName, (n, b) => n.ServerName = b, true),
                                                                      new ObjectDefinition<ServerProjectReference, Guid>(@"ServerId", n => n.ServerId, (n, b) => n.ServerId = b, true),
                                                                  },
                                                                  () => new ServerProjectReference(), (ProjectReference.PersistanceDefinition));

    #endregion Fields
}
}
