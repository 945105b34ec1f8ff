/*
 * Event data holding a MimicDuration built from the integer amount and the MimicTimeUnit given to
 * the constructor.
 */
using System;

using ch.AlraBex.Lantaria.Client.Mimic.Common.Properties;

namespace ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces
{
    public class MimicDurationChangedEventArgs : EventArgs
    {
        public MimicDuration Duration { get; set; }

        public MimicDurationChangedEventArgs(int value, MimicTimeUnit unit)
        {
            Duration = new MimicDuration(value, unit);
        }
    }
}
