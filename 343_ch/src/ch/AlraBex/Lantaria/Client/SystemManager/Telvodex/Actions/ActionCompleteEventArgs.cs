/*
 * Carries an action's outcome to event handlers: a success flag fixed at construction and an
 * optional, settable message.
 */
using System;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Actions;

public class ActionCompleteEventArgs : EventArgs
{
	public bool CompletedSuccessfully { get; private set; }

	public string Message { get; set; }

	public ActionCompleteEventArgs(bool successfully)
	{
		CompletedSuccessfully = successfully;
	}
}
