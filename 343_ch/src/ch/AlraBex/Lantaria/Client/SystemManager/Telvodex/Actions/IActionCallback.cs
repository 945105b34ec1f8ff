using System;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Actions
{
	public interface IActionCallback
	{
		void OnActionStarted(object sender, EventArgs e);

		void OnActionComplete(object sender, ActionCompleteEventArgs e);

		void OnStepStarted(object sender, StepEventArgs e);

		void OnStepComplete(object sender, StepEventArgs e);

		void OnProgressInitialized(object sender, ProgressInitEventArgs e);

		void OnProgressUpdated(object sender, ProgressUpdateEventArgs e);
	}
}
