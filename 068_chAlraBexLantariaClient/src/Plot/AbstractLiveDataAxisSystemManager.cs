/*
 * Adds to the base axis-system manager an abstract CheckLiveDataValidity step that each concrete
 * subclass must implement.
 */
using ch.AlraBex.Lantaria.Client.Series;
using System.Collections.Concurrent;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    internal abstract class AbstractLiveDataAxisSystemManager : AxisSystemManagerBase
    {
        public abstract void CheckLiveDataValidity();
    }
}
