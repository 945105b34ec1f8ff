/*
 * Event data for a change in a sensor's OK state, pairing the input channel with the state value
 * passed in, unconverted and unchecked.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using System;

namespace ch.AlraBex.Lantaria.Client.Scope.Dms.DocumentsControllers
{
    public class SensorOkStateChangeEventArgs : EventArgs
    {
        public SensorOkStateChangeEventArgs(DmsXtranInputChannel inputChannel, ILantariaStateValue status)
        {
            InputChannel = inputChannel;
            Status = status;
        }

        /// <summary>
        /// Set once in the constructor and may be null, since the argument is not checked.
        /// </summary>
        public ILantariaStateValue Status { get; }

        public DmsXtranInputChannel InputChannel { get; }



    }
}
