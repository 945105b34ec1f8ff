/*
 * Quad-channel family that adds two sensor families to the name, image and sort index kept by
 * ProcessingBlockFamily. Unlike the single-channel family, it receives its name directly rather
 * than taking it from a sensor family.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;

namespace ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor
{
    public class QuadProcessingBlockFamily : ProcessingBlockFamily
    {
        #region Properties

        public SensorFamily FamilyOne { get; }

        public SensorFamily FamilyTwo { get; }

        public override ChannelType ChannelType => ChannelType.Quad;

        #endregion

        #region Constructors

        public QuadProcessingBlockFamily(string name, Uri image, SensorFamily familyOne, SensorFamily familyTwo, int sortedIndex) 
            : base(name, image, sortedIndex)
        {
            FamilyOne = familyOne;
            FamilyTwo = familyTwo;
        }

        #endregion
    }
}
