/*
 * Single-channel family that holds one sensor family and takes its name from that family's Name. A
 * null family therefore throws a NullReferenceException at construction.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;

namespace ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor
{
    public class SingleProcessingBlockFamily : ProcessingBlockFamily
    {
        #region Properties

        public SensorFamily Family { get;  }

        public override ChannelType ChannelType => ChannelType.Single;

        #endregion

        #region Constructors

        public SingleProcessingBlockFamily(Uri image, SensorFamily family, int sortedIndex)
            : base(family.Name, image, sortedIndex)
        {
            Family = family;
        }

        #endregion
    }
}
