/*
 * Declares the contract for a data-cursor controller that moves a cursor through plot data in
 * response to arrow keys or a jump to a chosen series. A caller tests IsApplicable against a
 * cursor before routing key input to that controller.
 */
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot.CursorView.Controller
{
    public interface IDataCursorController
    {
        bool IsApplicable(ch.AlraBex.Lantaria.Client.Plot.DataCursor.DataCursor dataCursor);
        /// <summary>
        /// Modifier state comes in as booleans, so implementations need not read the keyboard
        /// themselves.
        /// </summary>
        void ProcessKeyUp(
            PlotModel plotModel,
            bool isControlPressed,
            bool isShiftPressed);

        void ProcessKeyDown(
            PlotModel plotModel,
            bool isControlPressed,
            bool isShiftPressed);
        void ProcessKeyLeft(
            PlotModel plotModel,
            bool isControlPressed,
            bool isShiftPressed);

        void ProcessKeyRight(
            PlotModel plotModel,
            bool isControlPressed,
            bool isShiftPressed);

        void MoveToSeries(PlotModel plotModel, IDataSeries dataSeries);
    }
}
