using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.Filters;

public interface IDecimation2DExternalDimension
{
    Guid ExternalDataEntityId { get; }
}
