/*
 * Translates a data entity domain into the shared measurement type identifier for the frequency,
 * time or DC domain. It returns null for Undefined and Speed, which have no identifier here.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Common.Configuration.Measurements;

public class MeasurementTypeIdentifierHelper
{
    public static MeasurementTypeIdentifier DataEntityDomainToMeasurementTypeIdentifier (DataEntityDomain dataEntityDomain)
    {
        // Callers must handle the null result. Any other unlisted domain value throws
        // ArgumentOutOfRangeException carrying that value.
        return dataEntityDomain switch
               {
                       DataEntityDomain.FrequencyDomain => MeasurementTypeIdentifierProvider.FrequencyDomainIdentifier,
                       DataEntityDomain.TimeDomain => MeasurementTypeIdentifierProvider.TimeDomainIdentifier,
                       DataEntityDomain.DcDomain       => MeasurementTypeIdentifierProvider.DcDomainIdentifier,
                       DataEntityDomain.Undefined or DataEntityDomain.Speed => null,
                       _                                                   => throw new ArgumentOutOfRangeException(nameof(dataEntityDomain), dataEntityDomain, null),
               };
    }
}
