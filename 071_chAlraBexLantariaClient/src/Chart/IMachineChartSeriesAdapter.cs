using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Chart
{
    /// <summary>
    /// Defines an adapter which handles the <see cref="IMachineStateEntityChartSeriesAdapter"/> together
    /// with the corresponding <see cref="ChartSurface"/>s.
    /// </summary>
    public interface IMachineChartSeriesAdapter : IChartSeriesAdapter
    {
        /// <summary>
        /// Sets the start index for the corresponding <see cref="IMachineStateEntityChartSeriesAdapter"/>.
        /// </summary>
        int StartingLineIndex { set; }

        /// <summary>
        /// Sets how many <see cref="IMachineStateEntityChartSeriesAdapter"/>s are corresponding to this machine.
        /// </summary>
        int LinesCount { set; }

        /// <summary>
        /// Sets the index corresponding to the <see cref="IMachineStateEntityChartSeriesAdapter.LineIndex"/>
        /// of the first <see cref="IMachineStateEntityChartSeriesAdapter"/> corresponding to this <see cref="IMachineChartSeriesAdapter"/>.
        /// </summary>
        int MachineIndex { set; }

        /// <summary>
        /// Set a new machine name.
        /// </summary>
        /// <param name="machineName">Machine name</param>
        void UpdateMachineName(string machineName);
    }
}
