/*
 * A spectrum entity that lists its source spectra and flags whether its data is produced by the
 * card.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

public interface IXmxMultiChannelSpectrumDataEntity : IXmxSpectrumDataEntity
{
    bool IsDataProducedByCard { get; }

    IEnumerable<ISpectrumDataEntity> SourceSpectrums { get; }
}
