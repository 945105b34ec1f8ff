using System;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;

namespace ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor
{
    /// <summary>Defines a dual signal processing block family.</summary>
    public class DualProcessingBlockFamily : ProcessingBlockFamily
    {
        #region public properties
        /// <summary>
        /// The sensor family asociated with the first channel
        /// </summary>
        public SensorFamily FamilyOne { get; }
        /// <summary>
        /// The sensor family asociated with the second channel
        /// </summary>
        public SensorFamily FamilyTwo { get; }
        #endregion

        /// <summary>
        /// A dual family always reports ChannelType.Dual; the two sensor families describe its
        /// first and second channel.
        /// </summary>
        public override ChannelType ChannelType => ChannelType.Dual;

        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DualProcessingBlockFamily"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="image">The image.</param>
        /// <param name="familyOne">The signal family One.</param>
        /// <param name="familyTwo">The signal family Two.</param>
        /// <param name="sortedIndex">The sorted index.</param>
        public DualProcessingBlockFamily(string name, Uri image, SensorFamily familyOne, SensorFamily familyTwo, int sortedIndex) : base(name, image, sortedIndex)
        {
            // The families are stored as given, with no null check, so either one may be null.
            FamilyOne = familyOne;
            FamilyTwo = familyTwo;
        }
        #endregion
    }
}
