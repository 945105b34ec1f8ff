/*
 * Base for GOOSE mapping adapters. It maps the interface's Address onto the register
 * configuration's DestinationAddress and exposes that configuration as a plain object.
 */
using System;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase.Adapters;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase.Adapters.Goose;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Registers;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters.Goose;

public abstract class GooseMappingAdapter : CommunicationInterfaceMappingAdapter, IGooseInterfaceMappingAdapter
{
    public int Address
    {
        get => Configuration.DestinationAddress;
        set => Configuration.DestinationAddress = value;
    }

    public object ConfigurationObject => Configuration;

    /// <summary>
    /// Dead band and time stamp flags are unsupported by default. Both accessors throw
    /// NotSupportedException unless a subclass overrides them.
    /// </summary>
    public virtual bool DefaultDeadBand
    {
        get => throw new NotSupportedException();
        set => throw new NotSupportedException();
    }

    public virtual bool IsTimeStampEnable
    {
        get => throw new NotSupportedException();
        set => throw new NotSupportedException();
    }

    /// <summary>
    /// Both constructors only forward to the base adapter, with or without an existing register.
    /// </summary>
    protected GooseMappingAdapter(IGooseInterfaceAdapter gooseInterface) : base(gooseInterface)
    {
    }

    protected GooseMappingAdapter(IGooseInterfaceAdapter gooseInterface,
        CommunicationInterfaceRegister register) : base(gooseInterface, register)
    {
    }
}
