/*
 * Abstract base for processing block families. It stores name, image and sort index and orders
 * descriptors by SortIndex alone, while subclasses supply only the ChannelType.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Model;

namespace ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor
{
    public abstract class ProcessingBlockFamily : ISortedElementDescriptor
    {
        #region Properties

        public abstract ChannelType ChannelType { get; }

        public string Name { get; }

        public Uri Image { get; }

        public int SortIndex { get; }

        #endregion

        #region Constructors

        protected ProcessingBlockFamily(string name, Uri image, int sortIndex)
        {
            Name = name;
            Image = image;
            SortIndex = sortIndex;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Throws on either null argument and otherwise compares SortIndex only. For example, index
        /// 3 against 101 gives a negative result.
        /// </summary>
        public int Compare(ISortedElementDescriptor x, ISortedElementDescriptor y)
        {
            if (x == null)
            {
                throw new ArgumentNullException(nameof(x));
            }

            if ( y == null)
            {
                throw new ArgumentNullException(nameof(y));
            }

            return x.SortIndex.CompareTo(y.SortIndex);
        }

        /// <summary>
        /// Any object that is not an ISortedElementDescriptor, null included, returns 1, so this
        /// family sorts after it.
        /// </summary>
        public int CompareTo(Object obj)
        {
            if (obj is ISortedElementDescriptor other)
            {
                return this.Compare(this, other);
            }

            return 1;
        }

        #endregion
    }
}
