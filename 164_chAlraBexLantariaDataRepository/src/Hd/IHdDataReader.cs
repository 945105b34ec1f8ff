/*
 * Declares a disposable data reader that additionally exposes a sequence of decimation
 * information.
 */
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.DataRepository;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    public interface IHdDataReader : ILantariaDataReader, IDisposable
    {
        IEnumerable<DecimationInformation> DecimationInformation { get; }
    }
}
