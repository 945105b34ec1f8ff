using System;

using ch.AlraBex.Lantaria.Common.Configuration.Items.States;

namespace ch.AlraBex.Lantaria.Client.Series
{
    /// <summary>
    /// Describes the timerange of a state..
    /// </summary>
    public abstract class StateTimeRangeDescriptor : TimeRangeDescriptor
    {
        /// <summary>
        /// The method to set the <see cref="TimeRangeDescriptor.Name"/> of the time range.
        /// </summary>
        /// <param name="stateItem"></param>
        protected abstract void SetTimeRangeName(ILantariaStateItem stateItem);

        /// <summary>
        /// Creates new <see cref="StateTimeRangeDescriptor"/> initialized with <see cref="ILantariaStateItem.TimeStampBegin"/>,
        /// <see cref="ILantariaStateItem.TimeStampEnd"/> and <see cref="TimeRangeDescriptor.Name"/>.
        /// </summary>
        /// <param name="stateItem"></param>
        protected StateTimeRangeDescriptor(ILantariaStateItem stateItem) {
            if (stateItem == null) {
                throw new ArgumentNullException("stateItem");
            }

            // The timestamps are assigned before the name is set, so an override of
            // SetTimeRangeName can read them.
            BeginTimestamp = stateItem.TimeStampBegin;
            EndTimestamp = stateItem.TimeStampEnd;
            // This virtual call runs before the derived constructor body, so the override must not
            // rely on fields the subclass sets in its own constructor.
            SetTimeRangeName(stateItem);
        }
        /// <summary>
        /// Creates new instance of <see cref="StateTimeRangeDescriptor"/>.
        /// </summary>
        protected StateTimeRangeDescriptor() {
        }
    }
}
