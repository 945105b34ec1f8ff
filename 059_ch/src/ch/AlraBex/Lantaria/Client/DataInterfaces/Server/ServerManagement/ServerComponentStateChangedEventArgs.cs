/*
 * Carries the identifier of a server component and the state it changed to, both fixed at
 * construction, to handlers of a component-state-change event.
 */
using System;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Server.ServerManagement;

public class ServerComponentStateChangedEventArgs : EventArgs
{
    public ComponentIdentifier ComponentIdentifier { get; }

    public ComponentState ComponentState { get; }

    public ServerComponentStateChangedEventArgs(ComponentIdentifier componentIdentifier, ComponentState componentState)
    {
        ComponentIdentifier = componentIdentifier;
        ComponentState = componentState;
    }
}
