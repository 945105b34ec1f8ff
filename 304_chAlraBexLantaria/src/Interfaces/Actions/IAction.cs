/*
 * An action that announces its start, its completion with result arguments and its cancellation,
 * and tells whether it targets the local host.
 */
using System;
using System.ComponentModel;

namespace ch.AlraBex.Lantaria.Interfaces.Actions
{
    public interface IAction
    {
        event EventHandler ActionStarted;
        event EventHandler<ActionCompleteEventArgs> ActionCompleted;
        event CancelEventHandler ActionCanceled;
        bool IsLocalHost { get; }
    }
}
