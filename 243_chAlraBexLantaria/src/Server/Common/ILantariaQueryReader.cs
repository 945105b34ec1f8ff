/*
 * Covariant, disposable reader of Lantaria items of class type T: Read advances, Current exposes
 * the item, Close and IsClosed track closing, and GetDecimationInformation reports decimation.
 */
using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Common.Configuration.Items;

namespace ch.AlraBex.Lantaria.Server.Common
{
    public interface ILantariaQueryReader<out T> : IDisposable
        where T : class, ILantariaItem
    {
        bool IsClosed { get; }

        /// <summary>
        /// Returns null if current item is not valid
        /// </summary>
        T? Current { get; }

        bool Read ();

        void Close ();

        IEnumerable<ch.AlraBex.Lantaria.Configuration.Utils.DecimationInformation> GetDecimationInformation ();
    }
}
