using System.Collections.Generic;
using System.Drawing;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    /// <summary>
    /// Defines an interface for SeriesControlUI implementations.
    /// </summary>
    public interface ISeriesControlUI
    {
        /// <summary>
        /// Returns the <see cref="IDataSeries"/> sorted by location, type and measurement.
        /// </summary>
        IEnumerable<IDataSeries> SortedSeries { get; }

        /// <summary>
        /// Returns the associated <see cref="BasePlotViewModel"/>.
        /// </summary>
        BasePlotViewModel ViewModel { get; }

        /// <summary>
        /// Returns an image of the associated plot.
        /// </summary>
        /// <returns></returns>
        Image GetImage();

        /// <summary>
        /// Async call of a long running task on the UI thread.
        /// Same behavior as <see cref="ExecutionHelper.ExecuteTask"/> but this gathers the UI threa for you.
        /// </summary>
        /// <param name="control">Any UI control, form is good.</param>
        /// <param name="action">The task to execute.</param>
        /// <param name="logger">Logger, prefer <see cref="Lantaria.Logger"/> but can be any kind.</param>
        /// <param name="taskDescription">A simple description of the task, will be logged.</param>
        /// <param name="disableDuringExecution">
        /// If true, disables the control until the given <paramref name="action"/> is executed. 
        /// Otherwise, the control is not disabled.
        /// </param>
        /// <param name="executionCursor">Specifies the cursor to show during the execution of given <paramref name="action"/>.</param>
        System.Threading.Tasks.Task ExecuteTask(System.Windows.Forms.Control control, System.Action action, Logger logger,
                                 string taskDescription, bool disableDuringExecution = false, System.Windows.Forms.Cursor executionCursor = null);
    }
}
