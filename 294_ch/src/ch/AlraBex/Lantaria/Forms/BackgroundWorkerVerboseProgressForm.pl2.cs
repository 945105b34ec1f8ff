using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.Forms
{
	public partial class BackgroundWorkerVerboseProgressForm
	{
		public BackgroundWorkerVerboseProgressForm(IBackgroundWorker backgroundWorker, bool autoCloseOnCompletion, bool autoStartBackgroundWorker = false) : this(backgroundWorker, autoStartBackgroundWorker)
		{
			if (autoCloseOnCompletion)
			{
				backgroundWorker.RunWorkerCompleted += OnBackgroundWorkerRunWorkerCompletedAutoClose;
			}
		}

		private void OnBackgroundWorkerRunWorkerCompletedAutoClose(object sender, CompletionProgressChangedEventArgs e)
		{
			((IBackgroundWorker)sender).RunWorkerCompleted -= OnBackgroundWorkerRunWorkerCompletedAutoClose;
			if (string.IsNullOrEmpty(e.ErrorMessage) && !BackgroundWorkerCancelled)
			{
				this.InvokeIfRequired(Close);
			}
		}
	}
}
