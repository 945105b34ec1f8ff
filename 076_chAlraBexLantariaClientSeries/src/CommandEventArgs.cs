/*
 * Event data holding one command, fixed at construction; null is not rejected.
 */
using System;

namespace ch.AlraBex.Lantaria.Client.Series;

public class CommandEventArgs : EventArgs
{
    public ICommand Command { get; private set; }

    public CommandEventArgs(ICommand command)
    {
        Command = command;
    }
}
