// Stand-in for Arction LightningChart: a message the chart reports

namespace Arction.WinForms.Charting
{
	public class ChartMessageInfo
	{
		public ChartMessageInfo(MessageSeverity messageSeverity, Exception internalError)
		{
			MessageSeverity = messageSeverity;
			InternalError = internalError;
		}

		public MessageSeverity MessageSeverity { get; }

		public Exception InternalError { get; }
	}
}
