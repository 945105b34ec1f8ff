/*
 * Event data for a change in a sensor's bypass state. It carries the input channel, its channel
 * number and the state, which the constructor has already converted into a SensorBypassStatus so
 * that handlers read IsBypassed and IsUnknown instead of raw state values.
 */
using System;

using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.States;

namespace ch.AlraBex.Lantaria.Client.Scope.Dms.DocumentsControllers
{
    public class SensorBypassStateChangeEventArgs : EventArgs
    {
        #region Constructors

        public SensorBypassStateChangeEventArgs(DmsXtranInputChannel inputChannel, int channelNumber, ILantariaStateValue status)
        {
            InputChannel = inputChannel;
            // The cast throws InvalidCastException unless status is an LantariaStateValue, and
            // SensorBypassStatus throws for any state it does not map.
            Status = new SensorBypassStatus((LantariaStateValue)status);
            ChannelNumber = channelNumber;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Holds the converted value, not the ILantariaStateValue passed to the constructor.
        /// </summary>
        public SensorBypassStatus Status { get; private set; }

        /// <summary>
        /// Stored as given; the constructor does not check it against InputChannel.
        /// </summary>
        public int ChannelNumber { get; private set; }

        public DmsXtranInputChannel InputChannel { get; private set; }


        #endregion
    }
}
