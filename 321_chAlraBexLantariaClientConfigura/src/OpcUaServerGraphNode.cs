/*
 * Wraps an OpcUaServer configuration object as a graph node that exposes its disabled flag, update
 * rate and TCP port as properties, each read and written through lambdas on the wrapped object,
 * and adds one dependency on top of the base class's.
 */
using System;

using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Configuration.OpcUa;

internal class OpcUaServerGraphNode : ConfigurationNodeGraphNode<OpcUaServer>
{
	public const string IS_DISABLED = "IsDisabled";
	public const string UPDATE_RATE = "UpdateRate";
	public const string PORT = "Port";
	public OpcUaServerGraphNode(OpcUaServer opcUaServer) : base(opcUaServer)
	{
	}

	protected override void RegisterProperties()
	{
		// Calling the base first keeps the inherited properties registered alongside these three.
		base.RegisterProperties();
		RegisterProperty(new GenericProperty<OpcUaServer, bool>(this, StringTable.Get(17243), (d) => d.IsDisabled, (d, v) => d.IsDisabled = v));
		RegisterProperty(new GenericProperty<OpcUaServer, TimeSpan>(this, StringTable.Get(17232), (d) => d.UpdateRate, (d, v) => d.UpdateRate = v));
		// The ushort type limits the port to 0–65535.
		RegisterProperty(new GenericProperty<OpcUaServer, ushort>(this, StringTable.Get(17229), (d) => d.TcpPort, (d, v) => d.TcpPort = v));
	}

	protected override void RegisterDependencies()
	{
		base.RegisterDependencies();
		RegisterDependency(StringTable.Get(17216), StringTable.Get(17264));
	}
}
