using ch.AlraBex.Lantaria.Client.Plot.CursorView;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public interface ICursorViewFactory
    {
        /// <summary>
        /// Tells whether this factory can show the cursor on this chart. The highest-priority
        /// applicable factory is used.
        /// </summary>
        bool IsApplicable(DataCursor.DataCursor dataCursor, Chart.Chart chart);
        ICursorView CreateCursorView(DataCursor.DataCursor dataCursor, Chart.Chart chart);

        /// <summary>
        /// Returns the priority of the factory.
        /// </summary>
        /// <returns>A value between 0 and 99.</returns>
        int GetFactoryPriority();
    }
}
