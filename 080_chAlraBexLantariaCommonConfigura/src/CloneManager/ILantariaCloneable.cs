/*
 * Extends ICloneable with a Clone overload that takes a ConfigCloneManager.
 */
using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.CloneManager
{
    public interface ILantariaCloneable : ICloneable
    {
        object Clone(ConfigCloneManager cloneManager);
    }
}
