/*
 * An item identified by a Guid.
 */
using System;

namespace ch.AlraBex.Lantaria
{
    public interface IUniqueItem
    {
        Guid Id { get; }
    }
}
