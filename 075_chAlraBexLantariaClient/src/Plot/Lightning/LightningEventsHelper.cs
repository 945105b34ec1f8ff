using System;
using System.Threading;
using Arction.WinForms.Charting;
using Arction.WinForms.Charting.Axes;
using Arction.WinForms.Charting.Views.View3D;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.Client.Plot.Lightning
{
    /// <summary>
    /// Wraps chart event handlers so a burst of events results in one handler call, made after the
    /// events stop arriving.
    /// </summary>
    public class LightningEventsHelper
    {
        /// <summary>
        ///     If the RangeChanged event is rapidly repeated on a separate thread.
        /// </summary>
        /// <param name="handler">event</param>
        /// <param name="delay">Time to wait to repeat the handler (recommended minimum 5 - 10 milliseconds)</param>
        /// <returns>RangeChangedEventHandler</returns>
        public static AxisBase.RangeChangedEventHandler CreateDelayedRangeChangedEventHandler(
            AxisBase.RangeChangedEventHandler handler, TimeSpan delay)
        {
            // Each wrapped handler gets its own lock, so separate wrappers do not interfere with
            // each other.
            var lockObject = new object();

            void EventHandler(object s, RangeChangedEventArgs e)
            {
                MonitoredTask.ExecuteTask(delegate
                {
                    lock (lockObject)
                    {
                        // Wakes the task of any earlier event that is still waiting, which makes
                        // that task skip its call. Only the newest event is kept.
                        Monitor.PulseAll(lockObject);
                        // Wait releases the lock while waiting. With a delay of 10 ms and events
                        // at 0, 3 and 6 ms, the first two tasks are pulsed and return, and the
                        // third times out at about 16 ms and calls the handler.
                        if (!Monitor.Wait(lockObject, delay))
                        {
                            // Runs on the task thread and not the UI thread, and it still holds
                            // the lock. A later event's task blocks until this call returns.
                            handler(s, e);
                        }
                    }
                }, "CreateDelayedRangeChangedEventHandle");
            }

            return EventHandler;
        }


        /// <summary>
        ///     If the CameraViewChanged event is rapidly repeated on a separate thread.
        /// </summary>
        /// <param name="handler">event</param>
        /// <param name="delay">Time to wait to repeat the handler (recommended minimum 5 - 10 milliseconds)</param>
        /// <returns>CameraViewChangedHandler</returns>
        public static View3D.CameraViewChangedHandler CreateDelayedCameraViewChangeEventHandler(
            View3D.CameraViewChangedHandler handler, TimeSpan delay)
        {
            // This lock belongs only to this camera wrapper.
            var lockObject = new object();
            
            void EventHandler(Camera3D camera, View3D view, LightningChart chart)
            {
                MonitoredTask.ExecuteTask(delegate
                {
                    lock (lockObject)
                    {
                        // Same debounce as the range handler: pulsing cancels the earlier pending
                        // call, and only a full quiet delay lets the handler run.
                        Monitor.PulseAll(lockObject);
                        if (!Monitor.Wait(lockObject, delay))
                        {
                            // Called off the UI thread while holding the lock.
                            handler(camera, view, chart);
                        }
                    }
                }, "LightningDelayedCameraViewChangeEventHandle");
            }

            return EventHandler;
        }
    }
}
