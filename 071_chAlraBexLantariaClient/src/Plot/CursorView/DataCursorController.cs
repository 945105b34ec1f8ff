/*
 * Routes keyboard and series-selection input for a plot's data cursor to whichever registered
 * controller claims that cursor. The static constructor fills a shared list once with four
 * built-in controllers, and RegisterController can append more later. Each Process method and
 * MoveToSeries looks up a controller for the model's current DataCursor through TryGetController
 * and forwards the call unchanged. If no controller applies, the input is dropped without any
 * signal to the caller.
 */
using ch.AlraBex.Lantaria.Client.Plot.CursorView.Controller;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot.CursorView
{
    public static class DataCursorController
    {
        /// <summary>
        /// Shared by all callers for the life of the process; its order matters because lookup
        /// takes the first match.
        /// </summary>
        private static readonly List<IDataCursorController> _dataCursorControllers;

        static DataCursorController()
        {
            _dataCursorControllers = new List<IDataCursorController>();

            // Registration order sets precedence: if several of these report IsApplicable for the
            // same cursor, the earliest registered one wins.
            RegisterController(new SingleDataCursor1IndexController());
            RegisterController(new SingleDataCursor2IndexesController());
            RegisterController(new MirrorDataCursorController());
            RegisterController(new DualDataCursor1IndexController());
        }

        /// <summary>
        /// Appends to the end, so a controller added here is consulted only when none registered
        /// before it applies; nothing rejects a duplicate.
        /// </summary>
        public static void RegisterController(IDataCursorController controller)
        {
            _dataCursorControllers.Add(controller);
        }

        public static bool TryGetController(DataCursor.DataCursor dataCursor, out IDataCursorController controller)
        {
            // Scans in registration order and stops at the first controller whose IsApplicable
            // returns true; when none matches, FirstOrDefault yields null and the method returns
            // false.
            controller = _dataCursorControllers.FirstOrDefault(controller => controller.IsApplicable(dataCursor));
            return controller != null;
        }

        /// <summary>
        /// The controller is resolved again on every key press, so if the model's cursor changes
        /// between presses, that cursor's own controller handles the next one; the modifier flags
        /// are passed through without being interpreted here.
        /// </summary>
        public static void ProcessKeyUp(PlotModel plotModel, bool isControlPressed, bool isShiftPressed)
        {
            if (TryGetController(plotModel.DataCursor, out var controller))
            {
                controller.ProcessKeyUp(plotModel, isControlPressed, isShiftPressed);
            }
        }

        public static void ProcessKeyDown(PlotModel plotModel, bool isControlPressed, bool isShiftPressed)
        {
            if (TryGetController(plotModel.DataCursor, out var controller))
            {
                controller.ProcessKeyDown(plotModel, isControlPressed, isShiftPressed);
            }
        }

        public static void ProcessKeyLeft(PlotModel plotModel, bool isControlPressed, bool isShiftPressed)
        {
            if (TryGetController(plotModel.DataCursor, out var controller))
            {
                controller.ProcessKeyLeft(plotModel, isControlPressed, isShiftPressed);
            }
        }

        public static void ProcessKeyRight(PlotModel plotModel, bool isControlPressed, bool isShiftPressed)
        {
            if (TryGetController(plotModel.DataCursor, out var controller))
            {
                controller.ProcessKeyRight(plotModel, isControlPressed, isShiftPressed);
            }
        }

        /// <summary>
        /// Move cursor to dataseries.
        /// </summary>
        public static void MoveToSeries(PlotModel plotModel, IDataSeries dataSeries)
        {
            // When no controller applies, nothing happens, and callers cannot tell whether the
            // move took place.
            if (TryGetController(plotModel.DataCursor, out var controller))
            {
                controller.MoveToSeries(plotModel, dataSeries);
            }
        }
    }
}
