/*
 * Event arguments that carry a single display index value, set once when the event is raised.
 */
using System;

namespace ch.AlraBex.Lantaria.Client.AxisSystem
{
    public class DisplayIndexChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The constructor accepts any int, including negative values, without checking it.
        /// </summary>
        public int CurrentDisplayIndex { get; }

        public DisplayIndexChangedEventArgs(int currentDisplayIndex)
        {
            CurrentDisplayIndex = currentDisplayIndex;
        }
    }
}
