using System;
using System.Threading;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    /// <summary>
    /// Counts states matching the filters given at creation.
    /// </summary>
    public interface IHdStatesCounter : IDisposable
    {
        /// <summary>
        /// Counts all states in the repository within its provided filters at creation.
        /// </summary>
        long Count(CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Determines if the file provides valid states.
        /// </summary>
        bool HasItems();
    }
}
