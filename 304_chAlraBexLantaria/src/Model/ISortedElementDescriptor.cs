/*
 * An element descriptor with a sort index that can compare and order descriptors.
 */
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Model
{
    public interface ISortedElementDescriptor : IElementDescriptor,
        IComparer<ISortedElementDescriptor>,
        IComparable
    {
        int SortIndex { get; }
    }
}
