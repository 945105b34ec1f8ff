namespace ch.AlraBex.Lantaria.Client.Plot
{
	/// <summary>
	/// Contains information about the supported export types for Plot documents
	/// </summary>
	public class PlotExportProperties
	{
		/// <summary>
		/// Interpolation is allowed unless a plot type passes false.
		/// </summary>
		public PlotExportProperties()
			: this(true)
		{
		}

		public PlotExportProperties(bool canInterpolate)
		{
			CanInterpolate = canInterpolate;
		}

		public bool CanInterpolate { get; set; }
	}
}
